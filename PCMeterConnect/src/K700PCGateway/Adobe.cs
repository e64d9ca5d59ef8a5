/*
 * Modal prompt with three choices, shown when no program opens PDF documents; the caller acts on
 * the value ShowDialog returns. InitializeComponent hooks each button's ButtonClick to a handler
 * that sets a distinct DialogResult, Yes, Ignore or Cancel, and setting it closes the modal form.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// No program opens PDF documents: Yes gets Adobe Reader, Ignore opens the document's web page anyway.
    /// </summary>
    public class Adobe : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private K700Button.k700Button k700ButtonGetReader;
        private K700Button.k700Button k700ButtonOpen;
        private K700Button.k700Button k700ButtonCancel;
        private System.ComponentModel.IContainer components = null;

        public Adobe()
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
        /// Unlike the setup dialogs the control box stays on, and closing a modal form from its
        /// title bar yields Cancel, the same result as the Cancel button.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.k700ButtonGetReader = new K700Button.k700Button();
            this.k700ButtonOpen = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(400, 70);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = "Adobe Reader is needed to open this document.";
            // 
            // k700ButtonGetReader
            // 
            this.k700ButtonGetReader.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonGetReader.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonGetReader.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonGetReader.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonGetReader.ForeColor = System.Drawing.Color.White;
            this.k700ButtonGetReader.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonGetReader.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonGetReader.Location = new System.Drawing.Point(20, 105);
            this.k700ButtonGetReader.Size = new System.Drawing.Size(180, 30);
            this.k700ButtonGetReader.Name = "k700ButtonGetReader";
            this.k700ButtonGetReader.Text = "Get Adobe Reader";
            this.k700ButtonGetReader.ButtonClick += new System.EventHandler(this.k700ButtonGetReader_ButtonClick);
            // 
            // k700ButtonOpen
            // 
            this.k700ButtonOpen.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonOpen.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonOpen.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonOpen.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonOpen.ForeColor = System.Drawing.Color.White;
            this.k700ButtonOpen.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonOpen.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonOpen.Location = new System.Drawing.Point(210, 105);
            this.k700ButtonOpen.Size = new System.Drawing.Size(100, 30);
            this.k700ButtonOpen.Name = "k700ButtonOpen";
            this.k700ButtonOpen.Text = "Open";
            this.k700ButtonOpen.ButtonClick += new System.EventHandler(this.k700ButtonOpen_ButtonClick);
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonCancel.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonCancel.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonCancel.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonCancel.ForeColor = System.Drawing.Color.White;
            this.k700ButtonCancel.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonCancel.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonCancel.Location = new System.Drawing.Point(320, 105);
            this.k700ButtonCancel.Size = new System.Drawing.Size(100, 30);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.Text = "Cancel";
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.k700ButtonCancel_ButtonClick);
            // 
            // Adobe
            // 
            this.ClientSize = new System.Drawing.Size(440, 150);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonGetReader);
            this.Controls.Add(this.k700ButtonOpen);
            this.Controls.Add(this.k700ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "Adobe";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonGetReader_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        private void k700ButtonOpen_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
