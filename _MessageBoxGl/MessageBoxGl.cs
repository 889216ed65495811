using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using _OpenGLControl;
using _RenderingEngine;

namespace _MessageBoxGl
{
    /// <summary>
    /// The message box drawn over the main screen: a title band, the message and, for a question,
    /// a row of up to four keys. It stays hidden until MessageShow.
    /// </summary>
    public class MessageBoxGl : OpenGLControl
    {
        private const int TitleHeight = 36;
        private const int KeyHeight = 44;
        private const int Margin = 8;

        private string title;
        private string message;
        private string[] keys = new string[0];
        private int answer = -1;
        private Point pressAt;

        public MessageBoxGl()
        {
            BackColor = new SolidColor(0xE0222222);
            ForeColor = SolidColor.White;
            FontSize = 18f;
            // The caller centres the box on the screen from this size.
            Size = new Size(400, 200);
            Visible = false;
        }

        /// <summary>
        /// A notice: shows the title and message until the box is clicked, and returns at once.
        /// The first two arguments are hidden strings at every caller, whose role the calls don't
        /// show, so they are not drawn.
        /// </summary>
        public void MessageShow(string first, string second, string title, string message)
        {
            Open(title, message, new string[0]);
        }

        /// <summary>
        /// A question, modal: shows the title, the message and one key per non-empty caption, and
        /// returns only when a key is clicked, with that key's number (0 to 3). The box is hidden
        /// again by then. The UI thread keeps handling its messages while it waits, so the screen
        /// still repaints and the click can arrive.
        /// </summary>
        public int MessageShow(string title, string message, string key0, string key1, string key2, string key3)
        {
            Open(title, message, new string[] { key0, key1, key2, key3 });
            while (Visible)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return answer;
        }

        private void Open(string title, string message, string[] keys)
        {
            this.title = title;
            this.message = message;
            this.keys = keys;
            answer = -1;
            // On top of the other keys, so it is drawn last and hit first.
            BringToFront();
            Visible = true;
        }

        private Rectangle KeyBounds(int i)
        {
            int w = (Width - (keys.Length + 1) * Margin) / keys.Length;
            return new Rectangle(Margin + i * (w + Margin), Height - Margin - KeyHeight, w, KeyHeight);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            pressAt = e.Location;
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            if (keys.Length == 0)
            {
                Visible = false;
                return;
            }
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] != null && keys[i] != string.Empty && KeyBounds(i).Contains(pressAt))
                {
                    answer = i;
                    Visible = false;
                    return;
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            RenderText(FontFamily, 2, 0, 20f, Align.MiddleCenter, 0, 0, Width, TitleHeight, title, SolidColor.Orange1);
            int bodyH = Height - TitleHeight - (keys.Length > 0 ? KeyHeight + Margin : 0);
            RenderText(FontFamily, FontBold, 0, FontSize, Align.MiddleCenter, Margin, TitleHeight, Width - 2 * Margin, bodyH, message, ForeColor);
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i] == null || keys[i] == string.Empty)
                    continue;
                Rectangle r = KeyBounds(i);
                using (SolidBrush b = new SolidBrush(Color.FromArgb(unchecked((int)0xFF444444))))
                    e.Graphics.FillRectangle(b, r);
                RenderText(FontFamily, FontBold, 0, FontSize, Align.MiddleCenter, r.X, r.Y, r.Width, r.Height, keys[i], ForeColor);
            }
        }
    }
}
