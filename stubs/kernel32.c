/* Stand-in for Windows' kernel32 Beep: there is no PC speaker here, so each tone is
   printed as one line instead of sounded, and its duration is waited out as Beep does. */
#include <stdio.h>
#include <unistd.h>

int Beep(unsigned int frequency, unsigned int duration)
{
    printf("Beep %u Hz %u ms\n", frequency, duration);
    fflush(stdout);
    usleep(duration * 1000);
    return 1;
}
