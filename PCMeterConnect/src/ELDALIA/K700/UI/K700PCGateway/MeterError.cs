/*
 * Shows an error the meter reported: a fixed heading, the status description, and the error code
 * after a resource prefix. The MeterStatus passed in is kept so that the OK handler can decide
 * from its status whether to reboot before closing.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>
    /// A meter error with its description and error code. For a mechanical or electronic error OK asks
    /// the meter to reboot (the main window then ignores the USB loss that the reboot causes).
    /// </summary>
    public class MeterError : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelError;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelErrorCode;
        private K700Button.k700Button k700ButtonOK;
        /// <summary>
        /// Read only by the OK handler. Its description and errorCode are copied into the labels at
        /// construction.
        /// </summary>
        private MeterStatus meterStatus;
        private System.ComponentModel.IContainer components = null;

        public MeterError(MeterStatus meterStatus)
        {
            InitializeComponent();
            this.meterStatus = meterStatus;
            labelDescription.Text = meterStatus.description;
            labelErrorCode.Text = Resources.Error_CodeValue + meterStatus.errorCode;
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
            this.labelError = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelErrorCode = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelError
            // 
            this.labelError.Location = new System.Drawing.Point(20, 20);
            this.labelError.Size = new System.Drawing.Size(360, 45);
            this.labelError.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelError.Name = "labelError";
            this.labelError.Text = Resources.Error_MeterIsError;
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(20, 70);
            this.labelDescription.Size = new System.Drawing.Size(360, 40);
            this.labelDescription.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelDescription.Name = "labelDescription";
            // 
            // labelErrorCode
            // 
            this.labelErrorCode.Location = new System.Drawing.Point(20, 115);
            this.labelErrorCode.Size = new System.Drawing.Size(360, 20);
            this.labelErrorCode.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelErrorCode.Name = "labelErrorCode";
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
            this.k700ButtonOK.Location = new System.Drawing.Point(290, 145);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // MeterError
            // 
            this.ClientSize = new System.Drawing.Size(400, 190);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelErrorCode);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "MeterError";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            // The reboot request goes out before DialogResult is set, while the dialog is still
            // open. Any other status just closes the form.
            if (meterStatus.status == StatusCodes.MechanicalError || meterStatus.status == StatusCodes.ElectronicError)
                K700Utilities.RebootMeter();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
