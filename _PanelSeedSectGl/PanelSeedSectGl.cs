/*
 * Shows a fixed-size OpenGL panel holding a row of numbered bar controls that are spaced evenly
 * across its width. The bars are built by the constructor flag, by setting UEnableAddControls to
 * true, or by setting UCountBars. Each rebuild clears the panel's child controls and ListBars and
 * then refills both, so the two lists stay in step. It also declares four plain events for
 * subscribers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using _OpenGLControl;
using _BarSeedSectGl;

namespace _PanelSeedSectGl
{
    public class PanelSeedSectGl : OpenGLControl
    {
        private IContainer components;
        private Boolean FlagAdd;
        /// <summary>
        /// Number of bars built on each rebuild; with zero the loop is skipped and the panel is
        /// left empty.
        /// </summary>
        private Int32 MCountBars = 12;
        public List<BarSeedSectGl> ListBars = new List<BarSeedSectGl>();
        public PanelSeedSectGl(Boolean AddBars)
        {
            InitializeComponent();
            this.Left = 210;
            this.Top = 678;
            this.Width = 604;
            this.Height = 84;
            this.BkgndImgName = "PanelSeedSect.bmp";
            // Bars are built only after the size is set, because their spacing depends on Width
            // and Height.
            if (AddBars == true) CreateBars();
        }
        private void CreateBars()
        {
            // Clears every child control, not just bars, so nothing added to Controls by hand
            // survives a rebuild.
            this.Controls.Clear();
            this.ListBars.Clear();
            for (int i = 0; i < this.MCountBars; i++)
            {
                BarSeedSectGl aBar = new BarSeedSectGl();
                // The leftover width is split into count+1 equal gaps and truncated to an integer.
                // For example, with Width 604, 12 bars and a bar 40 wide: (604-480)/13 = 9.53,
                // which gives 9.
                Int32 TempSpace = (Int32)(Convert.ToSingle(this.Width - (this.MCountBars * aBar.Width)) / Convert.ToSingle(this.MCountBars + 1));
                aBar.Top = (this.Height - aBar.Height) / 2; //для расположения элементов по вертикали
                // Bar i starts one gap from the left plus i steps of bar width and gap; in the
                // example above the bars start at 9, 58, 107 and so on.
                aBar.Left = TempSpace  + i * (aBar.Width + TempSpace); //для расположения элементов
                // Bar numbers are 1-based.
                aBar.UNumber = i + 1;
                this.ListBars.Add(aBar);
                this.Controls.Add(aBar);
            }
        }
        #region обработка события ChangeModeRegulator
        public event EventHandler ChangeModeRegulator;
        protected virtual void OnChangeModeRegulator(EventArgs e)
        {
            // Invokes the event with this panel as sender only when a handler is attached.
            EventHandler aEvent = ChangeModeRegulator;
            if (aEvent != null)
            {
                ChangeModeRegulator(this, e);
            }
        }
        #endregion
        #region обработка события ChangeModeSections
        public event EventHandler ChangeModeSections;
        protected virtual void OnChangeModeSections(EventArgs e)
        {
            EventHandler aEvent = ChangeModeSections;
            if (aEvent != null)
            {
                ChangeModeSections(this, e);
            }
        }
        #endregion
        #region обработка события PlayTrigger
        public event EventHandler PlayTrigger;
        protected virtual void OnPlayTrigger(EventArgs e)
        {
            EventHandler aEvent = PlayTrigger;
            if (aEvent != null)
            {
                PlayTrigger(this, e);
            }
        }
        #endregion
        #region обработка события StopTrigger
        public event EventHandler StopTrigger;
        protected virtual void OnStopTrigger(EventArgs e)
        {
            EventHandler aEvent = StopTrigger;
            if (aEvent != null)
            {
                StopTrigger(this, e);
            }
        }
        #endregion
        public override void Dispose()
        {
            // The components container is disposed before the base class.
            if (components != null)
            {
                components.Dispose();
            }
            base.Dispose();
        }
        private void InitializeComponent()
        {
            this.components = new Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "PanelSeedSectGl";
            this.ResumeLayout(false);
        }
        public Boolean UEnableAddControls
        {
            set
            {
                this.FlagAdd = value;
                // Setting false only stores the flag and leaves any existing bars in place.
                if (this.FlagAdd == true)
                {
                    CreateBars();
                }
            }
            get
            {
                return this.FlagAdd;
            }
        }
        /// <summary>
        /// Количество баров
        /// </summary>
        public Int32 UCountBars
        {
            set
            {
                this.MCountBars = value;
                // Rebuilds whether or not UEnableAddControls is set, then repaints.
                this.CreateBars();
                this.Refresh();
            }
            get
            {
                return this.MCountBars;
            }
        }
    }
}
