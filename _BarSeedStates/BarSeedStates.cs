/*
 * A Windows Forms control that draws three side-by-side vertical percentage bars above a box
 * holding a centered number string, all into an off-screen bitmap. Each setter that changes
 * geometry stores its value, calls FSetPositionBars to recompute the rectangles in positions, then
 * calls DrawInfo to repaint the bitmap and invalidate; OnPaint only copies the bitmap to the
 * screen. The three percent setters and ThereIsComunication only store their value, so the caller
 * must follow them with UpdatePocitionBars (for percents) and then DrawInfo before the change
 * becomes visible. FSetPositionBars measures text with backGraphics, so the bitmap and its
 * Graphics must exist before any layout is computed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace _BarSeedStates
{
    public partial class BarSeedStates : UserControl
    {
        #region Excenciales&
        #region Private_Fiels&
        /// <summary>
        /// Holds every rectangle and text origin that DrawInfo paints. It is a mutable struct kept
        /// in the field positions, so assignments such as positions.NumberBackRectangle.Y = ...
        /// change the stored copy; if positions became a property these member assignments would no
        /// longer compile.
        /// </summary>
        public struct CPositionTexts
        {
            /// <summary>
            /// Outer number box, filled with numberBackBrush; NumberBackFontRectangle is the same
            /// box inset by numberPadding on every side.
            /// </summary>
            public Rectangle NumberBackRectangle;
            public Rectangle NumberBackFontRectangle;

            /// <summary>
            /// Top-left point where the number string is drawn, computed so the measured text is
            /// centered in NumberBackRectangle.
            /// </summary>
            public float NumberDatoX;
            public float NumberDatoY;

            /// <summary>
            /// Each bar has a full-height Back rectangle painted first and a value rectangle of the
            /// same width that grows upward from the bottom of it.
            /// </summary>
            public Rectangle BarraRectangleReceptorDeseado;
            public Rectangle BarraRectangleReceptorDeseadoBack;

            public Rectangle BarraRectangleEmisorResu;
            public Rectangle BarraRectangleEmisorResuBack;

            public Rectangle BarraRectangleReceptorResu;
            public Rectangle BarraRectangleReceptorResuBack;
        }

        /// <summary>
        /// Off-screen image that holds the whole rendered control; backGraphics draws into it and
        /// is also used to measure the number text.
        /// </summary>
        private Bitmap backBuffer;
        private Graphics backGraphics;
        /// <summary>
        /// Chooses which color DrawInfo clears the bitmap with; it shows only in the margins and
        /// gaps the bars and number box do not cover.
        /// </summary>
        private bool isCommunicating = false;

        private SolidBrush communicationBrush = new SolidBrush(Color.GreenYellow);

        private Color communicationColor = Color.GreenYellow;
        private Color noCommunicationColor = Color.Red;
        /// <summary>
        /// Bar fill levels in percent; 0 gives an empty bar and 100 fills the whole bar height.
        /// They are not clamped, so 120 gives a value rectangle taller than its back rectangle that
        /// starts above the top margin.
        /// </summary>
        private float receptorDesiredPercent = 0;
        private float emitterResultPercent = 0;
        private float receptorResultPercent = 0;
        /// <summary>
        /// Gap in pixels between the control edge and the bars and number box.
        /// </summary>
        private int generalMargin = 3;
        /// <summary>
        /// Vertical gap in pixels between the bottom of the bars and the top of the number box.
        /// </summary>
        private int interObjectMargin = 5;
        /// <summary>
        /// When false, DrawInfo skips the clear, so margin pixels keep whatever the previous frame
        /// left there.
        /// </summary>
        private Boolean clearBackground = true;
        private SolidBrush emitterResultBrush = new SolidBrush(Color.Cyan);
        private Color emitterResultColor = Color.Cyan;
        private SolidBrush receptorResultBrush = new SolidBrush(Color.Fuchsia);
        private Color receptorResultColor = Color.Fuchsia;
        private CPositionTexts positions = new CPositionTexts();
        /// <summary>
        /// Text shown in the number box; changing it moves the text origin because centering
        /// depends on its measured width.
        /// </summary>
        private string numberText = "00";
        /// <summary>
        /// Inset in pixels of the inner number rectangle and part of its height, e.g. height 40
        /// with padding 5 gives an inner height of 30.
        /// </summary>
        private int numberPadding = 5;
        private int numberHeight = 40;
        private Font numberFont = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        private SolidBrush numberFontBrush = new SolidBrush(Color.White);
        private Color numberFontColor = Color.White;
        private SolidBrush numberBackFontBrush = new SolidBrush(Color.Black);
        private Color numberBackFontColor = Color.Black;
        /// <summary>
        /// Outer number-box color, visible as a frame of width numberPadding around the inner
        /// rectangle.
        /// </summary>
        private SolidBrush numberBackBrush = new SolidBrush(Color.Green);
        private Color numberFailColor = Color.Red;
        /// <summary>
        /// Horizontal gap in pixels between neighbouring bars; two gaps are taken out of the width
        /// shared by the three bars.
        /// </summary>
        private int barsMarginInter = 2;
        private SolidBrush backBarBrush = new SolidBrush(Color.Black);
        private Color backBarColor = Color.Black;
        private SolidBrush receptorDesiredBrush = new SolidBrush(Color.GreenYellow);
        private Color receptorDesiredColor = Color.GreenYellow;

        #endregion

        #region Constructors&

        public BarSeedStates()
        {
            InitializeComponent();
            // The bitmap is sized from the control after InitializeComponent has applied its
            // designer resources, and backGraphics is created before FSetPositionBars because that
            // method measures text with it.
            backBuffer = new Bitmap(this.Width, this.Height);
            backGraphics = Graphics.FromImage(backBuffer);
            FSetPositionBars();
            DrawInfo();
        }


        #endregion
        #endregion

        #region Internal_Methods&


        #region EventHandling&
        /// <summary>
        /// Replaces the bitmap with one of the new size, then recomputes the layout and repaints,
        /// so bars and number box follow the control size.
        /// </summary>
        private void _E_OnResize(object sender, EventArgs e)
        {
            Bitmap oldBuffer = backBuffer;
            Graphics oldGraphics = backGraphics;
            // The new buffer and Graphics are assigned before the old ones are disposed, so the
            // fields never point at disposed objects while this runs.
            backBuffer = new Bitmap(this.Width, this.Height);
            backGraphics = Graphics.FromImage(backBuffer);
            if (oldGraphics != null) oldGraphics.Dispose();
            if (oldBuffer != null) oldBuffer.Dispose();
            FSetPositionBars();
            DrawInfo();
        }

        #endregion

        #region ProtectedOverrides&

        /// <summary>
        /// Left empty because OnPaint copies a bitmap covering the whole client area, so erasing
        /// first would only add a visible flash.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs pevent) { }

        /// <summary>
        /// Only copies the prepared bitmap; all drawing work happens in DrawInfo, which must have
        /// run for the screen to change.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(backBuffer, 0, 0);
            base.OnPaint(e);
        }

        #endregion

        #region Extrae-ELRINIAInternalMethodsOnly&
        #region ELRINIAInternalMethodsOnly&
        /// <summary>
        /// BarSeedStates::DrawInfo Is When It Called Update The Drawing .
        /// </summary>
        public void DrawInfo()
        {
            // Any drawing exception is swallowed, but Invalidate below still runs, so the control
            // shows whatever was drawn up to the failing call.
            try
            {
                if (clearBackground)
                {
                    // Communicating clears to communicationColor (default GreenYellow), otherwise
                    // noCommunicationColor (default Red).
                    if (isCommunicating)
                        backGraphics.Clear(communicationColor);
                    else
                        backGraphics.Clear(noCommunicationColor);
                }
                ////back
                backGraphics.FillRectangle(backBarBrush, positions.BarraRectangleReceptorDeseadoBack);

                // Each value rectangle is painted right after its back rectangle so it covers the
                // lower part of the back; reversing the order would hide the bar.
                backGraphics.FillRectangle(receptorDesiredBrush, positions.BarraRectangleReceptorDeseado);
                backGraphics.FillRectangle(backBarBrush, positions.BarraRectangleEmisorResuBack);
                backGraphics.FillRectangle(emitterResultBrush, positions.BarraRectangleEmisorResu);
                backGraphics.FillRectangle(backBarBrush, positions.BarraRectangleReceptorResuBack);
                backGraphics.FillRectangle(receptorResultBrush, positions.BarraRectangleReceptorResu);

                // The outer box is filled before the inner one and the text last, so the text
                // stays on top of both rectangles.
                backGraphics.FillRectangle(numberBackBrush, positions.NumberBackRectangle);
                backGraphics.FillRectangle(numberBackFontBrush, positions.NumberBackFontRectangle);
                backGraphics.DrawString(numberText, numberFont, numberFontBrush, positions.NumberDatoX, positions.NumberDatoY);
            }
            catch { }
            // Queues a repaint so OnPaint copies the updated bitmap to the screen.
            this.Invalidate();
        }
        #endregion
        #endregion
        #endregion

        #region External_&
        #region ELRINIA_Properties&
        /// <summary>
        /// Sets/Retrives If The Receptor Is Communicated Or No.
        /// Sets The Background Of The Control.
        /// </summary>
        public Boolean ThereIsComunication
        {
            set
            {
                // Does not redraw; call DrawInfo afterwards for the background color to change.
                isCommunicating = value;
            }
            get
            {
                return isCommunicating;
            }
        }

        
        /// <summary>
        /// Sets/Retrives The Background Of The Control When Is Communicated.
        /// </summary>
        public Color BackColorComunication
        {
            set
            {
                this.communicationColor = value;
                // Redraws at once, though the color only shows when ThereIsComunication is true
                // and EnableClearBackground is on.
                this.DrawInfo();
            }
            get
            {
                return communicationColor;
            }
        }

        /// <summary>
        /// Sets/Retrives The Background Of The Control When Isn't Communicated.
        /// </summary>
        public Color BackColorNoComunication
        {
            set
            {
                this.noCommunicationColor = value;
                this.DrawInfo();
            }
            get
            {
                return noCommunicationColor;
            }
        }
        
        /// <summary>
        ///Set/Retrives Delta Size between the edge and the Ubicated in the Objects.
        ///  BarSeedStates::FSetPositionBars.
        /// </summary>
        public int GeneralMargin
        {
            set
            {
                this.generalMargin = value;
                // The margin shifts every rectangle, so layout is recomputed before drawing.
                this.FSetPositionBars();
                this.DrawInfo();
            }
            get
            {
                return this.generalMargin;
            }
        }

        /// <summary>
        ///Set/Retrives Delta Size  to Divide The Graphich Bars And the Number-Back Rectangle.
        /// BarSeedStates::FSetPositionBars.
        /// </summary>
        public int GeneralMarginInterObjeto
        {
            set
            {
                this.interObjectMargin = value;
                this.FSetPositionBars();
                this.DrawInfo();
            }
            get
            {
                return interObjectMargin;
            }
        }

        /// <summary>
        /// Set/Retrives Whether The Background Should Be Cleaned When Each Redraw Or Not. 
        /// BarSeedStates::DrawInfo.
        /// Include/Exclude The Colors Given In The Properties:
        /// BarSeedStates::ThereIsComunication,BarSeedStates::BackColorComunication,BarSeedStates::BackColorNoComunication.
        /// </summary>
        public Boolean EnableClearBackground
        {
            set
            {
                // Redraws immediately, so turning the clear back on repaints the status color
                // right away.
                this.clearBackground = value;
                this.DrawInfo();
            }
            get
            {
                return clearBackground;
            }
        }

        #region Number&
        /// <summary>
        /// Sets the number string and redraw the number element in the control.
        /// Retrieves the number string
        /// </summary>
        public String UNumber
        {
            set
            {
                this.numberText = value;
                // Layout is recomputed because a new string has a different measured width and
                // therefore a different centered origin.
                this.FSetPositionBars();
                this.DrawInfo();
            }
            get
            {
                return this.numberText;
            }
        }

        /// <summary>
        /// Sets/Retrieves the number margin interior set in the ractangle containing the number
        /// It represents The Delta distance between the number rectangle to the placed number string.
        /// </summary>
        public int NumberMarginInterRect
        {
            set
            {
                // Changes both the inner rectangle inset and its size, hence the full layout pass.
                this.numberPadding = value;
                this.FSetPositionBars();
                this.DrawInfo();
            }
            get
            {
                return this.numberPadding;
            }
        }

        /// <summary>
        /// Sets/Retrieves the height of the number rectangle holding the number string.
        /// </summary>
        public int NumberHight
        {
            set
            {
                this.numberHeight = value;
                // Height changes both the number box position and the height left over for the
                // bars.
                FSetPositionBars();
                DrawInfo();
            }
            get
            {
                return numberHeight;
            }
        }

        /// <summary>
        /// Sets/Retrieves the font of the number(UNumber) Into the control.
        /// The number is the string( UNamber) placed into the number rectangle(BarSeedStates::NumberHight)
        /// </summary>
        public Font NumberFont
        {
            set
            {
                // The new font changes the measured text size, so the text origin is recomputed
                // before drawing.
                this.numberFont = value;
                FSetPositionBars();
                DrawInfo();
            }
            get
            {
                return numberFont;
            }
        }

        /// <summary>
        /// Sets/Retrieves the Color of the number(UNumber) Into the control.
        /// The number is the string( UNamber) placed into the number rectangle(BarSeedStates::NumberHight)
        /// </summary>
        public Color NumberFontColor
        {
            set
            {
                this.numberFontColor = value;
                // The brush is updated along with the stored color because DrawInfo paints with
                // the brush, not the Color field.
                numberFontBrush.Color = this.numberFontColor;
                DrawInfo();
            }
            get
            {
                return numberFontColor;
            }
        }

        /// <summary>
        /// Sets/Retrieves the Background of the number(UNumber) Into the control.
        /// The Background is the color used in the font rectangle behind the number rectangle into the control.
        /// The position of the colored rectangle(font rectangle) is set in the control
        /// when the control redraw himself using the a margin interior string( NumberMarginInterRect)
        /// </summary>
        public Color NumberBackFontColor
        {
            set
            {
                this.numberBackFontColor = value;
                numberBackFontBrush.Color = this.numberBackFontColor;
                DrawInfo();
            }
            get
            {
                return numberBackFontColor;
            }
        }

        /// <summary>
        /// Sets/Retrieves the color used to indicate failures in the comunications with the objetive device.
        /// </summary>
        public Color NumberFailColor
        {
            set
            {
                // Only stored and followed by a redraw; DrawInfo paints the number box with
                // numberBackBrush.
                this.numberFailColor = value;
                DrawInfo();
            }
            get
            {
                return numberFailColor;
            }
        }
        #endregion

        #region PositionCalc&
        /// <summary>
        /// Computes every rectangle from the control size and the margin fields. Example with Width
        /// 100, Height 200 and the defaults (margin 3, numberHeight 40, padding 5,
        /// interObjectMargin 5, barsMarginInter 2): number box is X 3, Y 157, 94 by 40; inner box X
        /// 8, Y 162, 84 by 30; bar area height 149; bar width 30; bars start at X 3, 35 and 67,
        /// ending at 97. Exceptions are swallowed, leaving the rectangles as they were when it
        /// stopped.
        /// </summary>
        private void FSetPositionBars()
        {
            try
            {
                ////_RectangleNumberCenter
                ////Ubication X:GeneralMargin Y=(Height-NumberHight-GeneralMargin) Width=Width-GeneralMargin*2 Height=NumberHight
                positions.NumberBackRectangle.Y = this.Height - this.numberHeight - generalMargin;
                positions.NumberBackRectangle.Height = numberHeight;
                positions.NumberBackRectangle.Width = this.Width - generalMargin * 2;
                positions.NumberBackRectangle.X = generalMargin;

                ////NumberBackFontRectangle
                positions.NumberBackFontRectangle.Y = positions.NumberBackRectangle.Y + numberPadding;
                // Padding is taken from both sides, so numberHeight must exceed twice
                // numberPadding for a positive inner height.
                positions.NumberBackFontRectangle.Height = numberHeight - numberPadding - numberPadding;
                positions.NumberBackFontRectangle.Width = positions.NumberBackRectangle.Width - numberPadding - numberPadding;
                positions.NumberBackFontRectangle.X = generalMargin + numberPadding;

                ////NumberDato
                float NDatoH;
                float NDatoW;

                // Needs a live backGraphics, which is why the constructor and resize handler
                // create it before calling this method.
                SizeF DatoMeasureString = this.backGraphics.MeasureString(numberText, numberFont);
                NDatoH = DatoMeasureString.Height;
                NDatoW = (this.backGraphics.MeasureString(numberText, numberFont)).Width;
                // Centers the text: with a 94-wide box and text 30 wide, X = 3 + (94 - 30) / 2 =
                // 35.
                positions.NumberDatoY = positions.NumberBackRectangle.Y + (positions.NumberBackRectangle.Height - NDatoH) / 2;
                positions.NumberDatoX = positions.NumberBackRectangle.X + (positions.NumberBackRectangle.Width - NDatoW) / 2;

                ////DatosRectangleGeneral
                float HRectGral;
                float HBar;
                float WBar;
                // Height shared by the bars: 200 - 3*2 - 40 - 5 = 149 in the example, leaving
                // interObjectMargin above the number box.
                HRectGral = this.Height - GeneralMargin * 2 - numberHeight - interObjectMargin;

                // Filled height; at 50 percent of 149 this is 74.5, and the remaining 74.5 above
                // it becomes the offset from the top of the back rectangle.
                HBar = HRectGral * (receptorDesiredPercent / 100);
                float WitoutBar = HRectGral - HBar;
                // The division is done in integers before the float assignment, so any remainder
                // is dropped: width 101 gives (101 - 6 - 4) / 3 = 30, leaving one extra pixel on
                // the right.
                WBar = (this.Width - GeneralMargin * 2 - barsMarginInter * 2) / 3;

                //Primer Barra Back
                positions.BarraRectangleReceptorDeseadoBack.Y = GeneralMargin;
                positions.BarraRectangleReceptorDeseadoBack.X = GeneralMargin;
                // Casting to int truncates, so the back rectangle may be up to one pixel shorter
                // than the float height.
                positions.BarraRectangleReceptorDeseadoBack.Height = (int)HRectGral;
                positions.BarraRectangleReceptorDeseadoBack.Width = (int)WBar;

                //Primer Barra
                positions.BarraRectangleReceptorDeseado.Y = GeneralMargin + (int)WitoutBar;
                // The value rectangle starts lower by the unfilled height, so its bottom lines up
                // with the back rectangle's bottom; at 50 percent in the example Y is 3 + 74 = 77
                // and height 74.
                positions.BarraRectangleReceptorDeseado.X = GeneralMargin;
                positions.BarraRectangleReceptorDeseado.Height = (int)HBar;
                positions.BarraRectangleReceptorDeseado.Width = (int)WBar;

                //Segunda Barra Back
                HBar = HRectGral * (emitterResultPercent / 100);
                WitoutBar = HRectGral - HBar;
                positions.BarraRectangleEmisorResuBack.Y = GeneralMargin;
                // Second bar sits one bar width plus one gap to the right: 3 + 30 + 2 = 35 in the
                // example.
                positions.BarraRectangleEmisorResuBack.X = GeneralMargin + (int)WBar + (int)barsMarginInter;
                positions.BarraRectangleEmisorResuBack.Height = (int)HRectGral;
                positions.BarraRectangleEmisorResuBack.Width = (int)WBar;

                //Segunda Barra
                positions.BarraRectangleEmisorResu.Y = GeneralMargin + (int)WitoutBar;
                positions.BarraRectangleEmisorResu.X = positions.BarraRectangleEmisorResuBack.X;
                positions.BarraRectangleEmisorResu.Height = (int)HBar;
                positions.BarraRectangleEmisorResu.Width = (int)WBar;

                //Tercera Barra Back
                HBar = HRectGral * (receptorResultPercent / 100);
                WitoutBar = HRectGral - HBar;
                positions.BarraRectangleReceptorResuBack.Y = GeneralMargin;
                // Third bar skips two bar widths and two gaps: 3 + 60 + 4 = 67 in the example.
                positions.BarraRectangleReceptorResuBack.X = GeneralMargin + (int)WBar * 2 + (int)barsMarginInter * 2;
                positions.BarraRectangleReceptorResuBack.Height = (int)HRectGral;
                positions.BarraRectangleReceptorResuBack.Width = (int)WBar;

                //Tercera Barra
                positions.BarraRectangleReceptorResu.Y = GeneralMargin + (int)WitoutBar;
                positions.BarraRectangleReceptorResu.X = positions.BarraRectangleReceptorResuBack.X;
                positions.BarraRectangleReceptorResu.Height = (int)HBar;
                positions.BarraRectangleReceptorResu.Width = (int)WBar;
            }
            catch { }
        }

        /// <summary>
        /// Updates the 3 bars graphics into the control.
        /// </summary>
        public void UpdatePocitionBars()
        {
            // Recomputes only the three bars and their backs, reusing the number box layout and
            // text origin already stored; call it after setting any percent property, then call
            // DrawInfo to paint the result.
            try
            { 
                ////DatosRectangleGeneral
                float HRectGral;
                float HBar;
                float WBar;
                // Same bar-area height as in FSetPositionBars, so both methods place the bars
                // identically for the same inputs.
                HRectGral = this.Height - GeneralMargin * 2 - numberHeight - interObjectMargin;

                HBar = HRectGral * (receptorDesiredPercent / 100);
                float WitoutBar = HRectGral - HBar;
                WBar = (this.Width - GeneralMargin * 2 - barsMarginInter * 2) / 3;

                //Primer Barra Back
                positions.BarraRectangleReceptorDeseadoBack.Y = GeneralMargin;
                positions.BarraRectangleReceptorDeseadoBack.X = GeneralMargin;
                positions.BarraRectangleReceptorDeseadoBack.Height = (int)HRectGral;
                positions.BarraRectangleReceptorDeseadoBack.Width = (int)WBar;

                //Primer Barra
                positions.BarraRectangleReceptorDeseado.Y = GeneralMargin + (int)WitoutBar;
                positions.BarraRectangleReceptorDeseado.X = GeneralMargin;
                positions.BarraRectangleReceptorDeseado.Height = (int)HBar;
                positions.BarraRectangleReceptorDeseado.Width = (int)WBar;

                //Segunda Barra Back
                HBar = HRectGral * (emitterResultPercent / 100);
                WitoutBar = HRectGral - HBar;
                positions.BarraRectangleEmisorResuBack.Y = GeneralMargin;
                positions.BarraRectangleEmisorResuBack.X = GeneralMargin + (int)WBar + (int)barsMarginInter;
                positions.BarraRectangleEmisorResuBack.Height = (int)HRectGral;
                positions.BarraRectangleEmisorResuBack.Width = (int)WBar;

                //Segunda Barra
                positions.BarraRectangleEmisorResu.Y = GeneralMargin + (int)WitoutBar;
                positions.BarraRectangleEmisorResu.X = positions.BarraRectangleEmisorResuBack.X;
                positions.BarraRectangleEmisorResu.Height = (int)HBar;
                positions.BarraRectangleEmisorResu.Width = (int)WBar;

                //Tercera Barra Back
                HBar = HRectGral * (receptorResultPercent / 100);
                WitoutBar = HRectGral - HBar;
                positions.BarraRectangleReceptorResuBack.Y = GeneralMargin;
                positions.BarraRectangleReceptorResuBack.X = GeneralMargin + (int)WBar * 2 + (int)barsMarginInter * 2;
                positions.BarraRectangleReceptorResuBack.Height = (int)HRectGral;
                positions.BarraRectangleReceptorResuBack.Width = (int)WBar;

                //Tercera Barra
                positions.BarraRectangleReceptorResu.Y = GeneralMargin + (int)WitoutBar;
                positions.BarraRectangleReceptorResu.X = positions.BarraRectangleReceptorResuBack.X;
                positions.BarraRectangleReceptorResu.Height = (int)HBar;
                positions.BarraRectangleReceptorResu.Width = (int)WBar;
            }
            catch { }
        }

        #endregion
        #endregion
        #endregion

        #region Internal&
        #region UIInternals&
        /// <summary>
        /// Sets/Retrieves the margin between the bars.
        /// </summary>
        public int UBarrasMarginInter
        {
            set
            {
                // The gap changes the shared bar width and every bar's X, so the full layout is
                // recomputed.
                this.barsMarginInter = value;
                this.FSetPositionBars();
                this.DrawInfo();
            }
            get
            {
                return barsMarginInter;
            }
        }

        /// <summary>
        /// Sets/Retrieves the color drawn behind the bars.
        /// </summary>
        public System.Drawing.Color UBackBarraColor
        {
            set
            {
                this.backBarColor = value;
                // DrawInfo fills all three back rectangles with this one brush.
                this.backBarBrush.Color = this.backBarColor;
                this.DrawInfo();
            }
            get
            {
                return backBarColor;
            }
        }

        /// <summary>
        /// Sets/Retrieves the percent shown by the first bar.
        /// </summary>
        public float UPorcentReceptorDeseado
        {
            set
            {
                // Only stored; UpdatePocitionBars and then DrawInfo must run for the bar height to
                // change on screen.
                this.receptorDesiredPercent = value;
            }
            get
            {
                return receptorDesiredPercent;
            }
        }

        /// <summary>
        /// Sets/Retrieves the color of the first bar.
        /// </summary>
        public Color UPorcentReceptorDeseadoColor
        {
            set
            {
                this.receptorDesiredColor = value;
                // Keeps the brush in step with the stored color because drawing uses the brush.
                this.receptorDesiredBrush.Color = this.receptorDesiredColor;
                this.DrawInfo();
            }
            get
            {
                return receptorDesiredColor;
            }
        }

        /// <summary>
        /// Sets/Retrieves the percent shown by the second bar.
        /// </summary>
        public float UPorcentEmisorResu
        {
            set
            {
                // Only stored; the second bar changes after UpdatePocitionBars and DrawInfo.
                this.emitterResultPercent = value;
            }
            get
            {
                return emitterResultPercent;
            }
        }

        /// <summary>
        /// Sets/Retrieves the color of the second bar.
        /// </summary>
        public System.Drawing.Color UPorcentEmisorResuColor
        {
            set
            {
                this.emitterResultColor = value;
                this.emitterResultBrush.Color = this.emitterResultColor;
                this.DrawInfo();
            }
            get
            {
                return emitterResultColor;
            }
        }

        /// <summary>
        /// Sets/Retrieves the percent shown by the third bar.
        /// </summary>
        public float UPorcentReceptorResu
        {
            set
            {
                // Only stored; the third bar changes after UpdatePocitionBars and DrawInfo.
                this.receptorResultPercent = value;
            }
            get
            {
                return receptorResultPercent;
            }
        }

        /// <summary>
        /// Sets/Retrieves the color of the third bar.
        /// </summary>
        public System.Drawing.Color UPorcentReceptorResuColor
        {
            set
            {
                this.receptorResultColor = value;
                // Drawing reads the brush, so it is updated with the stored color before the
                // redraw.
                this.receptorResultBrush.Color = this.receptorResultColor;
                this.DrawInfo();
            }
            get
            {
                return receptorResultColor;
            }
        }
        #endregion

        #endregion
    }
}
