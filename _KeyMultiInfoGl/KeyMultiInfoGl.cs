using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using _OpenGLControl;
using _RenderingEngine;

namespace _KeyMultiInfoGl
{
    /// <summary>
    /// A main-screen key that shows one of up to four items (ItemIndex): a 30 px title band with an
    /// icon and a title, then the content: a background image, a centred image, the value (Text)
    /// in the item's font, a small text at the bottom right and an image at the right. Laid out as
    /// _CentroSeedGl.CentroSeedGl, but every setting belongs to the instance. A press held for
    /// TimerSetMs raises Event3Sec instead of a click.
    /// </summary>
    public class KeyMultiInfoGl : OpenGLControl
    {
        protected class CItem
        {
            public string TitleTxt;
            public string TitleIconImgName;
            public GradientColor TitleTxtColor = SolidColor.White;
            public string NormalImgName;
            public GradientColor NormalImgColor = SolidColor.White;
            public string FontFamily = "Arial";
            public int FontBold = Bold.Regular;
            public float FontSize = 28f;
            // Null draws the value in ForeColor.
            public GradientColor ContentTxtColor;
            public string ContentSmallTxt;
            public string ContentRightImgName;
        }

        protected CItem[] Items = { new CItem(), new CItem(), new CItem(), new CItem() };

        public int ItemCount = 1;
        public int ItemIndex = 0;
        public string ContentBkgndImgName;

        private const int TitleAreaHeight = 30;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler Event3Sec;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event EventHandler EventClickEx;

        public KeyMultiInfoGl()
        {
            BkgndOverColor = new SolidColor(0x7F4040FF);
            Text = string.Empty;
        }

        #region items

        public string TitleTxt0 { get { return Items[0].TitleTxt; } set { Items[0].TitleTxt = value; } }
        public string TitleTxt1 { get { return Items[1].TitleTxt; } set { Items[1].TitleTxt = value; } }
        public string TitleTxt2 { get { return Items[2].TitleTxt; } set { Items[2].TitleTxt = value; } }
        public string TitleIconImgName0 { get { return Items[0].TitleIconImgName; } set { Items[0].TitleIconImgName = value; } }
        public string TitleIconImgName1 { get { return Items[1].TitleIconImgName; } set { Items[1].TitleIconImgName = value; } }
        public string TitleIconImgName2 { get { return Items[2].TitleIconImgName; } set { Items[2].TitleIconImgName = value; } }
        public GradientColor TitleTxtColor0 { get { return Items[0].TitleTxtColor; } set { Items[0].TitleTxtColor = value; } }
        public GradientColor TitleTxtColor1 { get { return Items[1].TitleTxtColor; } set { Items[1].TitleTxtColor = value; } }
        public string NormalImgName0 { get { return Items[0].NormalImgName; } set { Items[0].NormalImgName = value; } }
        public string NormalImgName1 { get { return Items[1].NormalImgName; } set { Items[1].NormalImgName = value; } }
        public string NormalImgName2 { get { return Items[2].NormalImgName; } set { Items[2].NormalImgName = value; } }
        public string NormalImgName3 { get { return Items[3].NormalImgName; } set { Items[3].NormalImgName = value; } }
        public GradientColor NormalImgColor0 { get { return Items[0].NormalImgColor; } set { Items[0].NormalImgColor = value; } }
        public GradientColor NormalImgColor1 { get { return Items[1].NormalImgColor; } set { Items[1].NormalImgColor = value; } }
        public string FontFamily0 { get { return Items[0].FontFamily; } set { Items[0].FontFamily = value; } }
        public string FontFamily1 { get { return Items[1].FontFamily; } set { Items[1].FontFamily = value; } }
        public string FontFamily2 { get { return Items[2].FontFamily; } set { Items[2].FontFamily = value; } }
        public int FontBold0 { get { return Items[0].FontBold; } set { Items[0].FontBold = value; } }
        public int FontBold1 { get { return Items[1].FontBold; } set { Items[1].FontBold = value; } }
        public int FontBold2 { get { return Items[2].FontBold; } set { Items[2].FontBold = value; } }
        public float FontSize0 { get { return Items[0].FontSize; } set { Items[0].FontSize = value; } }
        public float FontSize1 { get { return Items[1].FontSize; } set { Items[1].FontSize = value; } }
        public float FontSize2 { get { return Items[2].FontSize; } set { Items[2].FontSize = value; } }
        public GradientColor ContentTxtColor0 { get { return Items[0].ContentTxtColor; } set { Items[0].ContentTxtColor = value; } }
        public GradientColor ContentTxtColor1 { get { return Items[1].ContentTxtColor; } set { Items[1].ContentTxtColor = value; } }
        public string ContentSmallTxt0 { get { return Items[0].ContentSmallTxt; } set { Items[0].ContentSmallTxt = value; } }
        public string ContentSmallTxt1 { get { return Items[1].ContentSmallTxt; } set { Items[1].ContentSmallTxt = value; } }
        public string ContentRightImgName0 { get { return Items[0].ContentRightImgName; } set { Items[0].ContentRightImgName = value; } }
        public string ContentRightImgName1 { get { return Items[1].ContentRightImgName; } set { Items[1].ContentRightImgName = value; } }
        public string ContentRightImgName2 { get { return Items[2].ContentRightImgName; } set { Items[2].ContentRightImgName = value; } }

        /// <summary>ItemCount must be positive or the modulo throws.</summary>
        public void RotateItem()
        {
            ItemIndex = (ItemIndex + 1) % ItemCount;
        }

        #endregion

        #region status displays

        /// <summary>
        /// GPS key: the satellites in use as the value and the fix quality as the small text. With
        /// no link to the receiver the value is a red dash; with a link but no position it is orange.
        /// </summary>
        public void UpdateDato_teclaFPGps(bool thereIsComm, bool signAvailable, string quality, string numSV)
        {
            CItem item = Items[ItemIndex];
            if (!thereIsComm)
            {
                Text = "-";
                item.ContentSmallTxt = string.Empty;
                item.ContentTxtColor = VertGradientColor.Red2;
                return;
            }
            Text = numSV;
            item.ContentSmallTxt = quality;
            item.ContentTxtColor = signAvailable ? ForeColor : SolidColor.Orange1;
        }

        /// <summary>HDOP key: the same colours as the GPS key, with the HDOP as the value.</summary>
        public void UpdateDato_teclaFPDop(bool thereIsComm, bool signAvailable, string hdop)
        {
            CItem item = Items[ItemIndex];
            if (!thereIsComm)
            {
                Text = "-";
                item.ContentTxtColor = VertGradientColor.Red2;
                return;
            }
            Text = hdop;
            item.ContentTxtColor = signAvailable ? ForeColor : SolidColor.Orange1;
        }

        /// <summary>
        /// Job key: item 0 with the job's name while a job is open, item 1 (the greyed title) and no
        /// value while none is.
        /// </summary>
        public void UpdateDato_teclaFP1_1teclaFPGestionMapas(bool jobOpen, string fileToJob)
        {
            ItemIndex = jobOpen ? 0 : 1;
            Text = jobOpen ? fileToJob : string.Empty;
        }

        #endregion

        #region long press

        protected int _timerCurrent;
        protected int _timerSetMs;

        /// <summary>The caller pushes the current tick; each push re-checks the held press.</summary>
        public int TimerCurrent
        {
            set { _timerCurrent = value; SendEvent3Sec(); }
        }

        public int TimerSetMs
        {
            set { _timerSetMs = value; SendEvent3Sec(); }
        }

        /// <summary>
        /// Fires once per held press, after TimerSetMs: Capture is cleared first, so the release
        /// that follows is not a click.
        /// </summary>
        public void SendEvent3Sec()
        {
            if (Event3Sec != null && Capture && (_timerCurrent - PressedTickCount) >= _timerSetMs)
            {
                Capture = false;
                Event3Sec(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            EventHandler h = EventClickEx;
            if (h != null)
                h(this, e);
        }

        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            CItem item = Items[ItemIndex];

            int titleH = 0;
            bool hasIcon = item.TitleIconImgName != null && item.TitleIconImgName != string.Empty;
            bool hasTitle = item.TitleTxt != null && item.TitleTxt != string.Empty;
            if (hasIcon || hasTitle)
            {
                titleH = TitleAreaHeight;
                if (hasIcon)
                {
                    // Centre anchor: half the icon width keeps its left edge 5 px in.
                    Size s = GetImageSize(item.TitleIconImgName);
                    RenderImage(item.TitleIconImgName, 5 + s.Width / 2f, titleH / 2f, Align.MiddleCenter);
                }
                RenderText("Arial", Bold.Regular, 0, 14f, Align.MiddleCenter, 0, 0, Width, titleH, item.TitleTxt, item.TitleTxtColor);
            }

            // The content starts one pixel below the title band.
            int top = titleH > 0 ? titleH + 1 : 0;
            int h = Height - top;
            if (ContentBkgndImgName != null && ContentBkgndImgName != string.Empty)
                RenderImage(ContentBkgndImgName, 0f, top, Align.TopLeft);
            if (item.NormalImgName != null && item.NormalImgName != string.Empty)
                RenderImage(item.NormalImgName, Width / 2f, top + h / 2f, Align.MiddleCenter, Flip.None, item.NormalImgColor);
            if (item.ContentRightImgName != null && item.ContentRightImgName != string.Empty)
                RenderImage(item.ContentRightImgName, Width - 3, top + h / 2f, Align.Middle_Right);

            GradientColor color = (object)item.ContentTxtColor != null ? item.ContentTxtColor : ForeColor;
            RenderText(item.FontFamily, item.FontBold, 0, item.FontSize, Align.MiddleCenter, 0, top, Width, h, Text, color);
            RenderText("Arial", Bold.Regular, 0, 12f, Align.Right | Align.Bottom, 0, top, Width - 3, h - 2, item.ContentSmallTxt, ForeColor);
        }
    }
}
