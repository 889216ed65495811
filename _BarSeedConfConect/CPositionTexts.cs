/*
 * Holds the rectangles and the number text position that the control computes for its layout and
 * reads when drawing.
 */
using System.Drawing;

namespace _BarSeedConfConect
{
    public struct CPositionTexts
    {
        public Rectangle EnableRectangle;
        public Rectangle NumberBackRectangle;
        public Rectangle NumberBackFontRectangle;
        public float NumberDatoX;
        public float NumberDatoY;
        public Rectangle ConexionRectangle;
        public float ConexionX;
        public float ConexionY;
    }
}
