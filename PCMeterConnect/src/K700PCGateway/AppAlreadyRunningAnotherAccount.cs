/*
 * Modal notice with one OK button whose message text and window title both come from resources.
 * Pressing OK sets DialogResult to OK, which closes the modal form and makes ShowDialog return OK.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// A second start while the program runs under another user account.
    /// </summary>
    public class AppAlreadyRunningAnotherAccount : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private K700Button.k700Button k700ButtonOK;
        private System.ComponentModel.IContainer components = null;

        public AppAlreadyRunningAnotherAccount()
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
        /// <summary>
        /// The OK button at x=290 with width 90 ends at 380, leaving a 20-pixel right margin in the
        /// 400-wide client area that matches the label's 20-pixel left inset.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 80);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = Resources.Error_AlreadyRunningOnOtherAcct;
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
            this.k700ButtonOK.Location = new System.Drawing.Point(290, 105);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // AppAlreadyRunningAnotherAccount
            // 
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "AppAlreadyRunningAnotherAccount";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
