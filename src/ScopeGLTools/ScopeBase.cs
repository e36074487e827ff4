/*
 * Shared base for OpenTK scope renderers. Subclasses supply Init and the three Render overloads,
 * while this class keeps the window size, a packed configuration word, and the sampling scale and
 * colour weights derived from it. SelectConfig stores a new m_Config and calls Setup, which turns
 * the level-of-detail bits into m_ScaleFactor and the low three bits into luma and chroma
 * coefficients. AutoLOD then raises or lowers m_ScaleFactor from a frames-per-second string.
 * SetupProjection records the window size and loads a perspective projection, and IsOKtoRun stays
 * false until window size, image size, scale and configuration are all set.
 */
using System;
using System.Drawing;

using OpenTK;
using OpenTK.Audio;
using OpenTK.Audio.OpenAL;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using OpenTK.Input;

namespace ScopeGLTools
{
    public abstract class ScopeBase
    {
        public enum ScopeMode
        {
            WFM = 1    //normal scope operation
            ,VTR = 2   //normal scope operation with VTR mode enabled (display defaulted to dots)
            ,HST = 3   //histogram operation
            ,RGB = 4   // vector scope
            ,YUV = 5   // same as RGB scope but from HD signal instead
            ,OFF = 6   // nothing going on
                                } 

        public enum LayoutFormat
        {
            IRE = 1
            ,RGB = 2
            ,PER = 3
            ,Special = 4
        }
        /// <summary>
        /// Values 1 to 3 equal GL_LUM_YUV, GL_LUM_HID and GL_LUM_STD.
        /// </summary>
        public enum LumaMode
        {
            YUV = 1
            ,HD = 2
            ,SD = 3
        }
        
        //constants
        protected const double PI = 3.14159;
        protected const double TWO_PI = (2 * PI );
        protected const double HALF_PI = (PI / 2 );
        protected const float FovY = 52.0f;

        // gl configuration modes

        public const uint GL_UNI_OFF = 0x0000;
        /// <summary>
        /// m_Config packs separate fields: bits 0-2 the luma mode, bit 3 GL_LUM_VTR_75, bits 4-7
        /// the level of detail, bits 8-9 the grid or layout, bits 10 and 11 drawing flags (bit 11
        /// is shared by the VTR colour and RGB quad flags), and bits 12-15 the display mode
        /// selected by MASK_DISPLAY_OPTIONS.
        /// </summary>
        public const uint GL_UNI_TEST = 0xffff;
        public const uint GL_DRM_BMP = 1 << 12;
        public const uint GL_DRM_RGB_PNT = 2 << 12;
        public const uint GL_DRM_BGR_PNT = 3 << 12;
        public const uint GL_DRM_RGBA_PNT = 4 << 12;
        public const uint GL_DRM_BGRA_PNT = 5 << 12;
        public const uint MASK_DISPLAY_OPTIONS = 0xF000;
        /// <summary>
        /// These carry the same values as the _PNT display constants 2 to 5 above, so m_Config
        /// holds identical bits under either name.
        /// </summary>
        public const uint GL_DRM_BGB = 2 << 12;
        public const uint GL_DRM_BGR = 3 << 12;
        public const uint GL_DRM_RGBA = 4 << 12;
        public const uint GL_DRM_ARGB = 5 << 12;
        public const uint GL_LAC_PER = 1 << 8;
        public const uint GL_LAC_IRE = 2 << 8;
        public const uint GL_LAC_RGB = 3 << 8;
        public const uint GL_PER_GRID = 1 << 8;
        public const uint GL_IRE_GRID = 2 << 8;
        public const uint GL_RGB_GRID = 3 << 8;
        /// <summary>
        /// Zero-valued flags such as this one and GL_LAC_VTR_GRN name the cleared state of a bit;
        /// OR-ing them into m_Config changes nothing.
        /// </summary>
        public const uint GL_LAC_VTR_PNT = 0 << 10;
        public const uint GL_LAC_VTR_LIN = 1 << 10;
        public const uint GL_LAC_VTR_GRN = 0 << 11;
        public const uint GL_LAC_VTR_CLR = 1 << 11;
        public const uint GL_LAC_RGB_TRI = 0 << 11;
        public const uint GL_LAC_RGB_QUAD = 1 << 11;
        /// <summary>
        /// Setup maps each level-of-detail code to a power-of-two m_ScaleFactor, from 1 for
        /// GL_LOD_PERF up to 1024 for GL_LOD_VLOW.
        /// </summary>
        public const uint GL_LOD_PERF = 0x0;
        public const uint GL_LOD_NPERF = 0x1 << 4;
        public const uint GL_LOD_VHIGH = 0x2 << 4;
        public const uint GL_LOD_HIGH = 0x3 << 4;
        public const uint GL_LOD_NHIGH = 0x4 << 4;
        public const uint GL_LOD_MEDH = 0x5 << 4;
        public const uint GL_LOD_MED = 0x6 << 4;
        public const uint GL_LOD_MEDL = 0x7 << 4;
        public const uint GL_LOD_NLOW = 0x8 << 4;
        public const uint GL_LOD_LOW = 0x9 << 4;
        public const uint GL_LOD_VLOW = 0xA << 4;
        public const uint GL_LUM_YUV = 1;
        public const uint GL_LUM_HID = 2;
        public const uint GL_LUM_STD = 3;
        /// <summary>
        /// This is bit 3, outside the 0x7 mask Setup tests, so a word whose low bits are only this
        /// flag takes Setup's default branch.
        /// </summary>
        public const uint GL_LUM_VTR_75 = 8;
        /// <summary>
        /// AutoLOD treats GL_FPS_MIN to GL_FPS_MAX inclusive as the target band, and above
        /// GL_FPS_LOOP_LIMIT it cuts detail twice as fast.
        /// </summary>
        public const uint GL_FPS_ZERO = 0;
        public const uint GL_FPS_MIN = 15;
        public const uint GL_FPS_MAX = 30;
        public const uint GL_FPS_LOOP_LIMIT = 80;

        // bitmap file stuff
        public const uint BMP_OFFSET = 0x36;

        //member variables
        protected float m_windowWidth;
        protected float m_windowHeight;
        protected float m_Zdelta = 0;
        protected byte m_Red;
        protected byte m_Grn;
        protected byte m_Blu;
        protected float m_Lum;
        protected float m_U;
        protected float m_V;
        protected float m_Lum_R;
        protected float m_Lum_G;
        protected float m_Lum_B;
        protected float m_U_R;
        protected float m_U_G;
        protected float m_U_B;
        protected float m_V_R;
        protected float m_V_G;
        protected float m_V_B;
        protected float m_Lum_Offset;
        protected float m_UV_Offset;
        protected string wsFPS;
        /// <summary>
        /// 0x1000 | 0x200 | 0x60 | 0x1 = 0x1261, which Setup decodes to m_ScaleFactor 64 and the
        /// YUV weights; until Setup runs, m_ScaleFactor stays 1.
        /// </summary>
        protected uint m_Config = GL_DRM_BMP | GL_LAC_IRE | GL_LOD_MED | GL_LUM_YUV;
        /// <summary>
        /// A base of 0 means no font, and RenderFont and ReleaseFont then do nothing.
        /// </summary>
        protected uint m_fontListBase = 0;
        protected uint m_ScaleFactor = 1;
        protected int GridListPer = 0;
        protected int GridListIRE = 0;
        protected int GridListRGB = 0;
        protected int GridListTargets = 0;
        /// <summary>
        /// Nonzero while AutoLOD holds a scale found inside the FPS band.
        /// </summary>
        protected uint LockScale = 0;
        /// <summary>
        /// Calls counted by AutoLOD since its last adjustment.
        /// </summary>
        protected float count = 0;
        protected uint m_ImgX;
        protected uint m_ImgY;
        protected ScopeMode Tool;
        protected GLControl Display;
        protected System.Drawing.Font font = new System.Drawing.Font("Times New Roman", 8.0f);
        protected QuickFont.QFontRenderOptions rendOpt;
        protected QuickFont.QFont qf;

        public GLControl GlControl
        {
            get { return Display; }
            set { Display = value; }
        }
        /// <summary>
        /// Frees the four grid display lists; like every GL call here it needs the context that
        /// created them to be current.
        /// </summary>
        public virtual bool Shutdown()
        {
            GL.DeleteLists(GridListPer, 1);
            GL.DeleteLists(GridListIRE, 1);
            GL.DeleteLists(GridListRGB, 1);
            GL.DeleteLists(GridListTargets, 1);
            GL.Disable(EnableCap.LineSmooth);
            return true;
        }

        public virtual bool SetupProjection(int width, int height)
        {
            // Forcing 0 to 1 keeps the aspect ratio below from dividing by zero; IsOKtoRun still
            // rejects a height of 1.
            if (height == 0)
                height = 1;

            m_Zdelta = (float)(height / 2 / Math.Tan(FovY / 2.0));
            GL.Viewport(0, 0, width, height);

            GL.MatrixMode(MatrixMode.Projection);
            // 0.9075705 radians is about 52 degrees.
            float fovY=0.9075705f;
            m_windowWidth = width;
            m_windowHeight = height;

            // Geometry nearer than 200 or farther than 2000 units is clipped.
            Matrix4 matrix= Matrix4.CreatePerspectiveFieldOfView(fovY, m_windowWidth / m_windowHeight, 200, 2000);
            GL.LoadMatrix(ref matrix);

            GL.ClearColor(Color.Black); 
            
            return true;
        }

        /// <summary>
        /// Reserves 96 consecutive display list names, one per ASCII code 32 to 127, and returns
        /// the first, or 0 when GL cannot reserve them.
        /// </summary>
        protected int CreateBitmapFont(String fontName, int fontSize)
        {
            return GL.GenLists(96);
        }

        protected void RenderFont(int xPos, int yPos, int basef, String str)
        {
            if (basef == 0) return;
            GL.RasterPos2(xPos, yPos);

            GL.PushAttrib(AttribMask.ListBit);
            // Lowering the base by 32 maps character code c to list basef + c - 32, e.g. 'A' (65)
            // calls basef + 33; PushAttrib and PopAttrib restore the caller's list base.
            GL.ListBase(basef - 32);
            GL.CallLists(str.Length, ListNameType.UnsignedByte, System.Text.Encoding.ASCII.GetBytes(str));
            GL.PopAttrib();
        }

        protected void ReleaseFont(int basef)
        {
            if (basef != 0)
                GL.DeleteLists(basef, 96);
        }

        /// <summary>
        /// Draws both window diagonals using the size stored by SetupProjection.
        /// </summary>
        protected virtual void DrawX()
        {
            GL.Begin(BeginMode.Lines);
            GL.Vertex3(0, 0, 0);
            GL.Vertex3(m_windowWidth, m_windowHeight, 0);
            GL.Vertex3(0, m_windowHeight, 0);
            GL.Vertex3(m_windowWidth, 0, 0);
            GL.End();

        }

        public abstract bool Init(uint ImgSizeX, uint ImgSizeY);

        public abstract bool Render(ref string filename);

        public abstract bool Render(ref byte[] aData);

        public abstract bool Render(ref System.IO.MemoryStream aData);

        public virtual void SetFPS(string sFPS)
        {
            wsFPS = sFPS;
        }

        /// <summary>
        /// Replaces the whole word rather than merging bits, then re-derives scale and weights
        /// through Setup.
        /// </summary>
        public virtual void SelectConfig(uint selection)
        {
            m_Config = selection;
            Setup();
        }

        public virtual bool Setup()
        {
            // E.g. the default 0x1261 & 0xf0 = 0x60 is GL_LOD_MED, giving 64; codes 0xB0 to 0xF0
            // fall through to 2048.
            switch (m_Config & 0xf0)
            {
                case GL_LOD_PERF:
                    m_ScaleFactor = 1;
                    break;
                case GL_LOD_NPERF:
                    m_ScaleFactor = 2;
                    break;
                case GL_LOD_VHIGH:
                    m_ScaleFactor = 4;
                    break;
                case GL_LOD_NHIGH:
                    m_ScaleFactor = 16;
                    break;
                case GL_LOD_HIGH:
                    m_ScaleFactor = 8;
                    break;
                case GL_LOD_MEDH:
                    m_ScaleFactor = 32;
                    break;
                case GL_LOD_MED:
                    m_ScaleFactor = 64;
                    break;
                case GL_LOD_MEDL:
                    m_ScaleFactor = 128;
                    break;
                case GL_LOD_NLOW:
                    m_ScaleFactor = 256;
                    break;
                case GL_LOD_LOW:
                    m_ScaleFactor = 512;
                    break;
                case GL_LOD_VLOW:
                    m_ScaleFactor = 1024;
                    break;
                default:
                    m_ScaleFactor = 2048;
                    break;
            }

            // Chooses BT.601 luma with YUV chroma, BT.709 luma with plain B-Y and R-Y, or BT.601
            // luma with plain B-Y and R-Y.
            switch (m_Config & 0x7)
            {
                case GL_LUM_YUV: //YUV
                    m_Lum_R = 0.299f;
                    m_Lum_G = 0.587f;
                    m_Lum_B = 0.114f;
                    m_U_R = -0.14713f;
                    m_U_G = -0.28886f;
                    m_U_B = 0.436f;
                    m_V_R = 0.615f;
                    m_V_G = -0.51499f;
                    m_V_B = -0.10001f;
                    m_Lum_Offset = 0;
                    m_UV_Offset = 128;
                    break;
                case GL_LUM_HID: //HD
                    m_Lum_R = 0.2126f;
                    m_Lum_G = 0.7152f;
                    m_Lum_B = 0.0722f;
                    m_U_R = -0.2126f;
                    m_U_G = -0.7152f;
                    m_U_B = 0.9278f;
                    m_V_R = 0.7874f;
                    m_V_G = -0.7152f;
                    m_V_B = -0.0722f;
                    m_Lum_Offset = 0;
                    m_UV_Offset = 128;
                    break;
                case GL_LUM_STD: //SD
                    m_Lum_R = 0.299f;
                    m_Lum_G = 0.587f;
                    m_Lum_B = 0.114f;
                    m_U_R = -0.299f;
                    m_U_G = -0.587f;
                    m_U_B = 0.886f;
                    m_V_R = 0.701f;
                    m_V_G = -0.587f;
                    m_V_B = -0.114f;
                    m_Lum_Offset = 0;
                    m_UV_Offset = 128;
                    break;
                // Reached for 0 and for 4 to 7: SD weights, but chroma offset 0 instead of 128.
                default: //no change: VTR
                    m_Lum_R = 0.299f;
                    m_Lum_G = 0.587f;
                    m_Lum_B = 0.114f;
                    m_U_R = -0.299f;
                    m_U_G = -0.587f;
                    m_U_B = 0.886f;
                    m_V_R = 0.701f;
                    m_V_G = -0.587f;
                    m_V_B = -0.114f;
                    m_Lum_Offset = 0;
                    m_UV_Offset = 0;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on non-numeric text. Inside the band the current
        /// scale is locked and the method returns. Outside it a change happens only once count
        /// reaches iFPS calls, e.g. at 10 fps with no lock a scale of 64 becomes 128 on the tenth
        /// call.
        /// </summary>
        public virtual bool AutoLOD(string sFPS)
        {
            Int32 iFPS = Convert.ToInt32(sFPS);
            count += 1.0f;

            if ((iFPS >= GL_FPS_MIN) && (iFPS <= GL_FPS_MAX))
            {
                LockScale = m_ScaleFactor;
                count = 0;

                return true;
            }
            // While a lock is held it overrides the scale on every out-of-band call; it is
            // released once count passes twice iFPS.
            if (LockScale != 0)
                m_ScaleFactor = LockScale;
            if (count > iFPS * 2)
                LockScale = 0;
            if (count < iFPS * 1)
                return true;

            // An iFPS of 0 or less always reaches this point and matches none of the branches
            // below, so only count is reset.
            count = 0;

            // 15 is already caught by the band test, so this acts for 1 to 14 fps and doubles the
            // scale, with 0 or 1 becoming 2.
            if ((iFPS > GL_FPS_ZERO) && (iFPS <= GL_FPS_MIN))
            {
                switch (m_ScaleFactor)
                {
                    case 0:
                    case 1:
                        m_ScaleFactor = 2;
                        break;
                    default:
                        m_ScaleFactor = m_ScaleFactor << 1;
                        break;
                }
                return true;
            }

            // Only 31 to 80 fps get here: the thread sleeps iFPS milliseconds, then the scale and
            // any lock are halved.
            if ((iFPS >= GL_FPS_MAX) && (iFPS <= GL_FPS_LOOP_LIMIT))
            {
                System.Threading.Thread.Sleep(iFPS);
                m_ScaleFactor = Math.Max(1, m_ScaleFactor >> 1);   // 1 reads every row; 0 would read none
                LockScale = LockScale >> 1;
            }

            // Above 80 fps the scale is quartered and the lock is dropped.
            if (iFPS > GL_FPS_LOOP_LIMIT)
            {
                System.Threading.Thread.Sleep(iFPS);
                m_ScaleFactor = Math.Max(1, m_ScaleFactor >> 2);
                LockScale = 0;
            }
            return true;
        }

        /// <summary>
        /// Height 1 counts as unset because SetupProjection turns a zero height into 1.
        /// </summary>
        public bool IsOKtoRun()
        {
            if (m_windowHeight == 0 || m_windowHeight == 1)
                return false;
            if (m_windowWidth == 0)
                return false;
            if (m_ImgX == 0 || m_ImgY == 0)
                return false;
            if (m_ScaleFactor == 0)
                return false;
            if (m_Config == 0)
                return false;

            return true;
        }

        public ScopeMode ToolMode
        {
            get { return Tool; }
        }
    }
}
