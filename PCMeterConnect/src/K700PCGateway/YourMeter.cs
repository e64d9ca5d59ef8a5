/*
 * Read-only dialog that lists the meter's name, identity, versions, account and postage, built
 * once in the constructor from the values K700Utilities holds at that moment. The text is not
 * refreshed while the dialog is open, so it shows a snapshot; OK closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// About your meter: its name, serial number, PCN, software and protocol versions, account and the
    /// postage in it, as the meter reported them.
    /// </summary>
    public class YourMeter : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelInfo;
        private K700Button.k700Button k700ButtonOK;
        private System.ComponentModel.IContainer components = null;

        public YourMeter()
        {
            // Must run first: labelInfo is created here, and setting its Text before this would
            // throw a NullReferenceException.
            InitializeComponent();
            MeterInfo info = K700Utilities.K700MeterInfo;
            // Falls back to the PCN as the display name when no settings object is loaded;
            // otherwise the configured meter name is localized through GetContentPerLocale.
            string meterName = info.meterPcn;
            if (K700Utilities.objSetting != null)
                meterName = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterName);
            // Seven lines joined with Environment.NewLine into a label of fixed size, so long
            // values wrap inside it; postage is formatted with CurrencyStringFormat.All.
            labelInfo.Text = "Meter: " + meterName + Environment.NewLine +
                             "Serial number: " + info.meterSerialNumber + Environment.NewLine +
                             "PCN: " + info.meterPcn + Environment.NewLine +
                             "Software version: " + info.softwareVersion + Environment.NewLine +
                             "Protocol version: " + info.xmlProtocolVersion + Environment.NewLine +
                             "Account number: " + info.AccountNumber + Environment.NewLine +
                             "Postage in meter: " + K700Utilities.GetCurrencyString(K700Utilities.K700MeterStatus.postageInMeter, K700Utilities.CurrencyStringFormat.All);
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
            this.labelInfo = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(20, 20);
            this.labelTitle.Size = new System.Drawing.Size(360, 22);
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = Resources.Infor_AboutYourMeter;
            // 
            // labelInfo
            // 
            this.labelInfo.Location = new System.Drawing.Point(20, 50);
            this.labelInfo.Size = new System.Drawing.Size(360, 130);
            this.labelInfo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelInfo.Name = "labelInfo";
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
            this.k700ButtonOK.Location = new System.Drawing.Point(290, 190);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // YourMeter
            // 
            this.ClientSize = new System.Drawing.Size(400, 235);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelInfo);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "YourMeter";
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
