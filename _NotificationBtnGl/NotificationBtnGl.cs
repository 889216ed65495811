/*
 * An OpenGL-drawn button that paints an icon at its top-left and, when it has text, draws that
 * text to the right of the icon.
 */
using System.Windows.Forms;
using _RenderingEngine;
using _OpenGLControl;

namespace _NotificationBtnGl
{
    public class NotificationBtnGl : OpenGLControl
    {
        public NotificationBtnGl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = SolidColor.Transparent;

            FontFamily = "Microsoft YaHei UI";
            FontBold = 0;
            FontSize = 12f;
            ForeColor = new SolidColor(4294152704u);

            Name = "NotificationBtnGl";
            Text = string.Empty;
            ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RenderImage("NotificatoinIcon.png", 9f, 5f, Align.TopLeft);
            // With null or empty text only the icon is drawn.
            if (Text != null && Text != string.Empty)
            {
                // The text area starts 38 units in, past the icon drawn at x 9, and takes the
                // remaining width and full height.
                RenderText(FontFamily, FontBold, 0, FontSize, 
                    Align.Bottom_Left | Align.Middle_Right, 38, 0, Width - 38, Height, Text, ForeColor);
            }
        }
        
    }
}
