/*
 * Draws a two-part panel into an off-screen bitmap, with a filled title box on the left holding
 * one or two centered title lines, and on the right a value string followed by a unit label. Each
 * property setter stores its value and redraws through DrawContent, and those that change text
 * size or placement first recompute layout with CalculatePositions. DrawContent invalidates the
 * control so that OnPaint copies the bitmap to the screen. Title and unit texts can be loaded from
 * a tab-separated language file, chosen by row number and by the Idioma column. Resizing replaces
 * the bitmap and its Graphics, then repeats layout and drawing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace _TeclaConfMinText
{
    public partial class TeclaConfTextMin : UserControl
    {
        /// <summary>
        /// Assigned anew on each ReadLanguageText call; the using block there disposes it once the
        /// row has been read.
        /// </summary>
        private StreamReader reader;
        private string languageFilePath;
        /// <summary>
        /// Off-screen buffer; CalculatePositions measures text through canvasGraphics, so the
        /// bitmap and its Graphics must exist before any layout call, which the constructor and
        /// Resize handler ensure.
        /// </summary>
        private Bitmap canvas;
        private Graphics canvasGraphics;
        /// <summary>
        /// Holds the coordinates from the last CalculatePositions run; DrawContent only reads them,
        /// so they stay stale until layout is recomputed.
        /// </summary>
        private CPositionTexts positions = new CPositionTexts();
        private Color backColor = Color.SteelBlue;
        private Rectangle titleRect = default(Rectangle);
        private int titleRectMargin = 2;
        private SolidBrush titleBackBrush = new SolidBrush(Color.Gainsboro);
        private Color titleBackColor = Color.Gainsboro;
        /// <summary>
        /// Share of the control width, in percent, given to the title area; the rest goes to the
        /// value and unit, so 50 splits the width evenly.
        /// </summary>
        private float titlePercent = 50f;
        private int titleGap = -5;
        /// <summary>
        /// -1 means no language is selected; any other value picks column Idioma + 1 of the
        /// language file.
        /// </summary>
        private int language = -1;
        private string title0Text = "";
        /// <summary>
        /// Row of the language file holding this title's text; -1 keeps whatever text was set
        /// directly.
        /// </summary>
        private int title0Num = 1;
        private SolidBrush title0Brush = new SolidBrush(Color.Black);
        private Font title0Font = new Font("", 14f, FontStyle.Bold);
        private Color title0Color = Color.Black;
        private bool title1Enabled = true;
        private string title1Text = "";
        private int title1Num = 1;
        private SolidBrush title1Brush = new SolidBrush(Color.Black);
        private Font title1Font = new Font("", 14f, FontStyle.Bold);
        private Color title1Color = Color.Black;
        private string dato = "";
        private SolidBrush datoBrush = new SolidBrush(Color.Black);
        private Font datoFont = new Font("", 24f, FontStyle.Bold);
        private Color datoColor = Color.Black;
        private int unitMarginToDato = 2;
        private string unitText = "";
        /// <summary>
        /// Fixed Y in pixels for the unit text; unlike the other texts it is not centered
        /// vertically.
        /// </summary>
        private int unitY = 15;
        private int unitNum = 1;
        private Font unitFont = new Font("", 12f, FontStyle.Bold);
        private SolidBrush unitBrush = new SolidBrush(Color.Black);
        private Color unitColor = Color.Black;

        /// <summary>
        /// Builds the bitmap at the designer's initial size, then lays out and draws once so the
        /// first paint already has content.
        /// </summary>
        public TeclaConfTextMin()
        {
            InitializeComponent();
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The language file the program's texts come from (the file name was missing here).
            languageFilePath = _GetStringIdioma.GetStringIdioma.PathFile;
            canvas = new Bitmap(Width, Height);
            canvasGraphics = Graphics.FromImage(canvas);
            CalculatePositions();
            DrawContent();
        }

        /// <summary>
        /// Hides Control.BackColor with new; this value is only the color DrawContent clears the
        /// canvas with, while the base property keeps the designer's color.
        /// </summary>
        public new Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                DrawContent();
            }
        }

        /// <summary>
        /// Inset on all four sides of the title box; with Height 40 and margin 2 the box is 36 high
        /// and starts at Y 2.
        /// </summary>
        public int UTitleRectMargen
        {
            get { return titleRectMargin; }
            set
            {
                titleRectMargin = value;
                CalculatePositions();
                DrawContent();
            }
        }

        /// <summary>
        /// Color setters replace only the brush and redraw, because layout does not depend on
        /// color.
        /// </summary>
        public Color UTitleBackColor
        {
            get { return titleBackColor; }
            set
            {
                titleBackColor = value;
                titleBackBrush = new SolidBrush(titleBackColor);
                DrawContent();
            }
        }

        public float UPorcentTitle
        {
            get { return titlePercent; }
            set
            {
                titlePercent = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public int UTitleMargenEntre
        {
            get { return titleGap; }
            set
            {
                titleGap = value;
                CalculatePositions();
                DrawContent();
            }
        }

        /// <summary>
        /// When set to anything but -1, reloads from the file each text whose row number is not -1;
        /// changing a row number later does not reload, only setting Idioma again does.
        /// </summary>
        public int Idioma
        {
            get { return language; }
            set
            {
                language = value;
                if (language != -1)
                {
                    if (title0Num != -1)
                    {
                        title0Text = ReadLanguageText(title0Num);
                    }
                    if (title1Num != -1)
                    {
                        title1Text = ReadLanguageText(title1Num);
                    }
                    if (unitNum != -1)
                    {
                        unitText = ReadLanguageText(unitNum);
                    }
                }
                CalculatePositions();
                DrawContent();
            }
        }

        public string UTitle0Text
        {
            get { return title0Text; }
            set
            {
                title0Text = value;
                CalculatePositions();
                DrawContent();
            }
        }

        /// <summary>
        /// Changing the row alone leaves title0Text as it is; the new row is read the next time
        /// Idioma is set.
        /// </summary>
        public int UTitle0Num
        {
            get { return title0Num; }
            set
            {
                title0Num = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Font UTitle0Font
        {
            get { return title0Font; }
            set
            {
                title0Font = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Color UTitle0Color
        {
            get { return title0Color; }
            set
            {
                title0Color = value;
                title0Brush = new SolidBrush(title0Color);
                DrawContent();
            }
        }

        /// <summary>
        /// When false, title 0 is centered vertically on its own and title 1 is neither positioned
        /// nor drawn.
        /// </summary>
        public bool UTitle1Enabled
        {
            get { return title1Enabled; }
            set
            {
                title1Enabled = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public string UTitle1Text
        {
            get { return title1Text; }
            set
            {
                title1Text = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public int UTitle1Num
        {
            get { return title1Num; }
            set
            {
                title1Num = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Font UTitle1Font
        {
            get { return title1Font; }
            set
            {
                title1Font = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Color UTitle1Color
        {
            get { return title1Color; }
            set
            {
                title1Color = value;
                title1Brush = new SolidBrush(title1Color);
                DrawContent();
            }
        }

        public string UDato
        {
            get { return dato; }
            set
            {
                dato = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Font UDatoFont
        {
            get { return datoFont; }
            set
            {
                datoFont = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Color UDatoColor
        {
            get { return datoColor; }
            set
            {
                datoColor = value;
                datoBrush = new SolidBrush(datoColor);
                DrawContent();
            }
        }

        /// <summary>
        /// Gap in pixels between the right edge of the value and the left edge of the unit.
        /// </summary>
        public int UUnitMargenToDato
        {
            get { return unitMarginToDato; }
            set
            {
                unitMarginToDato = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public string UUnitText
        {
            get { return unitText; }
            set
            {
                unitText = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public int UUnitY
        {
            get { return unitY; }
            set
            {
                unitY = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public int UUnitNum
        {
            get { return unitNum; }
            set
            {
                unitNum = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Font UUnitFont
        {
            get { return unitFont; }
            set
            {
                unitFont = value;
                CalculatePositions();
                DrawContent();
            }
        }

        public Color UUnitColor
        {
            get { return unitColor; }
            set
            {
                unitColor = value;
                unitBrush = new SolidBrush(unitColor);
                DrawContent();
            }
        }

        /// <summary>
        /// Mouse press and release change no state; they only redraw the canvas.
        /// </summary>
        private void TeclaConfTextMin_MouseDown(object sender, MouseEventArgs e)
        {
            DrawContent();
        }

        private void TeclaConfTextMin_MouseUp(object sender, MouseEventArgs e)
        {
            DrawContent();
        }

        public bool EditNumber(string Title, string Value)
        {
            _CargarNumMin.CargarNumMin dialog = new _CargarNumMin.CargarNumMin(Title, Value);
            dialog.ShowDialog();
            if (dialog.Resu)
            {
                try
                {
                    // Parsing only validates; the typed string, not the parsed number, becomes
                    // UDato, so its formatting is kept.
                    Convert.ToDouble(dialog.ResuValue);
                    UDato = dialog.ResuValue;
                }
                catch
                {
                    dialog.Resu = false;
                }
            }
            bool result = dialog.Resu;
            dialog.Close();
            return result;
        }

        /// <summary>
        /// Reads the file from the start on each call, counting rows from 0, and returns column
        /// Idioma + 1 of row lineNumber after splitting on tabs. With Idioma 1 and lineNumber 3 it
        /// returns the third column of the fourth line. A missing column, a too-short file or any
        /// read error yields an empty string.
        /// </summary>
        private string ReadLanguageText(int lineNumber)
        {
            string text = string.Empty;
            int line = 0;
            try
            {
                using (reader = new StreamReader(languageFilePath))
                {
                    string row;
                    while ((row = reader.ReadLine()) != null)
                    {
                        string[] columns = row.Split(new char[] { '\t' });
                        if (line == lineNumber)
                        {
                            try
                            {
                                // Column 0 is skipped, so language 0 reads column 1.
                                text = columns[Idioma + 1];
                            }
                            catch
                            {
                                text = "";
                            }
                            break;
                        }
                        line++;
                    }
                }
                // If the file has fewer rows than lineNumber, the loop ends without a match and
                // the empty text is returned.
                return text;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Left empty so the base class does not fill the surface before the bitmap is copied over
        /// it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(canvas, 0, 0);
            base.OnPaint(e);
        }

        /// <summary>
        /// Worked example with Width 200, Height 40, titlePercent 50 and margin 2: the title area
        /// is 100 wide and the box is 96×36 at (2,2). A title 60 wide gets X 20. With title heights
        /// 20 and 18 and gap -5, top = (40-20-18+5)/2 = 3.5, so Title0Y is 3.5 and Title1Y is 18.5.
        /// A value 40 wide, a unit 20 wide and unit margin 2 give offset (100-40-20-2)/2 = 19, so
        /// DatoX is 119 and UnitX is 161. Any exception leaves the previous positions in place.
        /// </summary>
        private void CalculatePositions()
        {
            try
            {
                // Kept as a float so centering uses the fractional width, while the box width is
                // truncated to an int.
                float titleAreaWidth = Width * titlePercent / 100f;
                titleRect.Height = Height - 2 * titleRectMargin;
                titleRect.Width = (int)titleAreaWidth - 2 * titleRectMargin;
                titleRect.Y = titleRectMargin;
                titleRect.X = titleRectMargin;
                positions.Title0Height = canvasGraphics.MeasureString(title0Text, title0Font).Height;
                positions.Title1Height = canvasGraphics.MeasureString(title1Text, title1Font).Height;
                positions.Title0Width = canvasGraphics.MeasureString(title0Text, title0Font).Width;
                // Titles are centered over the whole title area, not over the inset box.
                positions.Title0X = (titleAreaWidth - positions.Title0Width) / 2f;
                positions.Title1Width = canvasGraphics.MeasureString(title1Text, title1Font).Width;
                positions.Title1X = (titleAreaWidth - positions.Title1Width) / 2f;
                if (title1Enabled)
                {
                    // The gap counts toward the total height, so the pair of lines is centered as
                    // one block.
                    float top = (Height - positions.Title0Height - positions.Title1Height - titleGap) / 2f;
                    positions.Title0Y = top;
                    positions.Title1Y = top + positions.Title0Height + titleGap;
                }
                else
                {
                    positions.Title0Y = (Height - positions.Title0Height) / 2f;
                }
                positions.DatoHeight = canvasGraphics.MeasureString(dato, datoFont).Height;
                positions.DatoWidth = canvasGraphics.MeasureString(dato, datoFont).Width;
                positions.UnitHeight = canvasGraphics.MeasureString(unitText, unitFont).Height;
                positions.UnitWidth = canvasGraphics.MeasureString(unitText, unitFont).Width;
                // The value area is whatever width the title area leaves on the right.
                float valueAreaWidth = Width * (1f - titlePercent / 100f);
                float offset = (valueAreaWidth - positions.DatoWidth - positions.UnitWidth - unitMarginToDato) / 2f;
                positions.DatoX = Width * titlePercent / 100f + offset;
                positions.UnitX = positions.DatoX + positions.DatoWidth + unitMarginToDato;
                // The value is centered vertically over the full height; the unit keeps its fixed
                // UUnitY instead.
                positions.DatoY = (Height - positions.DatoHeight) / 2f;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Redraws the whole canvas from the current fields and positions, then calls Invalidate to
        /// request a paint; an exception stops drawing partway and is swallowed, leaving the canvas
        /// partly drawn.
        /// </summary>
        private void DrawContent()
        {
            try
            {
                // BackColor here is the hiding property, so the canvas is cleared with the
                // backColor field.
                canvasGraphics.Clear(BackColor);
                canvasGraphics.FillRectangle(titleBackBrush, titleRect);
                canvasGraphics.DrawString(title0Text, title0Font, title0Brush, positions.Title0X, positions.Title0Y);
                if (title1Enabled)
                {
                    canvasGraphics.DrawString(title1Text, title1Font, title1Brush, positions.Title1X, positions.Title1Y);
                }
                canvasGraphics.DrawString(dato, datoFont, datoBrush, positions.DatoX, positions.DatoY);
                canvasGraphics.DrawString(unitText, unitFont, unitBrush, positions.UnitX, (float)UUnitY);
                Invalidate();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a canvas matching the new size, then redoes layout, because all positions derive
        /// from Width and Height.
        /// </summary>
        private void TeclaConfTextMin_Resize(object sender, EventArgs e)
        {
            // The old references are kept so they can be disposed once the replacements exist, the
            // Graphics before the Bitmap it draws on.
            Bitmap oldCanvas = canvas;
            Graphics oldGraphics = canvasGraphics;
            canvas = new Bitmap(Width, Height);
            canvasGraphics = Graphics.FromImage(canvas);
            if (oldGraphics != null) oldGraphics.Dispose();
            if (oldCanvas != null) oldCanvas.Dispose();
            CalculatePositions();
            DrawContent();
        }

        /// <summary>
        /// Plain holder for layout results in pixels; each X and Y is the top-left corner passed to
        /// DrawString, and the sizes come from MeasureString.
        /// </summary>
        public class CPositionTexts
        {
            public float Title0X;
            public float Title0Y;
            public float Title0Height;
            public float Title0Width;
            public float Title1X;
            public float Title1Y;
            public float Title1Height;
            public float Title1Width;
            public float DatoX;
            public float DatoY;
            public float DatoHeight;
            public float DatoWidth;
            public float UnitX;
            public float UnitY;
            public float UnitHeight;
            public float UnitWidth;
        }
    }
}
