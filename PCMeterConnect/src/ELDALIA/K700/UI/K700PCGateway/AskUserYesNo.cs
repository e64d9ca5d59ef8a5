/*
 * Shows the meter's yes/no question as a fixed dialog with a message label and two custom buttons.
 * Each button's click sets DialogResult, which closes a modal form and gives the answer to the
 * caller. Setting Status replaces the default label text only for the one status it recognises;
 * any other status leaves the text set by InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// Relays a yes/no question the meter shows on its screen. Yes returns Yes, No returns No; the
    /// caller sends the matching key to the meter.
    /// </summary>
    public class AskUserYesNo : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        internal K700Button.k700Button k700ButtonYes;
        internal K700Button.k700Button k700ButtonNo;

        public AskUserYesNo()
        {
            InitializeComponent();
        }

        private void k700ButtonYes_ButtonClick(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult also closes it, so no Close call is
            // needed.
            DialogResult = DialogResult.Yes;
        }

        private void k700ButtonNo_ButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// The status that asks the question. Status 1002 asks whether to quit the setup.
        /// </summary>
        internal K700StatusEnum Status
        {
            // There is no getter. Values other than 1002 change nothing, so a later status does
            // not restore the default message.
            set
            {
                if ((int)value == 1002)
                {
                    this.labelMessage.Text = "Do you want to quit the setup? Press Yes to quit, or No to go on with the setup.";
                }
            }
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
        /// ControlBox is false below, so the title bar has no close button and the two buttons are
        /// the intended way out.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonYes = new K700Button.k700Button();
            this.k700ButtonNo = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(20, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(400, 90);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "The meter asks for your answer on its screen. Press Yes or No to answer it from here.";
            // 
            // k700ButtonYes
            // 
            this.k700ButtonYes.BackColor = Color.Transparent;
            this.k700ButtonYes.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonYes.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonYes.DownColor = Color.Blue;
            this.k700ButtonYes.FocusColor = Color.RoyalBlue;
            this.k700ButtonYes.ForeColor = Color.White;
            this.k700ButtonYes.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonYes.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonYes.Location = new Point(230, 125);
            this.k700ButtonYes.Name = "k700ButtonYes";
            this.k700ButtonYes.Size = new Size(90, 30);
            this.k700ButtonYes.TabIndex = 1;
            this.k700ButtonYes.Text = "Yes";
            this.k700ButtonYes.ButtonClick += new EventHandler(this.k700ButtonYes_ButtonClick);
            // 
            // k700ButtonNo
            // 
            this.k700ButtonNo.BackColor = Color.Transparent;
            this.k700ButtonNo.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonNo.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonNo.DownColor = Color.Blue;
            this.k700ButtonNo.FocusColor = Color.RoyalBlue;
            this.k700ButtonNo.ForeColor = Color.White;
            this.k700ButtonNo.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonNo.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonNo.Location = new Point(330, 125);
            this.k700ButtonNo.Name = "k700ButtonNo";
            this.k700ButtonNo.Size = new Size(90, 30);
            this.k700ButtonNo.TabIndex = 2;
            this.k700ButtonNo.Text = "No";
            this.k700ButtonNo.ButtonClick += new EventHandler(this.k700ButtonNo_ButtonClick);
            // 
            // AskUserYesNo
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(440, 170);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonYes);
            this.Controls.Add(this.k700ButtonNo);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskUserYesNo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Setup";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
