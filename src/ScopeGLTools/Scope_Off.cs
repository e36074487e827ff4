/*
 * Drives a scope renderer from a polling loop and defines a blank scope that only clears the
 * display. ThreadTest builds one ScopeBase subclass for the chosen mode. HT_Test_File then waits,
 * pumping window messages, until a caller sets Filename. It passes that name to the scope's
 * Render, raises Next and clears Filename for the next request. Setting TermainateMe ends the
 * loop, and Scope_Off's Init accepts only even image sizes before it calls Setup.
 */
using System;
using System.IO;
using BitmapHeader;
using System.Drawing;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using OpenTK.Platform;
using QuickFont;
using System.Threading;
using System.Windows.Forms;
using AddonExtensions;

namespace ScopeGLTools
{
    /// <summary>
    /// Shares state with its caller through properties: the caller writes Filename and
    /// TermainateMe, and reads Next to learn that a render has finished.
    /// </summary>
    public class ThreadTest
    {
        protected ScopeBase sBase;
        protected bool termainateMe;
        protected bool next;
        protected string file = String.Empty;
        #region Constructor
        public ThreadTest(ref GLControl GL_Display, ScopeBase.ScopeMode mode)
        {
            // Each of the six modes creates its scope, as ModularScopeDisplay does; any other
            // value leaves sBase null.
            if (mode == ScopeBase.ScopeMode.WFM)
                sBase = new Scope_WFM(ref GL_Display);
            else
            if (mode == ScopeBase.ScopeMode.VTR)
                sBase = new Scope_VTR(ref GL_Display);
            else
            if (mode == ScopeBase.ScopeMode.RGB)
                sBase = new Scope_RGB(ref GL_Display);
            else
            if (mode == ScopeBase.ScopeMode.YUV)
                sBase = new Scope_YUV(ref GL_Display);
            else
            if (mode == ScopeBase.ScopeMode.HST)
                sBase = new Scope_HST(ref GL_Display);
            else
            if (mode == ScopeBase.ScopeMode.OFF)
                sBase = new Scope_Off(ref GL_Display);
        }
        #endregion
        #region Scope Thread
        /// <summary>
        /// Returns at once if IsOKtoRun is false; otherwise it loops until TermainateMe is set or
        /// Render throws. It needs a scope, because with sBase null the first call throws
        /// NullReferenceException.
        /// </summary>
        public void HT_Test_File()
        {
            TermainateMe = false;
            this.Next = false;

            if ( this.scope.IsOKtoRun() == false)
                return;

            do
            {
                do
                {
                    // DoEvents processes pending window messages on this thread, so handlers can
                    // set Filename or TermainateMe while the loop waits.
                    Application.DoEvents();
                } while ((file == String.Empty) && (TermainateMe == false));

                // Next is cleared as each request is picked up, so a true value means the last
                // file finished and no newer one has started.
                this.Next = false;

                if (TermainateMe)
                    return;

                try
                {
                    // The name is passed by ref, so the scope may change it; whatever it then
                    // holds is cleared through Filename.
                    scope.Render(ref file);

                    this.Next = true;

                    Filename = String.Empty;
                }
                catch (Exception e)
                {
                    // Any exception shows its message and ends the loop, and Next stays false for
                    // that file.
                    MessageBox.Show(e.Message + "\n Thread SHUTDOWN.");
                    return;
                }
            } while (TermainateMe == false);
        }
        #endregion
        #region 
        public ScopeBase scope
        {
            get { return this.sBase; }
            set { this.sBase = value; }
        }

        public string Filename
        {
            get { return this.file; }
            set { this.file = value; }
        }

        public bool Next
        {
            get { return this.next; }
            set { this.next = value; }
        }

        public bool TermainateMe
        {
            get { return this.termainateMe; }
            set { this.termainateMe = value; }
        }
        #endregion
    }

    public class Scope_Off : ScopeBase
    {
        #region Constructor and Init
        /// <summary>
        /// Only stores the control and resets the display state; no GL call happens until Init.
        /// </summary>
        public Scope_Off(ref GLControl GL_Display)
            : base()
        {
            GlControl = GL_Display;
            base.m_Config = GL_UNI_OFF;
            GridListPer = 0;
            GridListIRE = 0;
            GridListRGB = 0;
            LockScale = 0;
            m_ScaleFactor = 1;
            count = 0.0f;
            m_fontListBase = 0;
            base.Tool = ScopeMode.OFF;
        }

        /// <summary>
        /// The two GL calls run before the size checks, so they take effect even when the size is
        /// rejected.
        /// </summary>
        public override bool Init(uint ImgSizeX, uint ImgSizeY)
        {
            GL.ClearColor(0f, 0f, 0f, 0f);

            GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Fill);

            // Test checks

            if (ImgSizeX % 2 != 0)
            {
                MessageBox.Show("Invalid Input", "Data Error");
                return false;
            }

            if (ImgSizeY % 2 != 0)
            {
                MessageBox.Show("Invalid Input", "Data Error");
                return false;
            }

            m_ImgX = ImgSizeX;
            m_ImgY = ImgSizeY;
            // Called only after both even sizes are stored.
            Setup();

            return true;
        }
        #endregion
        #region Renderer
        /// <summary>
        /// This overload and the three below all draw the same frame through DrawX and always
        /// return true. The file name, byte array or stream given to the others is never read.
        /// </summary>
        public bool Render()
        {
            DrawX();
            return true;
        }

        public override bool Render(ref string filename)
        {
            DrawX();
            return true;
        }

        public override bool Render(ref byte[] aData)
        {
            DrawX();
            return true;
        }

        public override bool Render(ref MemoryStream DataStream)
        {
            DrawX();
            return true;
        }
        #endregion
        #region Internal Renderers, Displays
        /// <summary>
        /// Builds a new Font and QFont on every call, then prints one column of scale labels.
        /// </summary>
        protected void RenderText()
        {
            font = new Font("Times New Roman", 8);
            qf = new QFont(font);

            // The bits selected by GL_LAC_RGB pick the label scale. GL_LAC_PER gives 100 to 0 in tens,
            // GL_LAC_IRE gives 100 to 0 in twenties, and GL_LAC_RGB gives 256 to 0 in steps of 32. Any
            // other value draws nothing.
		  switch (m_Config & GL_LAC_RGB)
            {
                case GL_LAC_PER:
                  {
                QFont.Begin();
                // GL.Translate multiplies into the current matrix, so each step adds to the one
                // before. With h = m_windowHeight, ten steps of h/11.1 after 0.025h put the last
                // label at about 0.926h.
                GL.Translate(0, m_windowHeight * 0.025, 0);
                qf.Print("100");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 90");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 80");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 70");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 60");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 50");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 40");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 30");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 20");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print(" 10");

                GL.Translate(0, m_windowHeight * 1 / 11.1f, 0);
                qf.Print("  0");

                QFont.End();
                // Turns texturing off after QFont has drawn, so primitives drawn later are not
                // textured.
                GL.Disable(EnableCap.Texture2D);
                break;
               }
                case GL_LAC_IRE:
                  {
                  QFont.Begin();
                  // Five steps of h/6 after 0.1h put the last label at about 0.933h.
                  GL.Translate(0, m_windowHeight * 0.1, 0);
                  qf.Print("100");
      
                  GL.Translate(0, m_windowHeight * 1 / 6.0f, 0);
                  qf.Print(" 80");
      
                  GL.Translate(0, m_windowHeight * 1 / 6.0f, 0);
                  qf.Print(" 60");
      
                  GL.Translate(0, m_windowHeight * 1 / 6.0f, 0);
                  qf.Print(" 40");
      
                  GL.Translate(0, m_windowHeight * 1 / 6.0f, 0);
                  qf.Print(" 20");
      
                  GL.Translate(0, m_windowHeight * 1 / 6.0f, 0);
                  qf.Print("  0");
                  QFont.End();
                  GL.Disable(EnableCap.Texture2D);
                  break;
               }
             case GL_LAC_RGB:
               {
                  QFont.Begin();
                  // Eight steps of h/8.9 after 0.025h put the last label at about 0.924h.
                  GL.Translate(0, m_windowHeight * 0.025, 0);
                  qf.Print("256");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f , 0);
                  qf.Print("224");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print("192");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print("160");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print("128");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print(" 96");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print(" 64");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print(" 32");
         
                  GL.Translate(0, m_windowHeight * 1 / 8.9f, 0);
                  qf.Print("  0");
                  QFont.End();
                  GL.Disable(EnableCap.Texture2D);
                  break;
               }
             // QFont.Begin was never called on this path, so there is nothing to end.
             default:
                  break;
         }
        }

        /// <summary>
        /// Clears colour and depth, views the window plane head on, draws its two diagonals and
        /// presents the frame.
        /// </summary>
        protected override void DrawX()
        {
            GL.ClearColor(Color.Black);
            GL.Clear(ClearBufferMask.ColorBufferBit | ClearBufferMask.DepthBufferBit);

            // Eye and target share the window centre, for example (400, 300) for an 800 x 600
            // window. The eye sits m_Zdelta * 2.7 along z, with +y as up.
            Matrix4 lookat = Matrix4.LookAt(
                            m_windowWidth / 2, m_windowHeight / 2, m_Zdelta * 2.7f,
                            m_windowWidth / 2, m_windowHeight / 2, 0,
                            0, 1, 0);

            GL.MatrixMode(MatrixMode.Modelview);
            GL.LoadMatrix(ref lookat);

            GL.Begin(BeginMode.Lines);
            // The lines use the same black as the clear colour set above.
            GL.Color3(Color.Black);
            // Lines mode pairs the vertices: (0,0)-(w,h) and (0,h)-(w,0) form an X across the
            // window.
            GL.Vertex3(0, 0, 0.0f);
            GL.Vertex3(m_windowWidth, m_windowHeight, 0.0f);
            GL.Vertex3(0, m_windowHeight, 0.0f);
            GL.Vertex3(m_windowWidth, 0, 0.0f);
            GL.End();

            // Without the swap, the drawing stays in the back buffer and is never shown.
            GlControl.SwapBuffers();
        }
        #endregion
    }
}
