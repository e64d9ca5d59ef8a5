/*
 * Three constructors share InitializeComponent and Init. The message-only form uses the product
 * name as caption and shows OK. The two-string form takes its own caption. The (message, buttons)
 * form chooses the buttons. All three buttons are always built; Init shows either Yes and No or OK
 * alone. On Shown the form activates itself and focuses whichever button comes first.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// The program's message box: a message with OK, or with Yes and No (buttons = 1), whose answer the
    /// caller reads from DialogResult. The caption, when given, is the window title.
    /// </summary>
    public class BuziMessageBox : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private K700Button.k700Button k700ButtonYes;
        private K700Button.k700Button k700ButtonNo;
        /// <summary>
        /// This button sits at the same point as k700ButtonNo. Init makes only one of the two
        /// visible at a time.
        /// </summary>
        private K700Button.k700Button k700ButtonOK;
        private System.ComponentModel.IContainer components = null;

        public BuziMessageBox(string message)
        {
            InitializeComponent();
            Init(Resources.Info_ProductName, message, 0);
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
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 80);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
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
            // BuziMessageBox
            // 
            this.ClientSize = new System.Drawing.Size(400, 150);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonYes);
            this.Controls.Add(this.k700ButtonNo);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "BuziMessageBox";
            this.Text = Resources.Info_ProductName;
            this.Shown += new System.EventHandler(this.BuziMessageBox_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        public BuziMessageBox(string caption, string message)
        {
            InitializeComponent();
            Init(caption, message, 0);
        }

        public BuziMessageBox(string message, int buttons)
        {
            InitializeComponent();
            Init(Resources.Info_ProductName, message, buttons);
        }

        private void Init(string caption, string message, int buttons)
        {
            // Replaces the product-name title that InitializeComponent sets.
            this.Text = caption;
            labelMessage.Text = message;
            // Only 1 selects Yes and No. Zero and every other value, negative ones included, give
            // OK alone.
            bool yesNo = (buttons == 1);
            k700ButtonYes.Visible = yesNo;
            k700ButtonNo.Visible = yesNo;
            k700ButtonOK.Visible = !yesNo;
        }

        private void BuziMessageBox_Shown(object sender, EventArgs e)
        {
            // Activate brings the box to the front so that the Select call below gives it keyboard
            // focus.
            this.Activate();
            if (k700ButtonOK.Visible)
                k700ButtonOK.Select();
            else
                k700ButtonYes.Select();
        }

        private void k700ButtonYes_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        private void k700ButtonNo_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
