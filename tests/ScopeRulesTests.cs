using System;
using System.IO;
using System.Windows.Forms;
using AddonExtensions;
using BitmapHeader;
using OpenTK;
using ScopeGLTools;
using TargaReader;
using Xunit;
using M = ScopeGLTools.ScopeBase.ScopeMode;

/// <summary>Exposes the tables that Setup and AutoLOD fill.</summary>
class ProbeScope : Scope_Off
{
    public ProbeScope(GLControl glc) : base(ref glc) { }
    public uint Scale { get { return m_ScaleFactor; } set { m_ScaleFactor = value; } }
    public float[] Luma { get { return new[] { m_Lum_R, m_Lum_G, m_Lum_B, m_U_B, m_V_R, m_UV_Offset }; } }
    public void Window(float w, float h) { m_windowWidth = w; m_windowHeight = h; }
    public void Image(uint x, uint y) { m_ImgX = x; m_ImgY = y; }
}

public class ScopeRulesTests
{
    [Theory]
    [InlineData(M.WFM, typeof(Scope_WFM))]
    [InlineData(M.VTR, typeof(Scope_VTR))]
    [InlineData(M.RGB, typeof(Scope_RGB))]
    [InlineData(M.YUV, typeof(Scope_YUV))]
    [InlineData(M.HST, typeof(Scope_HST))]
    [InlineData(M.OFF, typeof(Scope_Off))]
    public void ModularScopeDisplayPicksTheScopeForEachMode(M mode, Type type)
    {
        GLControl glc = null;
        ScopeBase scope = new ModularScopeDisplay(ref glc, mode).scope;
        Assert.IsType(type, scope);
        Assert.Equal(mode, scope.ToolMode);

        ThreadTest test = new ThreadTest(ref glc, mode);
        Assert.IsType(type, test.scope);
        test.HT_Test_File();   // no window set up: not ready to run, so it returns at once
    }

    [Theory]
    [InlineData(ScopeBase.GL_LOD_PERF, 1u)]
    [InlineData(ScopeBase.GL_LOD_NPERF, 2u)]
    [InlineData(ScopeBase.GL_LOD_VHIGH, 4u)]
    [InlineData(ScopeBase.GL_LOD_HIGH, 8u)]
    [InlineData(ScopeBase.GL_LOD_NHIGH, 16u)]
    [InlineData(ScopeBase.GL_LOD_MEDH, 32u)]
    [InlineData(ScopeBase.GL_LOD_MED, 64u)]
    [InlineData(ScopeBase.GL_LOD_MEDL, 128u)]
    [InlineData(ScopeBase.GL_LOD_NLOW, 256u)]
    [InlineData(ScopeBase.GL_LOD_LOW, 512u)]
    [InlineData(ScopeBase.GL_LOD_VLOW, 1024u)]
    [InlineData(0xB0u, 2048u)]
    public void SelectConfigSetsTheRowStepOfEachLevelOfDetail(uint lod, uint scale)
    {
        ProbeScope scope = new ProbeScope(null);
        scope.SelectConfig(lod | ScopeBase.GL_LUM_YUV);
        Assert.Equal(scale, scope.Scale);
    }

    [Theory]
    [InlineData(ScopeBase.GL_LUM_YUV, 0.299f, 0.587f, 0.114f, 0.436f, 0.615f, 128f)]
    [InlineData(ScopeBase.GL_LUM_HID, 0.2126f, 0.7152f, 0.0722f, 0.9278f, 0.7874f, 128f)]
    [InlineData(ScopeBase.GL_LUM_STD, 0.299f, 0.587f, 0.114f, 0.886f, 0.701f, 128f)]
    [InlineData(0u, 0.299f, 0.587f, 0.114f, 0.886f, 0.701f, 0f)]
    public void SelectConfigSetsTheLumaTable(uint lum, float r, float g, float b, float ub, float vr, float uvOffset)
    {
        ProbeScope scope = new ProbeScope(null);
        scope.SelectConfig(ScopeBase.GL_LOD_MED | lum);
        Assert.Equal(new[] { r, g, b, ub, vr, uvOffset }, scope.Luma);
    }

    [Fact]
    public void AutoLODLocksInRangeAndStepsTheScaleOutsideIt()
    {
        ProbeScope scope = new ProbeScope(null);
        scope.Scale = 8;
        Assert.True(scope.AutoLOD("20"));       // in range: scale kept and locked
        Assert.Equal(8u, scope.Scale);

        scope.Scale = 4;                          // locked scale comes back while counting
        for (int i = 0; i < 9; i++) scope.AutoLOD("10");
        Assert.Equal(8u, scope.Scale);
        scope.AutoLOD("10");                      // count reached at a low rate: coarser
        Assert.Equal(16u, scope.Scale);

        ProbeScope fast = new ProbeScope(null);
        fast.Scale = 16;
        for (int i = 0; i < 40; i++) fast.AutoLOD("40");
        Assert.Equal(8u, fast.Scale);             // a high rate halves it
        for (int i = 0; i < 90; i++) fast.AutoLOD("90");
        Assert.Equal(2u, fast.Scale);             // past the loop limit: a quarter
        for (int i = 0; i < 90; i++) fast.AutoLOD("90");
        Assert.Equal(1u, fast.Scale);             // and never below every row
    }

    [Fact]
    public void IsOKtoRunNeedsTheWindowAndTheImageSize()
    {
        ProbeScope scope = new ProbeScope(null);
        Assert.False(scope.IsOKtoRun());
        scope.Window(320, 240);
        Assert.False(scope.IsOKtoRun());
        scope.Image(64, 64);
        Assert.False(scope.IsOKtoRun());         // Scope_Off keeps config 0
        scope.SelectConfig(ScopeBase.GL_DRM_BMP | ScopeBase.GL_LOD_MED | ScopeBase.GL_LUM_YUV);
        Assert.True(scope.IsOKtoRun());
        scope.Window(320, 1);
        Assert.False(scope.IsOKtoRun());
    }

    [Fact]
    public void TheScaleLabelsAreDrawnForAGraticuleAndNotWithout()
    {
        using (GLHarness h = new GLHarness())
        {
            string file = Images.BmpFile(24, 0, 0, 0);
            ScopeBase scope = h.Scope(M.WFM);
            scope.Render(ref file);
            Assert.True(White(h.Frame()) > 20);
            scope.SelectConfig(GLHarness.ConfigOf(scope) & ~ScopeBase.GL_LAC_RGB);
            scope.Render(ref file);
            Assert.Equal(0, White(h.Frame()));
        }
    }

    [Fact]
    public void TheHistogramShowsItsScaleLabels()
    {
        using (GLHarness h = new GLHarness())
        {
            string file = Images.BmpFile(24, 0, 0, 0);
            ScopeBase scope = h.Scope(M.HST);
            scope.Render(ref file);
            byte[] frame = h.Frame();
            int left = (int)(GLHarness.Width * 0.085), right = (int)(GLHarness.Width * 0.93);
            Assert.True(GLHarness.Lit(frame, 0, 0, left, GLHarness.Height) > 20);                   // 100% and 0%
            Assert.True(GLHarness.Lit(frame, right, 0, GLHarness.Width, GLHarness.Height) > 20);    // bin numbers
        }
    }

    /// <summary>
    /// A render with a layout other than BMP shows "Wrong Method selected" (closed here from a
    /// Timer) and must leave the file closed for the next render.
    /// </summary>
    [Theory]
    [InlineData(M.VTR)]
    [InlineData(M.YUV)]
    public void AFileRendersAgainAfterARenderWithAnotherLayout(M mode)
    {
        using (GLHarness h = new GLHarness())
        using (Timer timer = new Timer { Interval = 100 })
        {
            string file = Images.BmpFile(24, 1, 2, 3);
            ScopeBase scope = h.Scope(mode, ScopeBase.GL_DRM_BGB);
            int closed = 0;
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form != h.Form) { form.Close(); closed++; break; }
            };
            timer.Start();
            scope.Render(ref file);
            timer.Stop();
            Assert.Equal(1, closed);
            scope.SelectConfig((GLHarness.ConfigOf(scope) & ~ScopeBase.MASK_DISPLAY_OPTIONS) | ScopeBase.GL_DRM_BMP);
            Assert.True(scope.Render(ref file));
        }
    }

    /// <summary>
    /// A file render turns down a depth other than 24 or 32 bits, reads a file that another
    /// reader holds open, and lets go of a file too short for the image size when a read fails.
    /// </summary>
    [Theory]
    [MemberData(nameof(ScopeTests.Scopes), MemberType = typeof(ScopeTests))]
    public void AFileRenderReadsOnlyWhatItCanAndLetsGoOfTheFile(M mode)
    {
        using (GLHarness h = new GLHarness())
        {
            ScopeBase scope = h.Scope(mode);
            byte[] bmp = Images.Bmp(24, 1, 2, 3);
            bmp[28] = 16;
            string deep = Path.Combine(Path.GetTempPath(), "scope_16bits.bmp");
            File.WriteAllBytes(deep, bmp);
            Assert.False(scope.Render(ref deep));

            string file = Images.BmpFile(24, 1, 2, 3);
            using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.True(scope.Render(ref file));

            string small = Images.BmpFile(24, 1, 2, 3, 4);
            Assert.Throws<EndOfStreamException>(() => scope.Render(ref small));
            new FileStream(small, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }
    }

    /// <summary>A 24-bit file whose rows need padding (6 pixels wide) reads like its 32-bit twin.</summary>
    [Theory]
    [MemberData(nameof(ScopeTests.Scopes), MemberType = typeof(ScopeTests))]
    public void A24BitFileWithPaddedRowsReadsLikeIts32BitTwin(M mode)
    {
        using (GLHarness h = new GLHarness())
        {
            ScopeBase scope = h.Scope(mode, null, 6);
            scope.SelectConfig(GLHarness.ConfigOf(scope) & ~0xF0u);   // GL_LOD_PERF: every row
            string file32 = Images.BmpFile(32, 128, 0, 0, 6), file24 = Images.BmpFile(24, 128, 0, 0, 6);
            scope.Render(ref file32);
            byte[] expected = h.Frame();
            scope.Render(ref file24);
            Assert.Equal(expected, h.Frame());
        }
    }

    static int White(byte[] frame)
    {
        int n = 0;
        for (int i = 0; i < frame.Length; i += 3)
            if (frame[i] > 150 && frame[i + 1] > 150 && frame[i + 2] > 150) n++;
        return n;
    }

    /// <summary>
    /// HT_Test_File runs on a thread of its own with the GL window; this thread hands it a file
    /// and waits for Next, as a caller does.
    /// </summary>
    [Fact]
    public void ThreadTestRendersTheFileSetInFilenameThenClearsItAndSetsNext()
    {
        ThreadTest test = null;
        int lit = -1;
        System.Threading.Thread thread = new System.Threading.Thread(() =>
        {
            using (GLHarness h = new GLHarness())
            {
                test = new ThreadTest(ref h.Control, M.WFM);
                test.scope.SetupProjection(GLHarness.Width, GLHarness.Height);
                test.scope.Init(64, 64);
                test.HT_Test_File();
                lit = GLHarness.Lit(h.Frame(), 0, 0, GLHarness.Width, GLHarness.Height / 3);
            }
        });
        thread.Start();
        while (test == null) System.Threading.Thread.Sleep(10);
        System.Threading.Thread.Sleep(200);
        Assert.False(test.Next);
        test.Filename = Images.BmpFile(24, 255, 255, 255);
        for (int i = 0; i < 500 && !test.Next; i++) System.Threading.Thread.Sleep(10);
        Assert.True(test.Next);
        Assert.Equal("", test.Filename);
        test.TermainateMe = true;
        Assert.True(thread.Join(5000));
        Assert.True(lit > 0); // the white image's trace stands near the top
    }

    [Fact]
    public void Windows3XHeaderReadsAFileAndAStream()
    {
        byte[] bmp = Images.Bmp(32, 1, 2, 3, 16);
        string file = Path.Combine(Path.GetTempPath(), "header.bmp");
        File.WriteAllBytes(file, bmp);
        foreach (Windows3XHeader header in new[] { new Windows3XHeader(file), new Windows3XHeader(new MemoryStream(bmp)) })
        {
            Assert.Equal(16u, header.ImageWidth);
            Assert.Equal(16u, header.ImageHeight);
            Assert.Equal(32, header.BitsPerPixel);
            Assert.Equal(54u, header.DataOffset);
            Assert.Equal((uint)bmp.Length, header.FileSize);
            Assert.True(header.IsBitmapValid(true));
        }
    }

    [Fact]
    public void IsBitmapValidWantsTheSignatureAndABmpName()
    {
        byte[] bmp = Images.Bmp(24, 1, 2, 3, 4);
        string upper = Path.Combine(Path.GetTempPath(), "upper.BMP");
        File.WriteAllBytes(upper, bmp);
        Assert.False(new Windows3XHeader(upper).IsBitmapValid(true));

        bmp[0] = (byte)'X';
        string bad = Path.Combine(Path.GetTempPath(), "bad.bmp");
        File.WriteAllBytes(bad, bmp);
        Assert.False(new Windows3XHeader(bad).IsBitmapValid(true));
        Assert.False(new Windows3XHeader(new MemoryStream(bmp)).IsBitmapValid(true));
    }

    [Fact]
    public void MemoryStreamExtensionsReadLittleEndian()
    {
        MemoryStream stream = new MemoryStream(new byte[] { 0x34, 0x12, 0x78, 0x56, 0x34, 0x12 });
        Assert.Equal(0x1234, MemoryStreamExtensions.ReadUInt16(stream));
        Assert.Equal(0x12345678u, MemoryStreamExtensions.ReadUInt32(stream));
        Assert.Equal(6, stream.Position);
    }

    [Fact]
    public void TargaHeadersCompareByValue()
    {
        TargaHeader a = new TargaHeader { width = 4, height = 2, bpp = 24 };
        TargaHeader b = new TargaHeader { width = 4, height = 2, bpp = 24 };
        Assert.True(a == b);
        Assert.False(a != b);
        b.colorMapSpec[2] = 1;
        Assert.False(a == b);
        Assert.True(a != b);
        b.colorMapSpec[2] = 0; b.height = 3;
        Assert.True(a != b);
        Assert.False(a == null);
        Assert.True(a != null);
        Assert.True((TargaHeader)null == null);
    }
}
