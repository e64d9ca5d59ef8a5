/*
 * A fixed modal dialog with one OK button that tells the user the meter's USB connection is
 * missing. The constructor uses label4's resource text as a format string and fills it with the
 * support phone number from settings. It also subscribes to the program's language-change event
 * and reapplies resources when the language changes; Dispose removes that subscription.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700Button;

namespace K700PCGateway
{
    public class USBConnection : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label2;
        private K700Button.k700Button k700ButtonOK;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public USBConnection()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            try
            {
                // An empty number is used when no settings object exists, so the format call still
                // runs.
                string pbSupportPhoneNumber = string.Empty;
                if (K700Utilities.objSetting != null)
                    pbSupportPhoneNumber = K700Utilities.objSetting.pbSupportPhoneNumber;

                label4.Text = string.Format(label4.Text, pbSupportPhoneNumber);
            }
            catch(Exception ex)
            {
                // A text with malformed placeholders makes string.Format throw FormatException; it
                // is logged and the text stays unformatted.
                K700Utilities.WriteMessage(ex.StackTrace + "\n" + ex.Message);
            }

            // The static event holds a reference to this form until Dispose removes the handler.
            Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Removing with a new delegate works because delegates compare equal by target and
            // method; this runs whether or not disposing is true.
            Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);

            if (disposing)
            {
                k700ButtonOK.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBConnection));
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.k700ButtonOK);
            this.panel2.Controls.Add(this.label2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // k700ButtonOK
            // 
            this.k700ButtonOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonOK.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonOK.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonOK.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonOK, "k700ButtonOK");
            this.k700ButtonOK.ForeColor = System.Drawing.Color.White;
            this.k700ButtonOK.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // USBConnection
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USBConnection";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void k700ButtonOK_ButtonClick(object sender, System.EventArgs e)
        {
            // Setting DialogResult closes a form shown with ShowDialog and returns No to the
            // caller.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
        }
    }
}
