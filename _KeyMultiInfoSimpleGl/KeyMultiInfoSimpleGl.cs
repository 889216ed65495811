using System.Windows.Forms;
using _RenderingEngine;

namespace _KeyMultiInfoSimpleGl
{
    /// <summary>
    /// An icon key or toggle: the multi-item key with no title, whose item image shows its state
    /// (item 1 = active), plus a text line above and one below the centre.
    /// </summary>
    public class KeyMultiInfoSimpleGl : _KeyMultiInfoGl.KeyMultiInfoGl
    {
        public string ContentUpLineTxt;
        public string ContentDownLineTxt;
        // Kept for the caller, which reads it back to tell what the key stands for.
        public int SubItemIndex;

        public KeyMultiInfoSimpleGl()
        {
        }

        /// <summary>Item 1 is the active state; setting false returns to item 0.</summary>
        public bool KeyActive
        {
            get { return ItemIndex == 1; }
            set { ItemIndex = value ? 1 : 0; }
        }

        public string TextKey
        {
            get { return Text; }
            set { Text = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int half = Height / 2;
            RenderText("Arial", Bold.Regular, 0, 16f, Align.MiddleCenter, 0, 0, Width, half, ContentUpLineTxt, ForeColor);
            RenderText("Arial", Bold.Regular, 0, 16f, Align.MiddleCenter, 0, half, Width, Height - half, ContentDownLineTxt, ForeColor);
        }
    }
}
