using System;
using System.IO;
using ScopeGLTools;
using Xunit;
using M = ScopeGLTools.ScopeBase.ScopeMode;

public class ScopeTests
{
    public const uint BMP = ScopeBase.GL_DRM_BMP, BGB = ScopeBase.GL_DRM_BGB, BGR = ScopeBase.GL_DRM_BGR,
        RGBA = ScopeBase.GL_DRM_RGBA, ARGB = ScopeBase.GL_DRM_ARGB;

    /// <summary>Renders a uniform image of one colour through the given input path and layout.</summary>
    static byte[] Render(GLHarness h, M mode, string input, uint layout, byte r, byte g, byte b)
    {
        ScopeBase scope = h.Scope(mode, layout);
        bool drawn;
        if (input == "file24" || input == "file32")
        {
            string file = Images.BmpFile(input == "file24" ? 24 : 32, r, g, b);
            drawn = scope.Render(ref file);
        }
        else if (input == "bytes")
        {
            byte[] data = Images.Raw(layout, r, g, b);
            drawn = scope.Render(ref data);
        }
        else
        {
            byte[] raw = layout == BMP ? Images.Bmp(32, r, g, b) : Images.Raw(layout, r, g, b);
            MemoryStream stream = new MemoryStream(raw);
            drawn = scope.Render(ref stream);
        }
        Assert.True(drawn);
        return h.Frame();
    }

    public static (double x, double y, int n) Trace(GLHarness h, M mode, string input, uint layout, byte r, byte g, byte b)
    {
        byte[] black = Render(h, mode, input, layout, 0, 0, 0);
        return GLHarness.Unique(Render(h, mode, input, layout, r, g, b), black);
    }

    /// <summary>The five scopes that draw an image.</summary>
    public static readonly TheoryData<M> Scopes = new TheoryData<M> { M.WFM, M.VTR, M.RGB, M.YUV, M.HST };

    static readonly (string input, uint layout)[] Inputs =
    {
        ("file32", BMP), ("bytes", BMP), ("bytes", BGB), ("bytes", BGR), ("bytes", RGBA), ("bytes", ARGB),
        ("stream", BMP), ("stream", BGB), ("stream", BGR), ("stream", RGBA), ("stream", ARGB)
    };

    /// <summary>
    /// A half-red and a half-blue image land where each scope puts them (checked on a 24-bit BMP
    /// file), and every other input path and pixel layout puts them in the same place.
    /// </summary>
    [Theory]
    [MemberData(nameof(Scopes))]
    public void EachScopeDrawsTheTraceWhereTheImagePutsIt(M mode)
    {
        using (GLHarness h = new GLHarness())
        {
            var red = Trace(h, mode, "file24", BMP, 128, 0, 0);
            var blue = Trace(h, mode, "file24", BMP, 0, 0, 128);
            Assert.True(red.n > 0 && blue.n > 0);
            switch (mode)
            {
                case M.WFM: Assert.True(red.y < blue.y); break;                  // red has more luma
                case M.VTR: Assert.True(red.x < blue.x && red.y < blue.y); break; // V up, U right
                case M.RGB: Assert.True(red.x < blue.x); break;                  // R parade left of B
                case M.YUV: Assert.True(red.y < blue.y); break;
                case M.HST: Assert.True(red.y < blue.y); break;                  // R histogram above B
            }
            foreach (var c in Inputs)
            {
                Assert.Equal(red, Trace(h, mode, c.input, c.layout, 128, 0, 0));
                Assert.Equal(blue, Trace(h, mode, c.input, c.layout, 0, 0, 128));
            }
        }
    }
}
