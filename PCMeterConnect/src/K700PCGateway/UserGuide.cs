/*
 * Modal prompt shown when the user guide cannot be found, asking whether to try again; the caller
 * reads the answer from DialogResult, which is Yes or No. Neither button handler calls Close,
 * because setting DialogResult on a form opened with ShowDialog is what closes it.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// The user guide was not found: Yes tries to open it again.
    /// </summary>
    public class UserGuide : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private K700Button.k700Button k700ButtonYes;
        private K700Button.k700Button k700ButtonNo;
        /// <summary>
        /// InitializeComponent never creates a container here, so this stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public UserGuide()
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
            this.k700ButtonYes = new K700Button.k700Button();
            this.k700ButtonNo = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 70);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = Resources.Infor_MAUserGuide + ": the user guide could not be found. Try again?";
            // 
            // k700ButtonYes
            // 
            this.k700ButtonYes.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonYes.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonYes.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonYes.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonYes.ForeColor = System.Drawing.Color.White;
            this.k700ButtonYes.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonYes.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonYes.Location = new System.Drawing.Point(190, 105);
            this.k700ButtonYes.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonYes.Name = "k700ButtonYes";
            this.k700ButtonYes.Text = "Yes";
            this.k700ButtonYes.ButtonClick += new System.EventHandler(this.k700ButtonYes_ButtonClick);
            // 
            // k700ButtonNo
            // 
            this.k700ButtonNo.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonNo.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonNo.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonNo.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonNo.ForeColor = System.Drawing.Color.White;
            this.k700ButtonNo.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonNo.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonNo.Location = new System.Drawing.Point(290, 105);
            this.k700ButtonNo.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonNo.Name = "k700ButtonNo";
            this.k700ButtonNo.Text = "No";
            this.k700ButtonNo.ButtonClick += new System.EventHandler(this.k700ButtonNo_ButtonClick);
            // 
            // UserGuide
            // 
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonYes);
            this.Controls.Add(this.k700ButtonNo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "UserGuide";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonYes_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        /// <summary>
        /// The No button gives DialogResult.No, so callers can tell it apart from the Cancel result
        /// the close box gives.
        /// </summary>
        private void k700ButtonNo_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }
    }
}
