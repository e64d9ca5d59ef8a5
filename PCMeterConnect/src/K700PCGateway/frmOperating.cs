/*
 * Confirmation dialog shown when exit is requested while a meter operation runs. OK returns
 * DialogResult.OK and the Exit button returns DialogResult.Cancel, which the caller reads to
 * decide whether to quit; setting DialogResult is what closes the form.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// Exit was chosen while a meter operation runs: OK keeps the program, Exit (Cancel) ends it anyway.
    /// </summary>
    public class frmOperating : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private K700Button.k700Button k700ButtonOK;
        private K700Button.k700Button k700ButtonExit;
        /// <summary>
        /// Never assigned, so it remains null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmOperating()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.k700ButtonExit = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 70);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = Resources.Infor_OperationInProgress;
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
            this.k700ButtonOK.Location = new System.Drawing.Point(190, 105);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // k700ButtonExit
            // 
            this.k700ButtonExit.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonExit.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonExit.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonExit.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonExit.ForeColor = System.Drawing.Color.White;
            this.k700ButtonExit.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonExit.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonExit.Location = new System.Drawing.Point(290, 105);
            this.k700ButtonExit.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonExit.Name = "k700ButtonExit";
            this.k700ButtonExit.Text = Resources.Infor_Exit;
            this.k700ButtonExit.ButtonClick += new System.EventHandler(this.k700ButtonExit_ButtonClick);
            // 
            // frmOperating
            // 
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.k700ButtonExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "frmOperating";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Exit is reported as Cancel, not as a result of its own, so callers must test for Cancel
        /// to detect it.
        /// </summary>
        private void k700ButtonExit_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
