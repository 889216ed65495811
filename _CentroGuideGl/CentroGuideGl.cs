using System;
using System.Windows.Forms;
using _OpenGLControl;
using _RenderingEngine;

namespace _CentroGuideGl
{
    /// <summary>
    /// The light bar in the centre of the key row: the distance to the guide line as the value and
    /// a bar from the centre towards one side, as long as the distance (1 m fills the half).
    /// </summary>
    public class CentroGuideGl : OpenGLControl
    {
        // 0: the bar grows on the side the machine is off the line; any other value mirrors it,
        // so it grows on the side to steer to.
        public int ModeBar;

        private bool active;
        private bool signalOk;
        private float distance;
        private bool signRight;

        public CentroGuideGl()
        {
            BackColor = SolidColor.Black1;
            ForeColor = SolidColor.White;
            FontSize = 36f;
            BkgndOverColor = new SolidColor(0x7F4040FF);
            Text = "-";
        }

        /// <summary>
        /// active: guidance on and the receiver talking; signalOk: it has a position; distance in
        /// metres (its sign is ignored: signRight gives the side).
        /// </summary>
        public void UpdateDrawInfo(bool active, bool signalOk, float distance, bool signRight)
        {
            this.active = active;
            this.signalOk = signalOk;
            this.distance = Math.Abs(distance);
            this.signRight = signRight;
            Text = active ? this.distance.ToString("0.00") : "-";
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int barTop = Height - 16;
            int half = Width / 2;
            RenderText(FontFamily, FontBold, 0, FontSize, Align.MiddleCenter, 0, 0, Width, barTop, Text,
                signalOk ? ForeColor : SolidColor.Orange1);
            // The centre mark, then the bar.
            e.Graphics.FillRectangle(System.Drawing.Brushes.White, half - 1, barTop, 2, 12);
            if (!active || !signalOk)
                return;
            int len = (int)(Math.Min(distance, 1f) * (half - 4));
            bool right = signRight ^ (ModeBar != 0);
            e.Graphics.FillRectangle(System.Drawing.Brushes.Orange, right ? half + 1 : half - 1 - len, barTop + 2, len, 8);
        }
    }
}
