using System.Windows.Forms;
using _OpenGLControl;

namespace _LabelGl
{
    /// <summary>
    /// A GL text label: the base draws the background colour or image, then Text is drawn over the
    /// whole control with the control's font, colour and TextAlign.
    /// </summary>
    public class LabelGl : OpenGLControl
    {
        public LabelGl()
        {
            Text = string.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint raises Paint first, so a Paint handler that sets Text is shown in the
            // same frame.
            base.OnPaint(e);
            RenderText(FontFamily, FontBold, 0, FontSize, TextAlign, 0, 0, Width, Height, Text, ForeColor);
        }
    }
}
