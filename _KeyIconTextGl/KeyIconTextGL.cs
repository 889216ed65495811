/*
 * Draws an optional icon and a text label as one horizontally centred pair on an OpenGL-backed
 * control, measuring both first so the painting step can compute where the pair starts.
 */
using System.Drawing;
using System.Windows.Forms;
using _OpenGLControl;

namespace _KeyIconTextGl
{
    public class KeyIconTextGL : OpenGLControl
    {  
        public string IconImgName;
        /// <summary>
        /// Gap in pixels between icon and text, counted in the centred width even when no icon is
        /// drawn.
        /// </summary>
        public int MarginIconText = 15;

        public KeyIconTextGL()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            this.SuspendLayout();
            // KeyIconTextGL
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = _RenderingEngine.SolidColor.Transparent;
            this.BkgndOverColor = new _RenderingEngine.SolidColor(0x7F4149FF);
            this.BkgndImgName = null;
            this.IconImgName = null;
            this.FontFamily = "Arial Black";
            this.FontBold = 0;
            this.FontSize = 24.0f;
            this.Text = "設定";
            this.Name = "KeyIconTextGL";
            this.Size = new System.Drawing.Size(400, 84);
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Size sIcon = GetImageSize(IconImgName);
            Size sText = GetTextSize(FontFamily, FontBold, itali:0, FontSize, Text);
            int w = sIcon.Width + MarginIconText + sText.Width;
            // For example, Width 400, icon 48, margin 15 and text 200 give w 263 and x 68.
            int x = (Width - w) / 2;

            if (IconImgName != null && IconImgName != string.Empty)
            {
                // The icon is drawn centred half its width right of x, so it starts at the computed
                // pair start.
                RenderImage(IconImgName,
                    x + sIcon.Width / 2, Height / 2,
                    _RenderingEngine.Align.HCenter | _RenderingEngine.Align.VCenter);

            }

            if (Text != null && Text != string.Empty)
            {
                // The text box starts after the icon and margin and spans the full control height,
                // so the text is centred vertically.
                RenderText(FontFamily, FontBold, itali:0, FontSize,
                    _RenderingEngine.Align.HCenter | _RenderingEngine.Align.VCenter,
                    x + sIcon.Width + MarginIconText, 0,
                    sText.Width, this.Height,
                    Text, ForeColor);

            }
        }
    }
}
