/*
 * A WinForms control built on the OpenGL base control. It draws one named image with a gray
 * gradient and, over it, the value of UNumber as a two-digit label. The seed, density and
 * fertiliser properties only store their values; OnPaint reads just MainImgName, UNumber, the font
 * settings and ForeColor. The constructor applies DPI scaling through br before fixing the font
 * and the 41x67 size.
 */
using System.Windows.Forms;

namespace _BarSeedSectGl
{
	public class BarSeedSectGl : _OpenGLControl.OpenGLControl
	{
		private int az;
		private bool ba;
		private bool bb;
		private bool bc;
		private bool bd;
		private bool be;
		private bool bf;
		/// <summary>
		/// Starts as preformatted percentage text and is returned unchanged by UDensityValue.
		/// </summary>
		private string bg = "0.0%";
		private bool bh;
		private bool bi;
		private bool bj;
		private bool bk;
		private bool bl;
		private bool bm;
		private bool bn;
		private bool bo;
		private bool bp;
		private bool bq;
		/// <summary>
		/// Image key passed to RenderImage on every paint. As a plain field, assigning it does not
		/// itself repaint the control.
		/// </summary>
		public string MainImgName = "BarSeed_14";

		/// <summary>
		/// Drawn with format "00", so 7 shows as "07" while 123 stays "123". The setter does not
		/// invalidate, so a repaint must come from elsewhere.
		/// </summary>
		public int UNumber
		{
			get
			{
				return this.az;
			}
			set
			{
				this.az = value;
			}
		}

		public bool USeedTest
		{
			get
			{
				return this.ba;
			}
			set
			{
				this.ba = value;
			}
		}

		public bool USeedFail
		{
			get
			{
				return this.bb;
			}
			set
			{
				this.bb = value;
			}
		}

		public bool USeedNoComm
		{
			get
			{
				return this.bc;
			}
			set
			{
				this.bc = value;
			}
		}

		public bool USeedDisable
		{
			get
			{
				return this.bd;
			}
			set
			{
				this.bd = value;
			}
		}

		public bool UDensityFailUp
		{
			get
			{
				return this.be;
			}
			set
			{
				this.be = value;
			}
		}

		public bool UDensityFailDown
		{
			get
			{
				return this.bf;
			}
			set
			{
				this.bf = value;
			}
		}

		public string UDensityValue
		{
			get
			{
				return this.bg;
			}
			set
			{
				this.bg = value;
			}
		}

		public bool UFertil1Use
		{
			get
			{
				return this.bh;
			}
			set
			{
				this.bh = value;
			}
		}

		public bool UFertil1Fail
		{
			get
			{
				return this.bi;
			}
			set
			{
				this.bi = value;
			}
		}

		public bool UFertil1Test
		{
			get
			{
				return this.bj;
			}
			set
			{
				this.bj = value;
			}
		}

		public bool UFertil1Disable
		{
			get
			{
				return this.bk;
			}
			set
			{
				this.bk = value;
			}
		}

		public bool UFertil1NoComm
		{
			get
			{
				return this.bl;
			}
			set
			{
				this.bl = value;
			}
		}

		public bool UFertil2Use
		{
			get
			{
				return this.bm;
			}
			set
			{
				this.bm = value;
			}
		}

		public bool UFertil2Fail
		{
			get
			{
				return this.bn;
			}
			set
			{
				this.bn = value;
			}
		}

		public bool UFertil2Test
		{
			get
			{
				return this.bo;
			}
			set
			{
				this.bo = value;
			}
		}

		public bool UFertil2Disable
		{
			get
			{
				return this.bp;
			}
			set
			{
				this.bp = value;
			}
		}

		public bool UFertil2NoComm
		{
			get
			{
				return this.bq;
			}
			set
			{
				this.bq = value;
			}
		}

		public BarSeedSectGl()
		{
			this.br();
			base.FontFamily = "Arial";
			base.FontBold = 2;
			base.FontSize = 18f;
			// Width 41 equals the text box width in OnPaint, so the centred number spans the whole
			// control.
			this.Width = 41;
			this.Height = 67;
		}

		public void UpdateInfo()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// The image is rendered before the text, so the number appears on top of it.
			base.OnPaint(e);
			base.RenderImage(this.MainImgName, 0f, 0f, _RenderingEngine.Align.BASE_TOP, _RenderingEngine.Flip.NONE, (_RenderingEngine.GradientColor)_RenderingEngine.VertGradientColor.Gray2);
			// The box spans x 0 to 41 and y 38 to 56 inside the 67-pixel height, so the number
			// sits centred in the lower part.
			base.RenderText(base.FontFamily, base.FontBold, 0, base.FontSize, _RenderingEngine.Align.CENTER_TOP, 0, 38, 41, 18, this.UNumber.ToString("00"), base.ForeColor);
		}

		private void br()
		{
			// Layout is suspended while the scaling settings change. ResumeLayout(false) then
			// resumes without forcing an immediate layout pass.
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ResumeLayout(false);
		}
	}
}
