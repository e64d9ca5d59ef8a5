/*
 * Error dialog for a data centre request that failed: a fixed title from resources, the
 * description taken from the MeterCommandResult, and an OK button that only closes it. Nothing
 * else from the result is kept.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// The data centre could not be reached or refused a request; shows the driver's description.
    /// </summary>
    public class ServerException : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelDescription;
        private K700Button.k700Button k700ButtonOK;
        private System.ComponentModel.IContainer components = null;

        public ServerException(MeterCommandResult res)
        {
            InitializeComponent();
            // Only description is used. The label is fixed at 360 by 60 pixels, so longer text is
            // cut off.
            labelDescription.Text = res.description;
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
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(20, 20);
            this.labelTitle.Size = new System.Drawing.Size(360, 40);
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = Resources.Title_UnableToConnectToGalvatoBrivetoSystems;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(20, 65);
            this.labelDescription.Size = new System.Drawing.Size(360, 60);
            this.labelDescription.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelDescription.Name = "labelDescription";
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
            this.k700ButtonOK.Location = new System.Drawing.Point(290, 135);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // ServerException
            // 
            this.ClientSize = new System.Drawing.Size(400, 180);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "ServerException";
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
