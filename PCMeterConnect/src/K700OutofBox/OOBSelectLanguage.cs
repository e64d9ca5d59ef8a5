/*
 * Builds one radio button per language handed in, keeping each LanguageItem in the button's Tag.
 * On OK it reads the checked button back and passes that item's ID to K700Utilities.SelectLanguage
 * before closing with OK. Cancel closes without touching the meter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;

namespace K700OutofBox
{
    /// <summary>
    /// Lists the meter's screen languages. OK sends the checked one to the meter and returns OK;
    /// Cancel returns Cancel.
    /// </summary>
    public class OOBSelectLanguage : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelMessage;
        internal K700Button.k700Button k700ButtonOK;
        internal K700Button.k700Button k700ButtonCancel;
        private System.Windows.Forms.FlowLayoutPanel optionPanel;

        /// <summary>
        /// A null list throws on the languages access. An empty list adds no buttons, so OK sends
        /// nothing yet still returns OK.
        /// </summary>
        public OOBSelectLanguage(LanguageList languageList)
        {
            InitializeComponent();

            foreach (LanguageItem item in languageList.languages)
            {
                RadioButton rad = new RadioButton();
                rad.AutoSize = true;
                rad.Text = item.Name;
                rad.Tag = item;
                // The first language is checked so OK always has a choice.
                rad.Checked = this.optionPanel.Controls.Count == 0;
                this.optionPanel.Controls.Add(rad);
            }
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            // Radio buttons that share one panel are mutually exclusive when clicked, so this loop
            // finds the user's single choice.
            foreach (Control con in this.optionPanel.Controls)
            {
                RadioButton rad = con as RadioButton;
                if (rad != null && rad.Checked)
                {
                    // This call runs before DialogResult is set. If it throws, the dialog stays
                    // open.
                    K700Utilities.SelectLanguage(((LanguageItem)rad.Tag).ID);
                }
            }
            DialogResult = DialogResult.OK;
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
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
        /// The panel runs from y 50 to 170 with AutoScroll on, so long lists scroll instead of
        /// covering the buttons at y 185. Its TabIndex of 3 puts the list after OK and Cancel in
        /// tab order.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.optionPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // optionPanel
            // 
            this.optionPanel.AutoScroll = true;
            this.optionPanel.FlowDirection = FlowDirection.TopDown;
            this.optionPanel.Location = new Point(20, 50);
            this.optionPanel.Name = "optionPanel";
            this.optionPanel.Size = new Size(400, 120);
            this.optionPanel.TabIndex = 3;
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(20, 20);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(400, 24);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "Choose the language of the meter's screen:";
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
            this.k700ButtonOK.Location = new Point(230, 185);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Size = new Size(90, 30);
            this.k700ButtonOK.TabIndex = 1;
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.BackColor = Color.Transparent;
            this.k700ButtonCancel.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonCancel.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonCancel.DownColor = Color.Blue;
            this.k700ButtonCancel.FocusColor = Color.RoyalBlue;
            this.k700ButtonCancel.ForeColor = Color.White;
            this.k700ButtonCancel.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonCancel.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonCancel.Location = new Point(330, 185);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.Size = new Size(90, 30);
            this.k700ButtonCancel.TabIndex = 2;
            this.k700ButtonCancel.Text = "Cancel";
            this.k700ButtonCancel.ButtonClick += new EventHandler(this.k700ButtonCancel_ButtonClick);
            // 
            // OOBSelectLanguage
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(440, 230);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.optionPanel);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.k700ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OOBSelectLanguage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select language";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
