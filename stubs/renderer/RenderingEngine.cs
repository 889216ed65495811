// Stand-in for the program's OpenGL ES rendering engine (_RenderingEngine): colours, alignment flags
// and the engine's static entry points. The real engine turned these into GL colour arrays and
// textured quads; here OpenGLControl draws them with System.Drawing.
using System;
using System.Drawing;

namespace _RenderingEngine
{
    /// <summary>
    /// A colour, or a two-colour gradient (C1 at the top/left, C2 at the bottom/right). It is a
    /// mutable class: callers copy it (ctor, Set) and compare it by value (Equals).
    /// </summary>
    public class GradientColor
    {
        public Color C1;
        public Color C2;
        public bool Vertical;

        public GradientColor(Color c1, Color c2, bool vertical)
        {
            C1 = c1;
            C2 = c2;
            Vertical = vertical;
        }

        public GradientColor(GradientColor color)
        {
            Set(color);
        }

        public void Set(GradientColor color)
        {
            C1 = color.C1;
            C2 = color.C2;
            Vertical = color.Vertical;
        }

        /// <summary>
        /// Takes the ok, mid or bad colour by how far real strays from baseValue, in percent of
        /// baseValue: up to safePct is ok, up to maxPct is mid, beyond is bad.
        /// </summary>
        public void SetbyPercent(float real, float baseValue, float safePct, float maxPct,
            GradientColor ok, GradientColor mid, GradientColor bad)
        {
            float pct = baseValue == 0 ? (real == 0 ? 0 : float.PositiveInfinity)
                : Math.Abs(real - baseValue) / Math.Abs(baseValue) * 100f;
            if (pct <= safePct) Set(ok);
            else if (pct <= maxPct) Set(mid);
            else Set(bad);
        }

        public override bool Equals(object obj)
        {
            GradientColor o = obj as GradientColor;
            if ((object)o == null) return false;
            return C1.ToArgb() == o.C1.ToArgb() && C2.ToArgb() == o.C2.ToArgb() && Vertical == o.Vertical;
        }

        public override int GetHashCode()
        {
            return C1.ToArgb() ^ (C2.ToArgb() * 31) ^ (Vertical ? 1 : 0);
        }
    }

    /// <summary>One ARGB colour: 0xFFF39200 is opaque orange, 0xCC222222 a translucent grey.</summary>
    public class SolidColor : GradientColor
    {
        public SolidColor(uint argb)
            : base(Color.FromArgb(unchecked((int)argb)), Color.FromArgb(unchecked((int)argb)), false) { }

        // Presets are new objects each time, so a caller that changes one cannot change the preset.
        public static SolidColor White { get { return new SolidColor(0xFFFFFFFF); } }
        public static SolidColor Black { get { return new SolidColor(0xFF000000); } }
        public static SolidColor Transparent { get { return new SolidColor(0x00000000); } }
        public static SolidColor Black1 { get { return new SolidColor(0xFF1A1A1A); } }
        public static SolidColor Black2 { get { return new SolidColor(0xFF333333); } }
        public static SolidColor Orange { get { return new SolidColor(0xFFFF8C00); } }
        public static SolidColor Orange1 { get { return new SolidColor(0xFFF39200); } }
        public static SolidColor Green { get { return new SolidColor(0xFF00B050); } }
        public static SolidColor Blue { get { return new SolidColor(0xFF0070C0); } }
    }

    /// <summary>Top-to-bottom gradients.</summary>
    public class VertGradientColor : GradientColor
    {
        public VertGradientColor(uint top, uint bottom)
            : base(Color.FromArgb(unchecked((int)top)), Color.FromArgb(unchecked((int)bottom)), true) { }

        public static VertGradientColor Gray1 { get { return new VertGradientColor(0xFFB0B0B0, 0xFF707070); } }
        public static VertGradientColor Gray2 { get { return new VertGradientColor(0xFF808080, 0xFF404040); } }
        public static VertGradientColor Green1 { get { return new VertGradientColor(0xFF7CE04A, 0xFF2E8B12); } }
        public static VertGradientColor Red1 { get { return new VertGradientColor(0xFFFF6060, 0xFFB00000); } }
        public static VertGradientColor Red2 { get { return new VertGradientColor(0xFFE02020, 0xFF800000); } }
    }

    /// <summary>Left-to-right gradients.</summary>
    public class HorzGradientColor : GradientColor
    {
        public HorzGradientColor(uint left, uint right)
            : base(Color.FromArgb(unchecked((int)left)), Color.FromArgb(unchecked((int)right)), false) { }

        public static HorzGradientColor Black1 { get { return new HorzGradientColor(0xFF3A3A3A, 0xFF101010); } }
    }

    /// <summary>
    /// Where a text sits in its box, or which point of an image is put at the given (x, y). The
    /// callers combine bits and use names of several engine versions, so every name is an alias of
    /// the same bits. An axis with no bit is centred; when one axis has several bits, Left beats
    /// HCenter beats Right and Top beats VCenter beats Bottom.
    /// </summary>
    [Flags]
    public enum Align
    {
        Left = 1,
        HCenter = 2,
        Right = 4,
        Top = 8,
        VCenter = 16,
        Bottom = 32,
        TopLeft = Top | Left,
        BottomCenter = Bottom | HCenter,
        Bottom_Left = Bottom | Left,
        MiddleCenter = VCenter | HCenter,
        Center = VCenter | HCenter,
        Middle_Right = VCenter | Right,
        BASE_TOP = Top | Left,
        CENTER_TOP = Top | HCenter,
    }

    public enum Flip
    {
        None = 0,
        NONE = 0,
    }

    /// <summary>Font weights. FontBold is an int (callers also write 0 and 2), so these are ints.</summary>
    public static class Bold
    {
        public const int Regular = 0;
        public const int BoldItalic = 3;
    }

    /// <summary>
    /// The engine's 3D scene calls. The stand-in draws no 3D scene.
    /// </summary>
    public static class RenderingEngine
    {
        // Font sizes are taken as pixels (FontSize 27 fills a 29 px box in BarSeedJobGl), so the DPI
        // changes nothing here.
        public static void SetFontDpi(int dpiX, int dpiY) { }

        // The real engine reads the prescription dose under the minimap centre from the map texture
        // the minimap drew; here the minimap answers it (MiniMapGl sets the source). With no
        // minimap the dose is left as the caller set it.
        public static Func<float> MiniMapCenterDosis;

        public static void GetMiniMapCenterDosis(ref float dosis)
        {
            if (MiniMapCenterDosis != null) dosis = MiniMapCenterDosis();
        }

        public static void RenderCropsField(float x, float y) { }

        public static void RenderSkyBox(float x, float y) { }
    }
}
