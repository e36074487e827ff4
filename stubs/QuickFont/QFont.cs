// Stand-in for QuickFont (the package is not served here): draws text with GDI+ into a texture and
// shows it as a quad at the current GL origin. Only the members ScopeGLTools calls.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using PixelFormat = System.Drawing.Imaging.PixelFormat;
using OpenTK.Graphics.OpenGL;

namespace QuickFont
{
    public enum QFontAlignment
    {
        Left,
        Right
    }

    public class QFontRenderOptions
    {
    }

    public class QFont
    {
        private readonly Font font;

        public QFont(Font font)
        {
            this.font = font;
        }

        /// <summary>
        /// Saves the state and matrices, then sets a pixel space over the viewport with y growing
        /// down the window, so GL.Translate(0, d, 0) moves the next print d pixels down.
        /// </summary>
        public static void Begin()
        {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            GL.PushAttrib(AttribMask.AllAttribBits);
            GL.MatrixMode(MatrixMode.Projection);
            GL.PushMatrix();
            GL.LoadIdentity();
            GL.Ortho(0, viewport[2], viewport[3], 0, -1, 1);
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PushMatrix();
            GL.LoadIdentity();
        }

        public static void End()
        {
            GL.MatrixMode(MatrixMode.Projection);
            GL.PopMatrix();
            GL.MatrixMode(MatrixMode.Modelview);
            GL.PopMatrix();
            GL.PopAttrib();
        }

        public void Print(string text)
        {
            Print(text, QFontAlignment.Left);
        }

        /// <summary>
        /// Left puts the text's left edge at the origin, Right its right edge.
        /// </summary>
        public void Print(string text, QFontAlignment alignment)
        {
            Size size;
            using (Bitmap probe = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(probe))
                size = Size.Ceiling(g.MeasureString(text, font));
            if (size.Width == 0 || size.Height == 0)
                return;
            // MeasureString comes out narrower than what DrawString lights under libgdiplus: the
            // canvas gets a line height more each way, and size stays the anchor for alignment.
            Size canvas = new Size(size.Width + font.Height, size.Height + font.Height);

            using (Bitmap bitmap = new Bitmap(canvas.Width, canvas.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.Transparent);
                    g.DrawString(text, font, Brushes.White, 0, 0);
                }
                BitmapData data = bitmap.LockBits(new Rectangle(Point.Empty, canvas), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int texture = GL.GenTexture();
                GL.BindTexture(TextureTarget.Texture2D, texture);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Nearest);
                GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, canvas.Width, canvas.Height, 0,
                    OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
                bitmap.UnlockBits(data);

                float left = alignment == QFontAlignment.Right ? -size.Width : 0;
                GL.Enable(EnableCap.Texture2D);
                GL.Enable(EnableCap.Blend);
                GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
                GL.Color4(1f, 1f, 1f, 1f);
                GL.Begin(PrimitiveType.Quads);
                GL.TexCoord2(0, 0); GL.Vertex2(left, 0);
                GL.TexCoord2(1, 0); GL.Vertex2(left + canvas.Width, 0);
                GL.TexCoord2(1, 1); GL.Vertex2(left + canvas.Width, canvas.Height);
                GL.TexCoord2(0, 1); GL.Vertex2(left, canvas.Height);
                GL.End();
                GL.DeleteTexture(texture);
            }
        }
    }
}
