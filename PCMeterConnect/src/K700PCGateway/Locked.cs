/*
 * Asks for a lock code, checks it locally, then sends it with K700Utilities.UnlockMeter and waits.
 * The answer comes back through the static MeterStatusForDialogsEvent, which the constructor
 * subscribes to and Dispose unsubscribes from. OnMeterStatus then reads the lock state from
 * K700Utilities, and unlockSent links that state to the last send. Unlock ends with
 * DialogResult.OK and Cancel ends with DialogResult.Cancel.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// The meter is locked: the lock code typed here is sent to the meter, and the dialog closes when the
    /// meter reports a status other than locked. A code the meter refuses leaves it locked and says so.
    /// </summary>
    public class Locked : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.TextBox textBoxLockCode;
        private System.Windows.Forms.Label labelError;
        private K700Button.k700Button k700ButtonUnlock;
        private K700Button.k700Button k700ButtonCancel;
        /// <summary>
        /// Set only after a code passes the local checks and is sent, so OnMeterStatus can tell a
        /// refused code from a status update that arrives with no unlock pending.
        /// </summary>
        private bool unlockSent;
        private System.ComponentModel.IContainer components = null;

        public Locked()
        {
            InitializeComponent();
            K700Utilities.MeterStatusForDialogsEvent += new MeterStatusEventHandler(OnMeterStatus);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event is static, so without this removal the disposed form would stay
                // referenced and keep being called; a new delegate for the same method and target
                // removes the one added in the constructor.
                K700Utilities.MeterStatusForDialogsEvent -= new MeterStatusEventHandler(OnMeterStatus);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.textBoxLockCode = new System.Windows.Forms.TextBox();
            this.labelError = new System.Windows.Forms.Label();
            this.k700ButtonUnlock = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 40);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = "Your meter is locked. Enter the lock code to unlock it.";
            // 
            // textBoxLockCode
            // 
            this.textBoxLockCode.Location = new System.Drawing.Point(20, 65);
            this.textBoxLockCode.Size = new System.Drawing.Size(120, 22);
            this.textBoxLockCode.Name = "textBoxLockCode";
            this.textBoxLockCode.PasswordChar = '*';
            this.textBoxLockCode.MaxLength = 8;
            // 
            // labelError
            // 
            this.labelError.Location = new System.Drawing.Point(20, 95);
            this.labelError.Size = new System.Drawing.Size(360, 20);
            this.labelError.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelError.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
            this.labelError.Name = "labelError";
            this.labelError.Text = "";
            // 
            // k700ButtonUnlock
            // 
            this.k700ButtonUnlock.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonUnlock.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonUnlock.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonUnlock.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonUnlock.ForeColor = System.Drawing.Color.White;
            this.k700ButtonUnlock.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonUnlock.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonUnlock.Location = new System.Drawing.Point(190, 125);
            this.k700ButtonUnlock.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonUnlock.Name = "k700ButtonUnlock";
            this.k700ButtonUnlock.Text = "Unlock";
            this.k700ButtonUnlock.ButtonClick += new System.EventHandler(this.k700ButtonUnlock_ButtonClick);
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
            this.k700ButtonCancel.Location = new System.Drawing.Point(290, 125);
            this.k700ButtonCancel.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.Text = "Cancel";
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.k700ButtonCancel_ButtonClick);
            // 
            // Locked
            // 
            this.ClientSize = new System.Drawing.Size(400, 170);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.textBoxLockCode);
            this.Controls.Add(this.labelError);
            this.Controls.Add(this.k700ButtonUnlock);
            this.Controls.Add(this.k700ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "Locked";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonUnlock_ButtonClick(object sender, EventArgs e)
        {
            string code = textBoxLockCode.Text.Trim();
            // The code is trimmed first, so an input of only spaces becomes empty and is rejected
            // here. Nothing is sent, and unlockSent keeps its value.
            if (code.Length == 0 || !K700Utilities.CheckValidDigital(code))
            {
                labelError.Text = Resources.Infor_InvalidLockCode;
                return;
            }
            labelError.Text = "";
            unlockSent = true;
            K700Utilities.UnlockMeter(code);
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void OnMeterStatus(MeterStatus meterStatus)
        {
            // The meterStatus argument is not read; lock state is taken from K700Utilities
            // instead.
            if (!K700Utilities.CheckMeterLocked())
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            else if (unlockSent)
            {
                // Cleared so that only the first locked status after a send reports a refusal;
                // later updates stay silent until the next send.
                unlockSent = false;
                labelError.Text = Resources.Error_InvalidLockCode;
                textBoxLockCode.Text = "";
            }
        }
    }
}
