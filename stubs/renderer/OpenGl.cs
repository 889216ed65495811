// Stand-in for the program's OpenGL ES context and 3D engine (_OpenGL.OpenGl) and for the raw GL ES
// binding (OpenGLES.gl). The real ones made an EGL surface on the main form and drew the field, the
// guide lines and the machine in 3D. Here there is no 3D scene: OpenGlAux hooks the form's Paint to
// clear it to colorFondo and paint the GL widget tree (OpenGLControl) over it; the matrix and
// drawing calls do nothing.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using _OpenGLControl;

namespace _OpenGL
{
    public static class OpenGl
    {
        // The clear colour of each frame (day or night background).
        public static Color colorFondo = Color.Black;

        private static Form form;
        private static OpenGLControl root;
        private static int framePending;

        /// <summary>Binds the renderer to the form: its Paint draws the frame.</summary>
        public static void OpenGlAux(Form owner)
        {
            form = owner;
            // Double buffering keeps the repainted frame from flickering.
            PropertyInfo db = typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic);
            if (db != null)
                db.SetValue(owner, true, null);
            owner.Paint += PaintFrame;
        }

        private static void PaintFrame(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(colorFondo);
            OpenGLControl r = root;
            if (r == null)
                return;
            e.Graphics.TranslateTransform(r.Left, r.Top);
            r.PaintTree(e.Graphics);
            e.Graphics.ResetTransform();
        }

        /// <summary>
        /// Called from the render thread through OpenGLControl.Render: asks the UI thread for one
        /// repaint. BeginInvoke, never Invoke: the render loop holds its lock while it calls this,
        /// and the UI thread may be waiting for that lock.
        /// </summary>
        internal static void RequestFrame(OpenGLControl r)
        {
            root = r;
            Form f = form;
            if (f == null || !f.IsHandleCreated || f.IsDisposed)
                return;
            if (System.Threading.Interlocked.Exchange(ref framePending, 1) == 1)
                return;
            try
            {
                f.BeginInvoke((MethodInvoker)delegate
                {
                    framePending = 0;
                    f.Invalidate();
                });
            }
            catch (InvalidOperationException)
            {
                // The form closed between the check and the call.
                framePending = 0;
            }
        }

        public static void PrepareRender() { }

        public static void MoveCamara(float x, float y, float height, float heading, float yaw, float pitch) { }

        public static void CloseModelView() { }

        public static void Release()
        {
            root = null;
        }

        public static void Set2DTo3DMatrix() { }

        public static void DrawLineAsPolygone(TypesPoint.CPointF[] points, Color color, float width, float alpha) { }
    }
}

namespace OpenGLES
{
    /// <summary>The GL ES calls the program makes; they only set matrices and states.</summary>
    public static class gl
    {
        public static void Enable(uint cap) { }
        public static void Disable(uint cap) { }
        public static void MatrixMode(uint mode) { }
        public static void LoadIdentity() { }
        public static void Translatef(float x, float y, float z) { }
        public static void Scalef(float x, float y, float z) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
    }
}
