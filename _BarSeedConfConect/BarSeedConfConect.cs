/*
 * Draws a status panel into an off-screen bitmap and copies that bitmap to the screen when the
 * control paints. CalculateInternalDates turns the margin, number and font settings into
 * rectangles and a text position held in g_cpGPostions. DrawInfo then paints the background, the
 * enable image, the framed number and one of three connection images at those positions. Most
 * setters store their value and rerun DrawInfo, and the ones that change layout first rerun
 * CalculateInternalDates; a resize replaces the bitmap and repeats both steps. DrawInfo ends with
 * Invalidate, so OnPaint shows the new bitmap.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace _BarSeedConfConect
{
    public partial class BarSeedConfConect : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Off-screen bitmap sized to the control, which OnPaint copies at the origin; each resize
        /// replaces it.
        /// </summary>
        Bitmap g_bm_double_buffer;
        /// <summary>
        /// Draws into g_bm_double_buffer and also measures the number text, so it must belong to
        /// the current bitmap.
        /// </summary>
        Graphics g_gr_double_buffer;
        /// <summary>
        /// Layout results written by CalculateInternalDates and read by DrawInfo; being a struct
        /// field, its members are updated in place.
        /// </summary>
        CPositionTexts g_cpGPostions = new CPositionTexts();
        private int m_iGeneralMargin = 3;
        private int m_iGeneralMarginInterObjeto = 5;
        private bool m_bEnableClearBackground = true;        
        private Color m_cBackColorComunication = Color.GreenYellow;
        private Color m_cBackColorNoComunication = Color.Red;
        private string m_sNumber = "123";
        /// <summary>
        /// Gap between the outer and inner number rectangles; the outer fill shows through as a
        /// frame this wide on every side.
        /// </summary>
        private int m_iNumberMarginInterRect = 5;
        /// <summary>
        /// Top of the number band; the space above it, less margins, goes to the enable image.
        /// </summary>
        private int m_iNumberY = 35;
        private int m_iNumberHight = 40;
        private Font m_fNumberFont = new Font("Microsoft Sans Serif", 14, FontStyle.Bold);
        private SolidBrush m_brushNumberFont = new SolidBrush(Color.White);
        private Color m_cNumberFontColor = Color.White;
        private SolidBrush m_brushNumberBackFont = new SolidBrush(Color.Black);
        private Color m_cNumberBackFont = Color.Black;
        /// <summary>
        /// Fills the outer number rectangle, so its color becomes the frame around the number.
        /// </summary>
        private SolidBrush m_brushNumberFail = new SolidBrush(Color.Green);
        private Color m_cNumberFailcolor=Color.Red;

        public BarSeedConfConect()
        {
            InitializeComponent();
            
            // The buffer must exist before CalculateInternalDates, which measures text with it,
            // and before DrawInfo.
            g_bm_double_buffer = new Bitmap(this.Width,this.Height);
            g_gr_double_buffer = Graphics.FromImage(g_bm_double_buffer);
            // The lambda reads the fields when the control is disposed, so it releases whichever
            // buffer the last resize installed.
            this.Disposed += (s, ev) => { g_gr_double_buffer.Dispose(); g_bm_double_buffer.Dispose(); };
            CalculateInternalDates();
            DrawInfo();
        }

        /// <summary>
        /// The buffered bitmap covers the whole control, so skipping the erase keeps the background
        /// from showing between frames.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            //No hacer nada para que no parpadee
        }

        /// <summary>
        /// Only copies the bitmap last prepared by DrawInfo; nothing is drawn here directly.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(g_bm_double_buffer, 0, 0);
            base.OnPaint(e);
        }

        public int GeneralMargin
        {
            get { return m_iGeneralMargin; }
            set
            {
                m_iGeneralMargin = value;
                // Margins move every rectangle, so layout is recomputed before the redraw.
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public int GeneralMarginInterObjeto
        {
            get { return m_iGeneralMarginInterObjeto; }
            set
            {
                m_iGeneralMarginInterObjeto = value;
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public bool EnableClearBackground
        {
            get { return m_bEnableClearBackground; }
            set
            {
                m_bEnableClearBackground = value;
                // Only the drawing changes, so layout is not recomputed.
                DrawInfo();
            }
        }

        bool m_bThereIsComunication = false;
        /// <summary>
        /// Setting this does not redraw; the new background color appears at the next DrawInfo
        /// call, which callers can make since it is public.
        /// </summary>
        public bool ThereIsComunication { get { return m_bThereIsComunication; } set { m_bThereIsComunication = value; } }

        public Color BackColorComunication
        {
            get { return m_cBackColorComunication; }
            set
            {
                m_cBackColorComunication = value;
                DrawInfo();
            }
        }

        public Color BackColorNoComunication
        {
            get { return m_cBackColorNoComunication; }
            set
            {
                m_cBackColorNoComunication = value;
                DrawInfo();
            }
        }

        public string Number
        {
            get { return m_sNumber; }
            set
            {
                m_sNumber = value;
                // The text's measured size drives its centering, so a new number needs a new
                // layout.
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public int NumberMarginInterRect
        {
            get { return m_iNumberMarginInterRect; }
            set
            {
                m_iNumberMarginInterRect = value;
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public int NumberY
        {
            get { return m_iNumberY; }
            set
            {
                m_iNumberY = value;
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public int NumberHight
        {
            get { return m_iNumberHight; }
            set
            {
                m_iNumberHight = value;
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public Font NumberFont
        {
            get { return m_fNumberFont; }
            set
            {
                m_fNumberFont = value;
                // A new font changes the measured text size and therefore the text position.
                CalculateInternalDates();
                DrawInfo();
            }
        }

        public Color NumberFontColor
        {
            get { return m_cNumberFontColor; }
            set
            {
                m_cNumberFontColor = value;
                // The existing brush is recolored, since DrawInfo draws with the brush and not
                // with this color field.
                m_brushNumberFont.Color = m_cNumberFontColor;
                DrawInfo();
            }
        }
        public Color NumberBackFontColor
        {
            get { return m_cNumberBackFont; }
            set
            {
                m_cNumberBackFont = value;
                m_brushNumberBackFont.Color = m_cNumberBackFont;
                DrawInfo();
            }
        }
        public Color NumberFailColor
        {
            get { return m_cNumberFailcolor; }
            set
            {
                m_cNumberFailcolor = value;
                m_brushNumberFail.Color = m_cNumberFailcolor;
                DrawInfo();
            }
        }
        bool m_bConexionBad = false;
        /// <summary>
        /// Like ThereIsComunication, these three flags take effect only at the next DrawInfo call.
        /// </summary>
        public bool ConexionBad { get { return m_bConexionBad; } set { m_bConexionBad = value; } }

        bool m_bConexionState = false;
        public bool ConexionState { get { return m_bConexionState; } set { m_bConexionState = value; } }

        Image m_imageConexionSi;
        public Image ConexionSiImage { get { return m_imageConexionSi; } set { m_imageConexionSi = value; DrawInfo(); } }

        Image m_imageConexionNo;
        public Image ConexionNoImage { get { return m_imageConexionNo; } set { m_imageConexionNo = value; DrawInfo(); } }

        Image m_imageConexionBad;
        public Image ConexionBadImage { get { return m_imageConexionBad; } set { m_imageConexionBad = value; DrawInfo(); } }

        bool m_bEnableState = false;
        public bool EnableState { get { return m_bEnableState; } set { m_bEnableState = value; } }

        Image m_imageEnable;
        public Image EnableImage { get { return m_imageEnable; } set { m_imageEnable = value; } }

        /// <summary>
        /// Stacks three bands down the control: the enable image at the top, the number band at
        /// NumberY, and the connection image below it. Example with width 100, height 150, margin
        /// 3, inter-object gap 5, NumberY 35, NumberHight 40 and inner gap 5: the number band is
        /// (3,35,94,40), the inner rectangle (8,40,84,30), the enable rectangle (3,3,94,27), and
        /// the connection rectangle starts at y 80 with height 150-(16+40+27)=67, ending at 147 to
        /// leave the bottom margin.
        /// </summary>
        private void CalculateInternalDates()
        {
            // Any exception is discarded, and the positions set before it are kept.
            try
            {
                g_cpGPostions.NumberBackRectangle.Y = m_iNumberY;
                g_cpGPostions.NumberBackRectangle.Height = m_iNumberHight;
                g_cpGPostions.NumberBackRectangle.Width = this.Width - m_iGeneralMargin * 2;
                g_cpGPostions.NumberBackRectangle.X = m_iGeneralMargin;

                g_cpGPostions.NumberBackFontRectangle.Y = m_iNumberY + m_iNumberMarginInterRect;
                g_cpGPostions.NumberBackFontRectangle.Height = m_iNumberHight - m_iNumberMarginInterRect - m_iNumberMarginInterRect;
                g_cpGPostions.NumberBackFontRectangle.Width = g_cpGPostions.NumberBackRectangle.Width - m_iNumberMarginInterRect - m_iNumberMarginInterRect;
                g_cpGPostions.NumberBackFontRectangle.X = m_iGeneralMargin + m_iNumberMarginInterRect;

                float iText = 0f, iTextWidth = 0f;
                SizeF siText = g_gr_double_buffer.MeasureString(m_sNumber, m_fNumberFont);
                iText = siText.Height; iTextWidth = g_gr_double_buffer.MeasureString(m_sNumber, m_fNumberFont).Width;
                // Centers the text in the outer rectangle; a text height of 22 in a band at y 35
                // with height 40 gives 35+(40-22)/2=44.
                g_cpGPostions.NumberDatoY = g_cpGPostions.NumberBackRectangle.Y + (g_cpGPostions.NumberBackRectangle.Height - iText) / 2;
                g_cpGPostions.NumberDatoX = g_cpGPostions.NumberBackRectangle.X + (g_cpGPostions.NumberBackRectangle.Width - iTextWidth) / 2;

                g_cpGPostions.EnableRectangle.Y = m_iGeneralMargin;
                g_cpGPostions.EnableRectangle.X = m_iGeneralMargin;
                g_cpGPostions.EnableRectangle.Width = g_cpGPostions.NumberBackRectangle.Width;
                // Fills the space from the top margin down to the inter-object gap above the
                // number band.
                g_cpGPostions.EnableRectangle.Height = g_cpGPostions.NumberBackRectangle.Y - m_iGeneralMarginInterObjeto - m_iGeneralMargin;

                g_cpGPostions.ConexionRectangle.Y = g_cpGPostions.NumberBackRectangle.Y + g_cpGPostions.NumberBackRectangle.Height + m_iGeneralMarginInterObjeto;
                g_cpGPostions.ConexionRectangle.X = m_iGeneralMargin;
                g_cpGPostions.ConexionRectangle.Width = g_cpGPostions.NumberBackRectangle.Width;
                // Takes whatever height remains after two margins, two gaps, the number band and
                // the enable band.
                g_cpGPostions.ConexionRectangle.Height = this.Height - (2 * (m_iGeneralMargin + m_iGeneralMarginInterObjeto) + g_cpGPostions.NumberBackRectangle.Height + g_cpGPostions.EnableRectangle.Height);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Draws in layers: background, enable image, outer then inner number rectangle, the number
        /// text, then one connection image. If a needed image is null, reading its Width throws,
        /// and the catch skips the remaining layers. Invalidate still runs, so the partly drawn
        /// frame is shown.
        /// </summary>
        public void DrawInfo()
        {
            try
            {
                // With clearing off, the new layers are drawn over whatever earlier frames left.
                if (m_bEnableClearBackground)
                {
                    if (m_bThereIsComunication)
                    {
                        g_gr_double_buffer.Clear(m_cBackColorComunication);
                    }
                    else
                    {
                        g_gr_double_buffer.Clear(m_cBackColorNoComunication);
                    }
                }

                g_gr_double_buffer.DrawImage(m_imageEnable, g_cpGPostions.EnableRectangle, new Rectangle(0, 0, m_imageEnable.Width, m_imageEnable.Height), GraphicsUnit.Pixel);

                // The outer fill comes first, so the inner rectangle covers all of it except a
                // border NumberMarginInterRect pixels wide.
                g_gr_double_buffer.FillRectangle(m_brushNumberFail, g_cpGPostions.NumberBackRectangle);
                g_gr_double_buffer.FillRectangle(m_brushNumberBackFont, g_cpGPostions.NumberBackFontRectangle);
                g_gr_double_buffer.DrawString(m_sNumber, m_fNumberFont, m_brushNumberFont, g_cpGPostions.NumberDatoX, g_cpGPostions.NumberDatoY);

                // ConexionBad takes priority over ConexionState, and only one of the three images
                // is drawn.
                if (m_bConexionBad)
                {
                    g_gr_double_buffer.DrawImage(m_imageConexionBad, g_cpGPostions.ConexionRectangle,
                        new Rectangle(0, 0, m_imageConexionBad.Width, m_imageConexionBad.Height), GraphicsUnit.Pixel);
                }
                else if (m_bConexionState)
                {
                    g_gr_double_buffer.DrawImage(m_imageConexionSi, g_cpGPostions.ConexionRectangle,
                        new Rectangle(0, 0, m_imageConexionSi.Width, m_imageConexionSi.Height), GraphicsUnit.Pixel);
                }
                else
                {
                    g_gr_double_buffer.DrawImage(m_imageConexionNo, g_cpGPostions.ConexionRectangle,
                        new Rectangle(0, 0, m_imageConexionNo.Width, m_imageConexionNo.Height), GraphicsUnit.Pixel);
                }
            }
            catch
            {
            }
            //Invalidamos el grafico para que son double buffer
            Invalidate();
        }

        /// <summary>
        /// The new bitmap and Graphics are installed before the old ones are disposed, so the
        /// fields never point at disposed objects. Layout is then recomputed because the widths and
        /// the connection height come from the control size.
        /// </summary>
        private void BarSeedConfConect_Resize(object sender, EventArgs e)
        {
            Bitmap bmOld = g_bm_double_buffer;
            Graphics grOld = g_gr_double_buffer;
            g_bm_double_buffer = new Bitmap(this.Width, this.Height);
            g_gr_double_buffer = Graphics.FromImage(g_bm_double_buffer);
            grOld.Dispose();
            bmOld.Dispose();
            CalculateInternalDates();
            DrawInfo();
        }
    }
}
