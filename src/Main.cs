/*
 * Opens a GLUT window and draws a row of nine lettered keys, highlighting the one under the mouse
 * pointer. Main sets up GLUT and creates the window. It then looks up the bitmap font's address
 * through the dynamic loader, runs init, registers the static delegate fields as callbacks and
 * hands control to the GLUT loop. draw reads the shared static window size and mouse position to
 * decide which key to highlight. Key presses go to beep.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module
{
    // the C runtime's FILE, only ever used behind a pointer
    public struct _iobuf
    {
    }

    public delegate void Callback();

    public delegate void PointCallback(int x, int y);

    public delegate void KeyCallback(sbyte key, int x, int y);

    public delegate void SpecialCallback(int key, int x, int y);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void glutInit(int* p0, sbyte** p1);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static int glutCreateWindow(string p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutDisplayFunc(Callback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutReshapeFunc(PointCallback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutMotionFunc(PointCallback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutPassiveMotionFunc(PointCallback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutKeyboardFunc(KeyCallback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutSpecialFunc(SpecialCallback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutSpecialUpFunc(SpecialCallback p0);

    [DllImport("glut")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static void glutIdleFunc(Callback p0);

    /// <summary>
    /// the loader functions let Main read the address of an exported data symbol, which a plain
    /// function import cannot give
    /// </summary>
    [DllImport("libdl.so.2")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* dlopen(string p0, int p1);

    [DllImport("libdl.so.2")]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public extern static unsafe void* dlsym(void* p0, string p1);

    // the window's size, and the mouse in window pixels counted from the bottom
    public static int appW = 800;
    public static int appH = 600;
    public static int mX;
    public static int mY;

    // freeglut's bitmap font is the address of a symbol that libglut exports
    public static unsafe void* font;

    // GLUT keeps only the function pointers: these keep the delegates alive
    public static Callback display = myDisplay;
    public static Callback idle = myIdle;
    public static PointCallback reshape = myReshape;
    public static PointCallback motion = myMouseMotion;
    public static PointCallback passiveMotion = myPassiveMotion;
    public static KeyCallback keyboard = myKeyboard;
    public static SpecialCallback specialKey = mySpecialKey;
    public static SpecialCallback specialKeyUp = mySpecialKeyUp;

    /// <summary>
    /// draws one rectangle and one single-letter label per key, and picks each key's colour by
    /// testing the scaled mouse point against that key's bounds
    /// </summary>
    public static unsafe void draw()
    {
        // the mouse, mapped from window pixels into the 800x600 scene
        float x = mX * 800f / appW;
        // with appW or appH at zero the float division gives an infinity or NaN, every bounds test
        // below fails, and no key is highlighted
        float y = mY * 600f / appH;
        // a two-byte, null-terminated C string: the terminator is set once here, and each pass
        // rewrites only the first byte
        sbyte* label = stackalloc sbyte[2];
        label[1] = 0;
        for (int i = 0; i < 9; i++)
        {
            // keys are 78 wide on an 88 step, leaving 10-unit gaps; the ninth key spans 714 to
            // 792, inside the 800-wide scene
            float left = 10f + i * 88f;
            // the half-open test keeps a point from matching two keys, and points in the gaps
            // match none; with appW 400 and mX 50, x is 100, which falls in key 1 (98 to 176)
            if (x >= left && x < left + 78f && y >= 150f && y < 450f)
                glColor3f(0.3f, 0.6f, 1f);
            else
                glColor3f(0.9f, 0.9f, 0.9f);
            glRectf(left, 150f, left + 78f, 450f);
            glColor3f(0.1f, 0.1f, 0.1f);
            // the letters are taken in order, so key i shows the i-th character
            label[0] = (sbyte)"ASDFGHJKL"[i];
            // the label sits 33 units in from the key's left edge and at y 170, inside the key's
            // 150 to 450 band
            renderBitmapString(left + 33f, 170f, 0f, font, label);
        }
    }

    public static void myKeyboard(sbyte key, int x, int y)
    {
        // only the key code is passed on, and the pointer position is dropped
        beep(key);
    }

    public static unsafe int Main(string[] args)
    {
        int argc = 0;
        // an empty argument list is passed, so GLUT reads no command-line options
        glutInit(&argc, null);
        glutInitDisplayMode(2u);
        glutInitWindowSize(appW, appH);
        glutInitWindowPosition(100, 100);
        // GLUT callbacks attach to the current window, so it must exist before the glut*Func calls
        // below
        glutCreateWindow("Program");
        // the font is needed only once draw runs, after the main loop starts, so fetching it after
        // window creation is early enough
        font = dlsym(dlopen("libglut.so", 1), "glutBitmapHelvetica18");
        init();
        glutDisplayFunc(display);
        glutReshapeFunc(reshape);
        glutMotionFunc(motion);
        glutPassiveMotionFunc(passiveMotion);
        glutKeyboardFunc(keyboard);
        glutSpecialFunc(specialKey);
        glutSpecialUpFunc(specialKeyUp);
        glutIdleFunc(idle);
        // the return is reached only if glutMainLoop gives control back
        glutMainLoop();
        return 0;
    }
}
