/*
 * Wait screen shown while the meter changes mode: the constructor picks the message from the
 * requested mode, and the form closes itself with DialogResult.OK three seconds after it is first
 * shown. With no buttons and no control box, the timer is the only way it ends; it does not wait
 * for the meter to report the switch.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;

namespace K700PCGateway
{
    /// <summary>
    /// Wait screen while the meter switches between its proxy-only and full modes; closes by itself.
    /// </summary>
    public class frmSwitchMode : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.Timer timerClose;
        /// <summary>
        /// The timer is added to this container in InitializeComponent, so Dispose disposes the
        /// timer too.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmSwitchMode(ConfiguredFeatures newMode)
        {
            InitializeComponent();
            // Every mode other than ProxyOnly gets the generic message naming the product.
            if (newMode == ConfiguredFeatures.ProxyOnly)
                labelMessage.Text = Resources.Info_ProxyOnly;
            else
                labelMessage.Text = "Your meter is switching to " + Resources.Info_ProductName + ". Please wait...";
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
            this.components = new System.ComponentModel.Container();
            this.labelMessage = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(20, 20);
            this.labelMessage.Size = new System.Drawing.Size(360, 80);
            this.labelMessage.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelMessage.Name = "labelMessage";
            // 
            // timerClose
            // 
            this.timerClose.Interval = 3000;
            this.timerClose.Tick += new System.EventHandler(this.timerClose_Tick);
            // 
            // frmSwitchMode
            // 
            this.ClientSize = new System.Drawing.Size(400, 120);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "frmSwitchMode";
            this.Text = Resources.Info_ProductName;
            this.ControlBox = false;
            this.Shown += new System.EventHandler(this.frmSwitchMode_Shown);
            this.ResumeLayout(false);
        }
        #endregion

        private void frmSwitchMode_Shown(object sender, EventArgs e)
        {
            // Started on Shown, not in the constructor, so the 3000 ms count begins once the
            // message is visible.
            timerClose.Enabled = true;
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopped first so no further Tick fires while the dialog closes.
            timerClose.Enabled = false;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
    }
}
