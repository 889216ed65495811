/*
 * Defines an OpenGL-rendered tile control that shows one of several items, each with a title
 * strip, a large content text with an optional image, and a unit label, plus one shared info line
 * in the bottom-left corner. The constructor fills four items and sets the static style fields
 * that all items share. OnPaint reads the item at ItemIndex through the Get* helpers and draws the
 * title, gap, content, unit and left info in that order. UpdateinfoExtra switches between items 0
 * and 1 and recolours the title from a measured value. The TimerCurrent and TimerSetMs setters
 * check whether a press has been held long enough to raise Event3Sec.
 */
namespace _CentroSeedGl
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using _OpenGLControl;
    using _RenderingEngine;

    public class CentroSeedGl: OpenGLControl
    {
        /// <summary>
        /// Item slots; the constructor allocates four, and every accessor indexes this array with
        /// ItemIndex, so ItemIndex must stay within 0..3.
        /// </summary>
        public CItem[] Items;

        /// <summary>
        /// Number of items that RotateItem cycles through; the constructor sets it to 1, so
        /// rotation stays on item 0 until this is raised.
        /// </summary>
        public int ItemCount = -1;

        public int ItemIndex = -1;

        /// <summary>
        /// Frame counts for the three phases of the scrolling cycle in CalcContentTextPos: hold at
        /// the start, move, then hold at the end.
        /// </summary>
        public int HeadKeepingTimes = 30;

        public int BodyMovingTimes = 60;

        public int TailKeepingTimes = 30;

        /// <summary>
        /// Synchronized makes the event's add and remove accessors lock, so subscribing from
        /// several threads does not lose handlers.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler Event3Sec;

        public Bitmap ImageBack0;

        /// <summary>
        /// Per-instance overrides for the title background and icon colours; when null, OnPaint
        /// uses the shared static colours in CTitle instead.
        /// </summary>
        private GradientColor _titleBkgndColor;

        private GradientColor _titleIconColor;

        /// <summary>
        /// The static fields of CTitle, CContent and CInfoLeft are shared by every instance of this
        /// control, so constructing another control resets them for all.
        /// </summary>
        public CentroSeedGl()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = SolidColor.Transparent;
            this.BkgndOverColor = new SolidColor(0x7F4040FF);
            this.ForeColor = SolidColor.White;
            this.ItemCount = 1;
            this.ItemIndex = 0;
            this.Name = ((char)(23400 >> 8)).ToString() + "OLControl";
            this.Text = string.Empty;
            this.Items = new CItem[4];
            this.Items[0] = new CItem(new CTitle(), new CContent(), new CUnit());
            this.Items[1] = new CItem(new CTitle(), new CContent(), new CUnit());
            this.Items[2] = new CItem(new CTitle(), new CContent(), new CUnit());
            this.Items[3] = new CItem(new CTitle(), new CContent(), new CUnit());
            // Statics are written twice, once here and once by their initializers, and these
            // values win because they run later.
            CContent.BkgndImgName = string.Empty;
            CTitle.BkgndColor = new GradientColor(HorzGradientColor.Black1);
            CTitle.BkgndColor.Set(HorzGradientColor.Black1);
            CTitle.BkgndImgName = string.Empty;
            CTitle.AreaHeight = 30;
            CTitle.GapImgName = string.Empty;
            CTitle.IconColor = SolidColor.Orange1;
            CTitle.IconImgLeftMargin = 5;
            CTitle.FontFamily = ((char)(53707 >> 8)).ToString() + "rial";
            CTitle.FontBold = 0;
            CTitle.FontSize = (float)18;
            CInfoLeft.PaddingLeft = 3;
            CInfoLeft.PaddingBottom = 10;
            CInfoLeft.TxtColor = SolidColor.White;
            CInfoLeft.FontFamily = ((char)(53707 >> 8)).ToString() + "rial";
            CInfoLeft.FontBold = 0;
            CInfoLeft.FontSize = (float)14;
            CInfoLeft.Txt = null;
            // Only per-item fields are set in this loop; the style fields shared by all items were
            // set above.
            for (int i = 0; i < this.Items.Length; i++)
            {
                this.Items[i].Title.Txt = string.Empty;
                this.Items[i].Title.TxtColor = SolidColor.White;
                this.Items[i].Title.IconImgName = string.Empty;
                this.Items[i].Content.NormalImgName = null;
                this.Items[i].Content.PressedImgName = null;
                this.Items[i].Content.FontFamily = ((char)(53707 >> 8)).ToString() + "rial";
                this.Items[i].Content.FontBold = 0;
                this.Items[i].Content.FontSize = (float)36;
                this.Items[i].Content.TxtColor = SolidColor.White;
                this.Items[i].Unit.Txt = string.Empty;
            }
            this.ResumeLayout(false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            // A negative AreaHeight is clamped to 0, which skips all title drawing.
            int titleH = CTitle.AreaHeight;
            if (titleH < 0) titleH = 0;
            
            // The content starts one pixel below the title so that the gap image, drawn at
            // contentT - 1, has its own row.
            int contentT = titleH + 1;
            int contentH = this.Height - contentT;

          
            string fontFamily = this.GetFontFamily();
            int bold = this.GetFontBold();
            float fontSize = this.GetFontSize();

            // Content area
            int contentTextW;
            // Text sizes are measured before drawing so the unit and info labels can be placed
            // against the bottom and right edges.
            contentTextW = this.GetTextSize(fontFamily, bold, 0, fontSize, Items[ItemIndex].Content.Txt).Width;
            
            // unit
            Size unitSize = this.GetTextSize(
                CUnit.FontFamily, 
                CUnit.FontBold, 
                0,
                CUnit.FontSize, 
                Items[ItemIndex].Unit.Txt
            );
            // left info
            Size infoLeftSize = this.GetTextSize(
                CInfoLeft.FontFamily, 
                CInfoLeft.FontBold, 
                0,
                CInfoLeft.FontSize,
                CInfoLeft.Txt
            );

            // Title area
            if (titleH > 0)
            {
                // Draw background image
                string backImgName = CTitle.BkgndImgName;
                if (backImgName != null && backImgName != string.Empty)
                {
                    // The instance background colour set by UpdateinfoExtra takes precedence over
                    // the shared CTitle.BkgndColor.
                    this.RenderImage(backImgName, (float)0, (float)0, Align.TopLeft, Flip.None, this._titleBkgndColor ?? CTitle.BkgndColor);
                }

                // Draw icon
                string iconImgName = this.GetTitleIconImgName();
                if (iconImgName != null && iconImgName != string.Empty)
                {
                    Size imageSize = this.GetImageSize(iconImgName);
                    // The image is centred with MiddleCenter, so adding half its width to the
                    // margin puts its left edge exactly at IconImgLeftMargin; a 20-pixel icon with
                    // margin 5 is centred at x = 15.
                    this.RenderImage(iconImgName,
                        CTitle.IconImgLeftMargin + (float)imageSize.Width / 2, (float)titleH / 2, 
                        Align.MiddleCenter, Flip.None, this._titleIconColor ?? CTitle.IconColor);
                }
                string strTitle = this.GetTitleTxt();
                
                // Draw title text
                if (strTitle != null && strTitle != string.Empty)
                {
                    this.RenderText(
                        CTitle.FontFamily, 
                        CTitle.FontBold, 
                        0,
                        CTitle.FontSize, 
                        Align.MiddleCenter,
                        0,
                        0, 
                        this.Width,
                        titleH,
                        strTitle,
                        this.TitleTxtColor
                    );
                }
            }

            // Gap area
            if (CTitle.GapImgName != null && CTitle.GapImgName != string.Empty)
            {
                // Drawn at the last row of the title band, directly above where the content
                // starts.
                this.RenderImage(CTitle.GapImgName, (float)0, (float)(contentT - 1), Align.TopLeft);
            }

            // Content
            string contentBackName = CContent.BkgndImgName;
            if (contentBackName != null && contentBackName != string.Empty)
            {
                this.RenderImage(contentBackName, (float)0, (float)contentT, Align.TopLeft);
            }
            string imgName = this.GetImgName();
            if (imgName != null && imgName != string.Empty)
            {
                // The content image is centred in the area below the title; which image and colour
                // are used depends on whether the mouse is captured.
                this.RenderImage(imgName, (float)this.Width / 2, contentT + contentH / 2f, 
                    Align.MiddleCenter, Flip.None, this.GetImgColor()); 
            }
            this.RenderText(
                fontFamily, 
                bold,
                0,
                fontSize,
                Align.MiddleCenter,
                0, 
                contentT, 
                this.Width,
                contentH,
                Items[ItemIndex].Content.Txt,
                Items[ItemIndex].Content.TxtColor
            );

            // unit
            int x = this.Width - CUnit.PaddingRight - unitSize.Width;
            // Unit label is anchored bottom-right; with Width 200, PaddingRight 3 and a
            // 30-pixel-wide unit, x = 167.
            int y = this.Height - unitSize.Height - CUnit.PaddingBottom;
            
            this.RenderText(
                CUnit.FontFamily, 
                CUnit.FontBold, 
                0,
                CUnit.FontSize, 
                Align.MiddleCenter,
                x, 
                y, 
                unitSize.Width,
                unitSize.Height,
                Items[ItemIndex].Unit.Txt,
                CUnit.TxtColor
            );

            //left info
            int infoLefty = this.Height - CInfoLeft.PaddingBottom - infoLeftSize.Height;
            // Left info is anchored bottom-left at PaddingLeft, with the same bottom-padding logic
            // as the unit label.
            this.RenderText(
                CInfoLeft.FontFamily, 
                CInfoLeft.FontBold, 
                0,
                CInfoLeft.FontSize, 
                Align.MiddleCenter,
                CInfoLeft.PaddingLeft, 
                infoLefty, 
                infoLeftSize.Width,
                infoLeftSize.Height,
                CInfoLeft.Txt,
                CInfoLeft.TxtColor
            );
        }

        public string GetTitleIconImgName()
        {
            // This helper and the other Get* helpers and colour properties below read from the
            // item at ItemIndex, so they follow whatever item is currently selected.
            return Items[ItemIndex].Title.IconImgName;
        }

        public string GetTitleTxt()
        {
            return Items[ItemIndex].Title.Txt;
        }

        public GradientColor TitleTxtColor 
        { 
            get { return Items[ItemIndex].Title.TxtColor; } 
            // Only the current item's title colour changes; the other items keep their own
            // colours.
            set {  Items[ItemIndex].Title.TxtColor = value; }
        } 

        public string GetNormalImgName()
        {
            return Items[ItemIndex].Content.NormalImgName;
        }

        public GradientColor GetNormalImgColor()
        {
            return Items[ItemIndex].Content.NormalImgColor;
        }

        public string GetPressedImgName()
        {
            return Items[ItemIndex].Content.PressedImgName;
        }

        public GradientColor GetPressedImgColor()
        {
            return Items[ItemIndex].Content.PressedImgColor;
        }

        public string GetImgName()
        {
            // Capture is true while the mouse is held on the control; the pressed image is used
            // then, falling back to the normal image when no pressed image name is set.
            if (this.Capture)
            {
                string name = this.GetPressedImgName();
                if (name == null || name == string.Empty)
                {
                    return this.GetNormalImgName();
                }
                return name;
            }
            return this.GetNormalImgName();
        }

        public GradientColor GetImgColor()
        {
            if (this.Capture)
            {
                GradientColor color = this.GetPressedImgColor();
                // The cast compares the reference to null directly, bypassing any == overload on
                // GradientColor; PressedImgColor is null by default, so the normal colour is used
                // unless a pressed colour is set.
                if ((object)color == null)
                {
                    return this.GetNormalImgColor();
                }
                return color;
            }
            return this.GetNormalImgColor();
        }

        public string GetFontFamily()
        {
            return Items[ItemIndex].Content.FontFamily;
        }

        public int GetFontBold()
        {
            return Items[ItemIndex].Content.FontBold;
        }

        public float GetFontSize()
        {
            return Items[ItemIndex].Content.FontSize;
        }

        public GradientColor ContentTxtColor 
        { 
            get { return Items[ItemIndex].Content.TxtColor; } 
            set {  Items[ItemIndex].Content.TxtColor = value; } 
        } 
        
        /// <summary>
        /// Draws the control's Text inside the given box; if the text is at least as wide as the
        /// box, it enables scissoring to the control bounds and scrolls the text horizontally over
        /// time.
        /// </summary>
        public void RenderContentText(
            string fontFileName,
            int bold,
            int italic,
            float fontSize,
            Align align,
            int x,
            int y,
            int width,
            int height,
            int textWidth,
            out bool overflow,
            out int right
        )
        {
            if (textWidth >= width)
            {
                OpenGLES.gl.Enable(0x0C11u); // GL_SCISSOR_TEST
                this.SetScissor(0, 0, this.Width, this.Height);

                overflow = true;
                
                // The scrolled x replaces the caller's x in this case.
                x = CalcContentTextPos(textWidth, width);
            }
            else
            {
                overflow = false;
            }
            this.RenderText(
                fontFileName,
                bold,
                italic,
                fontSize,
                align,
                x,
                y,
                width,
                height,
                this.Text,
                ContentTxtColor
            );
            
            // Right edge of the centred text: with x 0, width 100 and textWidth 60, it is 0 + 160
            // / 2 = 80.
            right = x + (width + textWidth) / 2;
        }
        
        /// <summary>
        /// Returns a horizontal offset that holds the text at one end, slides it across, then holds
        /// it at the other end. For textWidth 200 and area 100, the moving width is 104 and the
        /// cycle is 30 + 60 + 30 = 120 frames: phases 0..30 give 52, phase 60 gives 52 - 104*30/60
        /// = 0, phase 90 gives -52, and later phases stay at -52.
        /// </summary>
        protected int CalcContentTextPos(int textWidth, int textAreaWidth)
        {
            // The extra 4 pixels make the total travel slightly more than the overflow.
            int textMovingWidth = textWidth + 4 - textAreaWidth;
            
            int wholeTimes = HeadKeepingTimes + BodyMovingTimes + TailKeepingTimes;
            // RenderTimes is taken modulo the whole cycle, so the scroll repeats indefinitely.
            int renderPhaseTimes = this.RenderTimes % wholeTimes;

            if (renderPhaseTimes <= HeadKeepingTimes)
            {
                return textMovingWidth / 2;
            }
            if (renderPhaseTimes <= HeadKeepingTimes + BodyMovingTimes)
            {
                renderPhaseTimes -= HeadKeepingTimes;
                return textMovingWidth / 2 - textMovingWidth * renderPhaseTimes / BodyMovingTimes;
            }
            return -textMovingWidth / 2;
        }

        public bool KeyActive
        {
            get {
                // Item 1 is treated as the active state and item 0 as the inactive one.
                return this.ItemIndex == 1;
            }
            set {
                this.ItemIndex = value ? 1: 0;
            }
        }
        
        public string TextKey
        {
            get {
                return this.Text;
            }
            set {
                this.Text = value;
            }
        }

        protected int _timerCurrent;

        protected int _timerSetMs;

        /// <summary>
        /// Write-only; each new time value re-checks whether a long press has lasted long enough.
        /// </summary>
        public int TimerCurrent 
        { 
            set 
            { 
                _timerCurrent = value; 
                SendEvent3Sec();
            }
        }

        public int TimerSetMs 
        { 
            set 
            { 
                _timerSetMs = value;
                SendEvent3Sec();
            }
        }

        public void RotateItem()
        {
            this.ItemIndex = (this.ItemIndex + 1) % this.ItemCount;
        }

        /// <summary>
        /// Fires when there is a subscriber, the mouse is still captured, and the time since the
        /// press reaches _timerSetMs; for example, a press at 1000 with a 3000 setting fires once
        /// the current time is 4000. Capture is cleared before raising the event so one press fires
        /// only once, and the content image reverts to its normal version.
        /// </summary>
        public void SendEvent3Sec()
        {
            if (this.Event3Sec != null && this.Capture && 
                (this._timerCurrent - this.PressedTickCount) >= this._timerSetMs)
            {
                this.Capture = false;
                this.Event3Sec(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// EnableModulo false always returns to item 0 with default title colours. When it is true,
        /// item 0 is promoted to item 1, and monitoring then colours the title from realVal
        /// compared with baseVal.
        /// </summary>
        public void UpdateinfoExtra(bool EnableModulo, bool EnableMonitoring, bool StatusRs232Fail, float realVal, float baseVal, float safePercentTolerance, float maxPercentTolerance)
        {
            if (EnableModulo)
            {
                if (this.ItemIndex == 0)
                {
                    this.ItemIndex = 1;
                }

                if (EnableMonitoring == true)
                {
                    if (this._titleBkgndColor == null)
                    {
                        this._titleBkgndColor = new GradientColor(HorzGradientColor.Black1);
                    }
                    // SetbyPercent chooses among green, the black gradient and the red gradient
                    // using the two percentage tolerances.
                    this._titleBkgndColor.SetbyPercent(realVal, baseVal, safePercentTolerance, maxPercentTolerance,
                        SolidColor.Green,
                        HorzGradientColor.Black1,
                        VertGradientColor.Red2);

                    // On a green background the title text and icon switch to dark colours; on any
                    // other result they are white.
                    if (this._titleBkgndColor.Equals(SolidColor.Green))
                    {
                        this.TitleTxtColor = SolidColor.Black1;
                        this._titleIconColor = SolidColor.Black2;
                    }
                    else
                    {
                        this.TitleTxtColor = SolidColor.White;
                        this._titleIconColor = SolidColor.White;
                    }
                }
                else
                {
                    // Clearing the overrides makes OnPaint fall back to the shared CTitle colours,
                    // which are reset here to their constructor defaults.
                    this._titleBkgndColor = null;
                    this._titleIconColor = null;
                    CTitle.BkgndColor.Set(HorzGradientColor.Black1);
                    this.TitleTxtColor = SolidColor.White;
                    CTitle.IconColor = SolidColor.Orange1;
                }
            }
            else
            {
                this.ItemIndex = 0;
                this._titleBkgndColor = null;
                this._titleIconColor = null;
                CTitle.BkgndColor.Set(HorzGradientColor.Black1);
                this.TitleTxtColor = SolidColor.White;
                CTitle.IconColor = SolidColor.Orange1;
            }
        }

        /// <summary>
        /// Content settings for one item; only BkgndImgName is static and shared by every item.
        /// </summary>
        public class CContent
        {
            public static string BkgndImgName;

            public string NormalImgName;

            public GradientColor NormalImgColor = SolidColor.White;

            public string PressedImgName;

            /// <summary>
            /// Defaults to null, which makes GetImgColor use NormalImgColor while the control is
            /// pressed.
            /// </summary>
            public GradientColor PressedImgColor;

            public string FontFamily;

            public int FontBold = -1;

            public float FontSize = -1;

            public GradientColor TxtColor = SolidColor.Black;

            public string Txt = string.Empty;
        }

        /// <summary>
        /// Holds only static style and text fields; OnPaint reads these directly, so no instance is
        /// needed.
        /// </summary>
        public class CInfoLeft
        {
            public CInfoLeft()
            {
            }
            
            public static int PaddingLeft = 3;

            public static int PaddingBottom = 5;

            public static GradientColor TxtColor = SolidColor.White;

            public static string FontFamily = ((char)(53707 >> 8)).ToString() + "rial";

            public static int FontBold = 0;

            public static float FontSize = (float)12;

            public static string Txt = null;
        }

        public class CItem
        {
            public CTitle Title;

            public CContent Content;

            public CUnit Unit;

            public CItem(CTitle title, CContent content, CUnit unit)
            {
                this.Title = title;
                this.Content = content;
                this.Unit = unit;
            }
        }

        /// <summary>
        /// The static members style the title band for every item; only the icon name, text and
        /// text colour are per item.
        /// </summary>
        public class CTitle
        {
            public static GradientColor IconColor = null;

            /// <summary>
            /// The default of -1 would be clamped to 0 and hide the title band; the constructor
            /// sets it to 30.
            /// </summary>
            public static int AreaHeight = -1;

            public static string BkgndImgName = null;
            
            public static GradientColor BkgndColor = null;

            public static int IconImgLeftMargin = -1;

            public static string FontFamily = null;

            public static int FontBold = -1;

            public static float FontSize = -1;

            public static string GapImgName = null;

            public string IconImgName;

            public string Txt;

            public GradientColor TxtColor = SolidColor.Black;
        }

        /// <summary>
        /// Padding, font and colour are shared statics; only Txt differs between items.
        /// </summary>
        public class CUnit
        {
            public static int PaddingRight = 3;

            public static int PaddingBottom = 10;

            public static GradientColor TxtColor = SolidColor.White;

            public static string FontFamily = ((char)(53707 >> 8)).ToString() + "rial";

            public static int FontBold = 0;

            public static float FontSize = (float)14;

            public string Txt;
        }
    }
}
