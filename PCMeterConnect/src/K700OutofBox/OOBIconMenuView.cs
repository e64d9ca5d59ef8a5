/*
 * Closing information dialog of setup with a single OK button. Pressing it sets DialogResult to
 * OK, which ends a ShowDialog call. ControlBox is off, so there is no title-bar close box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace K700OutofBox
{
    /// <summary>
    /// Shown at the end of setup: tells where the program goes on running.
    /// </summary>
    public class OOBIconMenuView : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        internal K700Button.k700Button k700ButtonOK;

        public OOBIconMenuView()
        {
            InitializeComponent();
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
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
        /// Same 440 by 170 layout as the other setup dialogs, with the lone OK button at x 330 so
        /// that its right edge meets the label's at 420.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(20, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(400, 90);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Setup is complete. The program keeps running in the notification area of the taskbar: right-click its icon there to open its menu, from which you can open the main window, add postage and get help.";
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
            this.k700ButtonOK.Location = new Point(330, 125);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Size = new Size(90, 30);
            this.k700ButtonOK.TabIndex = 1;
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // OOBIconMenuView
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(440, 170);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OOBIconMenuView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup complete";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
