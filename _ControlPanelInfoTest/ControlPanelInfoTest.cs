using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace _ControlPanelInfoTest
{
    /// <summary>
    /// A debug panel on the main window: a title and one row per item (name, value, unit). Rows
    /// are added once; UpdateDato refreshes a row's value by its index.
    /// </summary>
    public class ControlPanelInfoTest : UserControl
    {
        private const int RowHeight = 16;
        private const int FirstRowTop = 20;

        public Label TitleMain;
        private readonly List<Label> values = new List<Label>();

        public ControlPanelInfoTest()
        {
            ForeColor = Color.White;
            TitleMain = new Label();
            TitleMain.Location = new Point(2, 2);
            TitleMain.Size = new Size(217, RowHeight);
            TitleMain.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(TitleMain);
        }

        public void AddItem(string name, string unit)
        {
            int y = FirstRowTop + values.Count * RowHeight;
            Controls.Add(Row(name, 2, y, 110, ContentAlignment.MiddleLeft));
            Label value = Row(string.Empty, 112, y, 60, ContentAlignment.MiddleRight);
            Controls.Add(value);
            Controls.Add(Row(unit, 176, y, 43, ContentAlignment.MiddleLeft));
            values.Add(value);
            // The panel grows to show every row.
            if (Height < y + RowHeight + 2)
                Height = y + RowHeight + 2;
        }

        /// <summary>index is the row's place in the order of AddItem; an unknown index throws.</summary>
        public void UpdateDato(string value, int index)
        {
            values[index].Text = value;
        }

        private static Label Row(string text, int x, int y, int w, ContentAlignment align)
        {
            Label l = new Label();
            l.Text = text;
            l.Location = new Point(x, y);
            l.Size = new Size(w, RowHeight);
            l.TextAlign = align;
            return l;
        }
    }
}
