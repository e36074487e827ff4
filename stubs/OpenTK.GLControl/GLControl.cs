// Stand-in for OpenTK.GLControl (the package is not served here): a WinForms control that owns an
// OpenGL context on its own X11 window, with only the members ScopeGLTools and its callers use.
using System;
using System.Reflection;
using System.Windows.Forms;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace OpenTK
{
    public class GLControl : UserControl
    {
        private IGraphicsContext context;
        private IWindowInfo window;

        /// <summary>
        /// OpenTK's GLControl makes its context when the window handle is created. This stub makes
        /// none there; the context is built on the first MakeCurrent, and SwapBuffers does nothing
        /// until then.
        /// </summary>
        public GLControl()
        {
            SetStyle(ControlStyles.Opaque | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
        }

        /// <summary>
        /// The display, screen and root window are read by reflection from private static fields of
        /// Mono's X11 WinForms backend. This stub therefore runs only under that backend, whereas
        /// OpenTK's control picks the platform itself.
        /// </summary>
        private static IntPtr XplatField(string name)
        {
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object value = x11.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return value is IntPtr ? (IntPtr)value : new IntPtr(Convert.ToInt64(value));
        }

        private void CreateContext()
        {
            Toolkit.Init();
            window = Utilities.CreateX11WindowInfo(XplatField("DisplayHandle"), XplatField("ScreenNo").ToInt32(),
                Handle, XplatField("RootWindow"), IntPtr.Zero);
            context = new GraphicsContext(GraphicsMode.Default, window);
            context.MakeCurrent(window);
            ((IGraphicsContextInternal)context).LoadAll();
        }

        public void MakeCurrent()
        {
            if (context == null)
                CreateContext();
            else
                context.MakeCurrent(window);
        }

        public void SwapBuffers()
        {
            if (context != null)
                context.SwapBuffers();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && context != null)
            {
                context.Dispose();
                context = null;
            }
            base.Dispose(disposing);
        }
    }
}
