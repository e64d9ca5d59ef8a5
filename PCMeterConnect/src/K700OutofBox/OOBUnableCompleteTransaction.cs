/*
 * Modal dialog reporting a failed postage transaction; the caller reads the pressed button from
 * the value ShowDialog returns. InitializeComponent lays out the message and two buttons and hooks
 * each ButtonClick to a handler that sets DialogResult, and setting it closes a modal form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K700OutofBox
{
    /// <summary>
    /// Shown when the postage transaction failed. OK returns OK, Close returns No.
    /// </summary>
    public class OOBUnableCompleteTransaction : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        internal K700Button.k700Button k700ButtonOK;
        internal K700Button.k700Button k700ButtonClose;

        public OOBUnableCompleteTransaction()
        {
            InitializeComponent();
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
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
        /// With ControlBox off the title bar has no close box, so the two buttons are the on-screen
        /// ways to dismiss the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.k700ButtonClose = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(20, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(400, 90);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "The postage transaction could not be completed, and no postage was added to the meter. Press OK to go back to setup, or Close to leave setup.";
            // 
            // k700ButtonOK
            // 
            this.k700ButtonOK.BackColor = Color.Transparent;
            this.k700ButtonOK.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonOK.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonOK.DownColor = Color.Blue;
            this.k700ButtonOK.FocusColor = Color.RoyalBlue;
            this.k700ButtonOK.ForeColor = Color.White;
            this.k700ButtonOK.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonOK.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonOK.Location = new Point(230, 125);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Size = new Size(90, 30);
            this.k700ButtonOK.TabIndex = 1;
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new EventHandler(this.k700ButtonOK_ButtonClick);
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
            // OOBUnableCompleteTransaction
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(440, 170);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.k700ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OOBUnableCompleteTransaction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
