/*
 * Modal notice that the computer is offline. The caller learns from the ShowDialog result whether
 * the user asked to try again or chose to stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K700OutofBox
{
    /// <summary>
    /// Shown when this computer has no internet connection. Retry returns OK, Close returns Cancel.
    /// </summary>
    public class OOBInternetConnection : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        internal K700Button.k700Button k700ButtonRetry;
        internal K700Button.k700Button k700ButtonClose;

        public OOBInternetConnection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Retry maps to DialogResult.OK, not DialogResult.Retry, so a caller must test for OK to
        /// detect a retry.
        /// </summary>
        private void k700ButtonRetry_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer code

        /// <summary>
        /// Mirrors the download-failure dialog. The client area is 440 by 170, with Retry at x 230
        /// and Close at x 330, ending at 420 like the label.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonRetry = new K700Button.k700Button();
            this.k700ButtonClose = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(20, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(400, 90);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "This computer is not connected to the internet, which setup needs to reach the data centre. Check the network connection, then press Retry.";
            // 
            // k700ButtonRetry
            // 
            this.k700ButtonRetry.BackColor = Color.Transparent;
            this.k700ButtonRetry.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonRetry.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonRetry.DownColor = Color.Blue;
            this.k700ButtonRetry.FocusColor = Color.RoyalBlue;
            this.k700ButtonRetry.ForeColor = Color.White;
            this.k700ButtonRetry.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonRetry.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonRetry.Location = new Point(230, 125);
            this.k700ButtonRetry.Name = "k700ButtonRetry";
            this.k700ButtonRetry.Size = new Size(90, 30);
            this.k700ButtonRetry.TabIndex = 1;
            this.k700ButtonRetry.Text = "Retry";
            this.k700ButtonRetry.ButtonClick += new EventHandler(this.k700ButtonRetry_ButtonClick);
            // 
            // k700ButtonClose
            // 
            this.k700ButtonClose.BackColor = Color.Transparent;
            this.k700ButtonClose.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonClose.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonClose.DownColor = Color.Blue;
            this.k700ButtonClose.FocusColor = Color.RoyalBlue;
            this.k700ButtonClose.ForeColor = Color.White;
            this.k700ButtonClose.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonClose.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonClose.Location = new Point(330, 125);
            this.k700ButtonClose.Name = "k700ButtonClose";
            this.k700ButtonClose.Size = new Size(90, 30);
            this.k700ButtonClose.TabIndex = 2;
            this.k700ButtonClose.Text = "Close";
            this.k700ButtonClose.ButtonClick += new EventHandler(this.k700ButtonClose_ButtonClick);
            // 
            // OOBInternetConnection
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(440, 170);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonRetry);
            this.Controls.Add(this.k700ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OOBInternetConnection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
