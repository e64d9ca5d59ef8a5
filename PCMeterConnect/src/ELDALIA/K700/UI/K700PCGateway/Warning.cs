using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// A meter warning or status message in two lines (line 1 may be empty). OK acknowledges the warning
    /// on the meter once and the dialog closes on the next meter status; an out-of-ink warning just closes.
    /// </summary>
    public class Warning : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelWarningLine1;
        private System.Windows.Forms.Label labelWarningLine2;
        private K700Button.k700Button k700ButtonOK;
        /// <summary>
        /// Set on the first OK press and never cleared, so repeated clicks send at most one
        /// acknowledgement or close.
        /// </summary>
        private bool opInProgress;
        private bool outOfInkWarning;
        private System.ComponentModel.IContainer components = null;

        public Warning(string[] warningMessage)
        {
            InitializeComponent();
            WarningMessage = warningMessage;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Matches Warning_Load, where only dialogs that are not out-of-ink subscribe.
                if (!outOfInkWarning)
                    K700Utilities.MeterStatusForDialogsEvent -= new MeterStatusEventHandler(OnMeterStatus);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelWarningLine1 = new System.Windows.Forms.Label();
            this.labelWarningLine2 = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelWarningLine1
            // 
            this.labelWarningLine1.Location = new System.Drawing.Point(20, 20);
            this.labelWarningLine1.Size = new System.Drawing.Size(360, 40);
            this.labelWarningLine1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelWarningLine1.Name = "labelWarningLine1";
            // 
            // labelWarningLine2
            // 
            this.labelWarningLine2.Location = new System.Drawing.Point(20, 65);
            this.labelWarningLine2.Size = new System.Drawing.Size(360, 60);
            this.labelWarningLine2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelWarningLine2.Name = "labelWarningLine2";
            // 
            // k700ButtonOK
            // 
            this.k700ButtonOK.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonOK.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonOK.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonOK.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonOK.ForeColor = System.Drawing.Color.White;
            this.k700ButtonOK.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonOK.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonOK.Location = new System.Drawing.Point(290, 135);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // Warning
            // 
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelWarningLine1);
            this.Controls.Add(this.labelWarningLine2);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "Warning";
            this.Text = Resources.Info_ProductName;
            this.ControlBox = false;
            this.Load += new System.EventHandler(this.Warning_Load);
            this.Shown += new System.EventHandler(this.Warning_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Replaces the two lines shown; [0] and [1] are both read.
        /// </summary>
        public string[] WarningMessage
        {
            set
            {
                outOfInkWarning = (value[0] == Resources.OutOfInkLine1);
                labelWarningLine1.Text = value[0];
                labelWarningLine2.Text = value[1];
            }
        }

        private void Warning_Load(object sender, EventArgs e)
        {
            if (!outOfInkWarning)
                K700Utilities.MeterStatusForDialogsEvent += new MeterStatusEventHandler(OnMeterStatus);
        }

        private void Warning_Shown(object sender, EventArgs e)
        {
            // Brings the dialog forward and puts keyboard focus on OK once it is visible.
            this.Activate();
            k700ButtonOK.Select();
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            if (!opInProgress)
            {
                opInProgress = true;

                if (outOfInkWarning)
                    this.Close();
                else
                    K700Utilities.AcknowledgeWarning();
            }
        }

        public void OnMeterStatus(MeterStatus meterStatus)
        {
            this.Visible = false;
            this.Close();
        }
    }
}
