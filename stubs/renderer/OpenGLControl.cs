// Stand-in for the program's OpenGL ES control base (_OpenGLControl.OpenGLControl). The real control
// drew itself and its children as GL quads and glyph textures on the form's GL surface. Here it is a
// windowless UserControl (no handle is made: the root mainGlView is never added to the form): the
// form's Paint, hooked by OpenGl.OpenGlAux, paints the tree with System.Drawing, and the form's
// mouse events reach the child under the pointer through Process*.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using _RenderingEngine;

namespace _OpenGLControl
{
    public class OpenGLControl : UserControl
    {
        public string BkgndImgName;
        // The GL colour types hide Control.BackColor/ForeColor, as in the real engine.
        public new GradientColor BackColor = SolidColor.Transparent;
        public new GradientColor ForeColor = SolidColor.White;
        // Drawn over the control while it is pressed.
        public GradientColor BkgndOverColor;
        public string FontFamily = "Arial";
        public int FontBold = Bold.Regular;
        // Pixels.
        public float FontSize = 12f;
        public Align TextAlign = Align.MiddleCenter;
        // The pressed flag. Control.Capture would create a window handle, so it is hidden.
        public new bool Capture;
        public int PressedTickCount;
        public int RenderTimes;

        // Raised for every text drawn (control, text): what a GL frame showed, for tests.
        public static event Action<OpenGLControl, string> TextDrawn;

        private Graphics target;
        private OpenGLControl pressed;

        public OpenGLControl()
        {
        }

        public virtual new void Dispose()
        {
            base.Dispose();
        }

        #region painting

        /// <summary>Asks the form for a repaint of this tree; called once a frame from the render thread.</summary>
        public void Render()
        {
            _OpenGL.OpenGl.RequestFrame(this);
        }

        /// <summary>
        /// Paints this control at the origin of g and then its visible children in the order they
        /// were added (a later one over an earlier one), each clipped to its parent.
        /// </summary>
        public void PaintTree(Graphics g)
        {
            RenderTimes++;
            GraphicsState state = g.Save();
            g.IntersectClip(new Rectangle(0, 0, Width, Height));
            OnPaint(new PaintEventArgs(g, new Rectangle(0, 0, Width, Height)));
            for (int i = 0; i < Controls.Count; i++)
            {
                OpenGLControl child = Controls[i] as OpenGLControl;
                if (child == null || !child.Visible)
                    continue;
                GraphicsState s = g.Save();
                g.TranslateTransform(child.Left, child.Top);
                child.PaintTree(g);
                g.Restore(s);
            }
            g.Restore(state);
            target = null;
        }

        /// <summary>On top of its siblings: drawn last and hit first (the last index, as drawn here).</summary>
        public new void BringToFront()
        {
            if (Parent != null)
                Parent.Controls.SetChildIndex(this, Parent.Controls.Count - 1);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            target = e.Graphics;
            FillRect(BackColor, 0, 0, Width, Height);
            if (BkgndImgName != null && BkgndImgName != string.Empty)
                RenderImage(BkgndImgName, 0f, 0f, Align.TopLeft);
            if (Capture)
                FillRect(BkgndOverColor, 0, 0, Width, Height);
            // Raises Paint for the callers that hook it.
            base.OnPaint(e);
        }

        private void FillRect(GradientColor color, int x, int y, int w, int h)
        {
            if ((object)color == null || target == null || w <= 0 || h <= 0)
                return;
            if (color.C1.A == 0 && color.C2.A == 0)
                return;
            using (Brush b = MakeBrush(color, new Rectangle(x, y, w, h)))
                target.FillRectangle(b, x, y, w, h);
        }

        private static Brush MakeBrush(GradientColor color, RectangleF r)
        {
            if (color.C1.ToArgb() == color.C2.ToArgb() || r.Width <= 0 || r.Height <= 0)
                return new SolidBrush(color.C1);
            return new LinearGradientBrush(r, color.C1, color.C2, color.Vertical ? 90f : 0f);
        }

        public void SetScissor(int x, int y, int w, int h)
        {
            if (target != null)
                target.IntersectClip(new Rectangle(x, y, w, h));
        }

        public void RenderImage(string name, float x, float y, Align align)
        {
            RenderImage(name, x, y, align, Flip.None, null);
        }

        /// <summary>
        /// Draws the image with the point that align names at (x, y), multiplied by tint (a
        /// gradient tints with its first colour). A missing image draws nothing.
        /// </summary>
        public void RenderImage(string name, float x, float y, Align align, Flip flip, GradientColor tint)
        {
            Image img = LoadImage(name);
            if (img == null || target == null)
                return;
            float left = x - img.Width * Fraction(align, Align.Left, Align.HCenter, Align.Right);
            float top = y - img.Height * Fraction(align, Align.Top, Align.VCenter, Align.Bottom);
            Rectangle dest = new Rectangle((int)Math.Round(left), (int)Math.Round(top), img.Width, img.Height);
            if ((object)tint == null || tint.C1.ToArgb() == -1)
            {
                target.DrawImage(img, dest);
                return;
            }
            Color c = tint.C1;
            ColorMatrix m = new ColorMatrix();
            m.Matrix00 = c.R / 255f;
            m.Matrix11 = c.G / 255f;
            m.Matrix22 = c.B / 255f;
            m.Matrix33 = c.A / 255f;
            using (ImageAttributes attr = new ImageAttributes())
            {
                attr.SetColorMatrix(m);
                target.DrawImage(img, dest, 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, attr);
            }
        }

        // 0 = near edge, 0.5 = centre, 1 = far edge, picked from the bits of one axis.
        private static float Fraction(Align a, Align near, Align centre, Align far)
        {
            if ((a & near) != 0) return 0f;
            if ((a & centre) != 0) return 0.5f;
            if ((a & far) != 0) return 1f;
            return 0.5f;
        }

        private static StringAlignment Placement(Align a, Align near, Align centre, Align far)
        {
            float f = Fraction(a, near, centre, far);
            return f == 0f ? StringAlignment.Near : (f == 1f ? StringAlignment.Far : StringAlignment.Center);
        }

        /// <summary>Draws text in the box (x, y, w, h) placed by align. Null or empty text draws nothing.</summary>
        public void RenderText(string font, int bold, int itali, float size, Align align,
            int x, int y, int w, int h, string text, GradientColor color)
        {
            if (text == null || text == string.Empty || (object)color == null || target == null)
                return;
            Font f = GetFont(font, bold, itali, size);
            if (f == null)
                return;
            Action<OpenGLControl, string> drawn = TextDrawn;
            if (drawn != null)
                drawn(this, text);
            using (StringFormat sf = new StringFormat(StringFormatFlags.NoWrap | StringFormatFlags.NoClip))
            using (Brush b = MakeBrush(color, new RectangleF(x, y, w, h)))
            {
                sf.Alignment = Placement(align, Align.Left, Align.HCenter, Align.Right);
                sf.LineAlignment = Placement(align, Align.Top, Align.VCenter, Align.Bottom);
                target.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                target.DrawString(text, f, b, new RectangleF(x, y, w, h), sf);
            }
        }

        public Size GetTextSize(string font, int bold, int itali, float size, string text)
        {
            Font f = GetFont(font, bold, itali, size);
            if (f == null || text == null || text == string.Empty)
                return Size.Empty;
            lock (measure)
            {
                SizeF s = measure.MeasureString(text, f, PointF.Empty, StringFormat.GenericTypographic);
                return new Size((int)Math.Ceiling(s.Width), (int)Math.Ceiling(s.Height));
            }
        }

        public Size GetImageSize(string name)
        {
            Image img = LoadImage(name);
            return img == null ? Size.Empty : img.Size;
        }

        #endregion

        #region fonts and images (shared caches)

        private static readonly Graphics measure = Graphics.FromImage(new Bitmap(1, 1));
        private static readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        private static readonly Dictionary<string, Image> images = new Dictionary<string, Image>();

        private static Font GetFont(string family, int bold, int itali, float size)
        {
            if (size <= 0f)
                return null;
            FontStyle style = FontStyle.Regular;
            if (bold != Bold.Regular) style |= FontStyle.Bold;
            if (itali != 0 || bold == Bold.BoldItalic) style |= FontStyle.Italic;
            string key = family + "|" + style + "|" + size;
            lock (fonts)
            {
                Font f;
                if (!fonts.TryGetValue(key, out f))
                {
                    // An unknown family falls back to the system's sans serif.
                    f = new Font(family == null || family == string.Empty ? "Arial" : family, size, style, GraphicsUnit.Pixel);
                    fonts[key] = f;
                }
                return f;
            }
        }

        /// <summary>
        /// Images are files in the program's folder, named as the callers name them ("BarSeed\x.png",
        /// "BarSeed_14"): the extension may be left out. Missing ones are remembered as null.
        /// </summary>
        private static Image LoadImage(string name)
        {
            if (name == null || name == string.Empty)
                return null;
            lock (images)
            {
                Image img;
                if (images.TryGetValue(name, out img))
                    return img;
                string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name.Replace('\\', '/').TrimStart('/'));
                foreach (string ext in new string[] { "", ".png", ".bmp", ".jpg" })
                {
                    if (!File.Exists(path + ext))
                        continue;
                    try
                    {
                        using (FileStream fs = File.OpenRead(path + ext))
                        using (Image file = Image.FromStream(fs))
                            img = new Bitmap(file);
                    }
                    catch (Exception)
                    {
                        img = null;
                    }
                    break;
                }
                images[name] = img;
                return img;
            }
        }

        #endregion

        #region input: the form's mouse events routed to the child under the pointer

        // The child (at any depth) under p, p in this control's coordinates; the topmost (the last
        // added) wins.
        private OpenGLControl HitChild(Point p)
        {
            for (int i = Controls.Count - 1; i >= 0; i--)
            {
                OpenGLControl c = Controls[i] as OpenGLControl;
                if (c == null || !c.Visible || !c.Bounds.Contains(p))
                    continue;
                OpenGLControl inner = c.HitChild(new Point(p.X - c.Left, p.Y - c.Top));
                return inner != null ? inner : c;
            }
            return null;
        }

        // e (in the coordinates of this control's parent, the form for the root) in c's coordinates.
        private MouseEventArgs ToLocal(OpenGLControl c, MouseEventArgs e)
        {
            int x = e.X - Left, y = e.Y - Top;
            for (Control p = c; p != null && p != this; p = p.Parent)
            {
                x -= p.Left;
                y -= p.Top;
            }
            return new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
        }

        /// <summary>
        /// A press on a child: the child is pressed (Capture, PressedTickCount) and gets MouseDown.
        /// True when a child took it (the root itself takes nothing). The flag b is passed by every
        /// caller as true and changes nothing here.
        /// </summary>
        public bool ProcessMouseDown(MouseEventArgs e, bool b)
        {
            OpenGLControl hit = HitChild(new Point(e.X - Left, e.Y - Top));
            pressed = null;
            if (hit == null)
                return false;
            // A disabled key swallows the press.
            if (!hit.Enabled)
                return true;
            pressed = hit;
            hit.Capture = true;
            hit.PressedTickCount = Environment.TickCount;
            hit.OnMouseDown(ToLocal(hit, e));
            return true;
        }

        public bool ProcessMouseMove(MouseEventArgs e, bool b)
        {
            if (pressed == null)
                return false;
            pressed.OnMouseMove(ToLocal(pressed, e));
            return true;
        }

        /// <summary>
        /// The release: the pressed child gets Click if it is still pressed (a long press that
        /// raised its event has cleared Capture) and the release is on it, then MouseUp.
        /// </summary>
        public bool ProcessMouseUp(MouseEventArgs e, bool b)
        {
            OpenGLControl t = pressed;
            if (t == null)
                return false;
            pressed = null;
            MouseEventArgs local = ToLocal(t, e);
            ClickIfPressed(t, local, EventArgs.Empty);
            t.OnMouseUp(local);
            return true;
        }

        /// <summary>WinForms raises the form's Click before its MouseUp: the click is delivered here then.</summary>
        public bool ProcessClick(EventArgs e, bool b)
        {
            if (pressed == null)
                return false;
            MouseEventArgs me = e as MouseEventArgs;
            ClickIfPressed(pressed, me == null ? null : ToLocal(pressed, me), e);
            return true;
        }

        public bool ProcessDoubleClick(EventArgs e, bool b)
        {
            if (pressed == null)
                return false;
            pressed.OnDoubleClick(e);
            return true;
        }

        private static void ClickIfPressed(OpenGLControl t, MouseEventArgs local, EventArgs e)
        {
            if (!t.Capture)
                return;
            t.Capture = false;
            if (local == null || t.ClientRectangle.Contains(local.X, local.Y))
                t.OnClick(e);
        }

        #endregion
    }
}
