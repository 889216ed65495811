namespace _VerifyAllSensor
{
    partial class VerifyAllSensor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyAllSensor));
            this.serialPortModule = new System.IO.Ports.SerialPort(this.components);
            this.timerVerify = new System.Windows.Forms.Timer();
            this.progressBarPercent = new System.Windows.Forms.ProgressBar();
            this.teclaFPSimpleReport = new _TeclaFPSimple.TeclaFPSimple();
            this.labelText = new System.Windows.Forms.Label();
            this.labelNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // serialPortModule
            // 
            this.serialPortModule.BaudRate = 19200;
            this.serialPortModule.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.ListenMsgSerie);
            // 
            // timerVerify
            // 
            this.timerVerify.Tick += new System.EventHandler(this.TimerTick);
            // 
            // progressBarPercent
            // 
            this.progressBarPercent.Location = new System.Drawing.Point(61, 10);
            this.progressBarPercent.Name = "progressBarPercent";
            this.progressBarPercent.Size = new System.Drawing.Size(259, 50);
            // 
            // teclaFPSimpleReport
            // 
            this.teclaFPSimpleReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.teclaFPSimpleReport.ImageBack0 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimpleReport.ImageBack0")));
            this.teclaFPSimpleReport.ImageBack1 = ((System.Drawing.Image)(resources.GetObject("teclaFPSimpleReport.ImageBack1")));
            this.teclaFPSimpleReport.Location = new System.Drawing.Point(323, 3);
            this.teclaFPSimpleReport.Name = "teclaFPSimpleReport";
            this.teclaFPSimpleReport.Size = new System.Drawing.Size(60, 60);
            this.teclaFPSimpleReport.TabIndex = 114;
            this.teclaFPSimpleReport.Click += new System.EventHandler(this.teclaFPSimpleReport_Click);
            // 
            // labelText
            // 
            this.labelText.BackColor = System.Drawing.Color.Navy;
            this.labelText.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labelText.ForeColor = System.Drawing.Color.White;
            this.labelText.Location = new System.Drawing.Point(4, 3);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(55, 21);
            this.labelText.Text = "Mod";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelNumber
            // 
            this.labelNumber.BackColor = System.Drawing.Color.Navy;
            this.labelNumber.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold);
            this.labelNumber.ForeColor = System.Drawing.Color.White;
            this.labelNumber.Location = new System.Drawing.Point(3, 26);
            this.labelNumber.Name = "labelNumber";
            this.labelNumber.Size = new System.Drawing.Size(55, 37);
            this.labelNumber.Text = "00";
            this.labelNumber.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // VerifyAllSensor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(386, 74);
            this.ControlBox = false;
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.teclaFPSimpleReport);
            this.Controls.Add(this.progressBarPercent);
            this.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Name = "VerifyAllSensor";
            this.Text = "Verifica Todos los Sensores";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
