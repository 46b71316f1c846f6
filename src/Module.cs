/*
 * Declares native entry points from the C runtime, OpenGL, GLU, GLUT, OpenAL/ALUT and kernel32,
 * and uses them in static functions whose signatures match GLUT's display, reshape, motion,
 * special-key and idle callbacks. init sets one-time GL state, and myDisplay redraws each frame
 * into a fixed 800 by 600 orthographic space and then asks for the next frame at once. myReshape
 * and the two motion handlers keep the shared fields appW, appH, mX and mY current for myDisplay
 * and draw. beep turns letter keys into short tones through the Windows Beep call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe int fclose(_iobuf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

    /// <summary>
    /// The DllImport name is a short library name, such as GL or glut. The runtime resolves it to
    /// the platform's own file name when the function is first called.
    /// </summary>
    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void glutBitmapCharacter(void* p0, int p1);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glRasterPos3f(float p0, float p1, float p2);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glRectf(float p0, float p1, float p2, float p3);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glColor3f(float p0, float p1, float p2);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutPostRedisplay();

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutSwapBuffers();

    [DllImport("GLU")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void gluOrtho2D(double p0, double p1, double p2, double p3);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glLoadIdentity();

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glMatrixMode(uint p0);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glViewport(int p0, int p1, int p2, int p3);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glClear(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void exit(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe int strcmp(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void abort();

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glDisable(uint p0);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glShadeModel(uint p0);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glBlendFunc(uint p0, uint p1);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glColorMaterial(uint p0, uint p1);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glEnable(uint p0);

    [DllImport("GL")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glClearColor(float p0, float p1, float p2, float p3);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutMainLoop();

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutInitWindowPosition(int p0, int p1);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutInitWindowSize(int p0, int p1);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutInitDisplayMode(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe int SetConsoleTitleA(sbyte* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe int system(sbyte* p0);

    /// <summary>
    /// Beep takes a frequency in hertz and a duration in milliseconds. It returns nonzero on
    /// success.
    /// </summary>
    [DllImport("kernel32")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int Beep(uint p0, uint p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alSourcePlay(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int alGetError();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alutInit(int* p0, sbyte** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alSourcePause(uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alDopplerVelocity(float p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alDopplerFactor(float p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alSourcefv(uint p0, int p1, float* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alSourcef(uint p0, int p1, float p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alSourcei(uint p0, int p1, int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alGenSources(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alutUnloadWAV(int p0, void* p1, uint p2, uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alBufferData(uint p0, int p1, void* p2, uint p3, uint p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alutLoadWAVFile(sbyte* p0, int* p1, void** p2, uint* p3, uint* p4, sbyte* p5);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alGenBuffers(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alListenerfv(int p0, float* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void alutExit();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alDeleteSources(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void alDeleteBuffers(uint p0, uint* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static uint _mainCRTStartup();

    /// <summary>
    /// Draws a null-terminated byte string one character at a time, starting at the raster position
    /// (x, y, z). Each glutBitmapCharacter call moves the raster position on by that glyph's width,
    /// so the characters line up without any explicit spacing. An empty string only sets the
    /// position. A string without a terminating zero makes the loop read past its end.
    /// </summary>
    public static unsafe void renderBitmapString(float x, float y, float z, void* font, sbyte* @string)
    {
        glRasterPos3f(x, y, z);
        for (sbyte* ptr = @string; (*ptr) != 0; ptr++)
            glutBitmapCharacter(font, *ptr);
    }

    public static void myDisplay()
    {
        // 16640 is GL_COLOR_BUFFER_BIT plus GL_DEPTH_BUFFER_BIT. The color buffer is cleared to
        // the clear color that init sets.
        glClear(16640u);
        // The viewport covers the whole window as last reported to myReshape. The 800 by 600
        // drawing space is therefore stretched to fit: in a 1600 by 1200 window, the logical point
        // (400, 300) lands on pixel (800, 600).
        glViewport(0, 0, appW, appH);
        // 5889 selects GL_PROJECTION, and 5888 below selects GL_MODELVIEW. Both are reset to
        // identity on every frame, so transforms that draw leaves in the modelview matrix do not
        // build up from frame to frame.
        glMatrixMode(5889u);
        glLoadIdentity();
        // Sets the coordinate system to x from 0 to 800 and y from 0 to 600, with y growing
        // upward.
        gluOrtho2D(0.0, 800.0, 0.0, 600.0);
        glMatrixMode(5888u);
        glLoadIdentity();
        draw();
        // Shows the back buffer that has just been drawn. The window must have been created with
        // double buffering for this to present the frame.
        glutSwapBuffers();
        // Requests another display call right away. GLUT therefore keeps redrawing continuously,
        // even when there is no input.
        glutPostRedisplay();
    }

    /// <summary>
    /// Only records the new size. The GL viewport is not changed here but on the next myDisplay,
    /// which reads appW and appH.
    /// </summary>
    public static void myReshape(int width, int height)
    {
        appW = width;
        appH = height;
    }

    public static void myMouseMotion(int x, int y)
    {
        // mX and mY are in window pixels, not in the 800 by 600 drawing space. The two match only
        // while the window is exactly 800 by 600.
        mX = x;
        // GLUT measures y from the top of the window and GL measures it from the bottom. With appH
        // = 600, a pointer at y = 0 gives mY = 600, and one at y = 600 gives mY = 0.
        mY = appH - y;
    }

    public static void myPassiveMotion(int x, int y)
    {
        // Tracks the pointer the same way as myMouseMotion, but while no button is held. This
        // keeps mX and mY current whether or not the user is dragging.
        mX = x;
        mY = appH - y;
    }

    /// <summary>
    /// Does nothing, so special keys such as arrows and function keys have no effect on the program
    /// state.
    /// </summary>
    public static void mySpecialKey(int key, int x, int y)
    {
    }

    public static void mySpecialKeyUp(int key, int x, int y)
    {
    }

    public static void myIdle()
    {
    }

    public static void init()
    {
        // Sets an opaque black clear color, which myDisplay's glClear applies on every frame.
        glClearColor(0f, 0f, 0f, 1f);
        // 2903 enables GL_COLOR_MATERIAL. The glColorMaterial call below, with GL_FRONT_AND_BACK
        // (1032) and GL_AMBIENT_AND_DIFFUSE (5634), makes glColor set both of those material
        // properties on both faces.
        glEnable(2903u);
        glColorMaterial(1032u, 5634u);
        // 3042 enables GL_BLEND. It is paired with GL_SRC_ALPHA (770) and GL_ONE_MINUS_SRC_ALPHA
        // (771), so each result is src·a + dst·(1−a). For example, red drawn with alpha 0.25 over
        // black gives a red of 0.25.
        glEnable(3042u);
        glBlendFunc(770u, 771u);
        // 7425 is GL_SMOOTH, which interpolates colors between vertices. 3553 disables
        // GL_TEXTURE_2D, so rectangles and text are drawn in plain colors.
        glShadeModel(7425u);
        glDisable(3553u);
    }

    public static void beep(sbyte key)
    {
        // Pitch rises by 500 Hz per key along a, s, d, f, g, h, j, k, l, from 500 Hz up to 4500
        // Hz. Any other key value falls through the switch and makes no sound.
        switch (key)
        {
            // key 'a'
            case 97:
            {
                // Beep does not return until the tone has finished. Each case therefore blocks the
                // calling thread for the full 200 ms, and no frames are drawn on that thread in
                // the meantime.
                Beep(500u, 200u);
                break;
            }
            // key 'd'
            case 100:
            {
                Beep(1500u, 200u);
                break;
            }
            // key 'f'
            case 102:
            {
                Beep(2000u, 200u);
                break;
            }
            // key 'g'
            case 103:
            {
                Beep(2500u, 200u);
                break;
            }
            // key 'h'
            case 104:
            {
                Beep(3000u, 200u);
                break;
            }
            // key 'j'
            case 106:
            {
                Beep(3500u, 200u);
                break;
            }
            // key 'k'
            case 107:
            {
                Beep(4000u, 200u);
                break;
            }
            // key 'l'
            case 108:
            {
                Beep(4500u, 200u);
                break;
            }
            // key 's'
            case 115:
            {
                // 's' lies between 'a' and 'd' on the keyboard, so its 1000 Hz tone fills the step
                // between their 500 Hz and 1500 Hz tones.
                Beep(1000u, 200u);
                break;
            }
        }
    }
}
