/*
 * Shows contact information whose text is picked per locale from K700Utilities.objSetting,
 * together with an optional email link that is launched through the shell when clicked and an OK
 * button that closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace K700PCGateway {
    public class ContactUs : Form {
        private System.ComponentModel.IContainer components = null;
        private K700Button.k700Button k700ButtonOK;
        private System.Windows.Forms.Label labelContactInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelByEmail;
        private System.Windows.Forms.LinkLabel linkLabelByEmail;

        public ContactUs() {
            InitializeComponent();

            // If no settings object is loaded, the labels keep the text and visibility from the
            // resource file.
            if (K700Utilities.objSetting != null) {
                labelContactInfo.Text = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.pbContactInfo);
                // The email label and the link are shown together or hidden together, driven by
                // the settings flag.
                if (K700Utilities.objSetting.pbContactInfoByEmailNeedHotLink) {
                    linkLabelByEmail.Text = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.pbContactInfoByEmailName);
                    labelByEmail.Visible = true;
                    linkLabelByEmail.Visible = true;
                }
                else {
                    labelByEmail.Visible = false;
                    linkLabelByEmail.Visible = false;
                }
            }
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e) {
            Close();
        }

        private void linkLabelByEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            try {
                // Process.Start hands the locale-specific link string to the shell; any failure is
                // swallowed, so a click that cannot launch anything simply does nothing.
                System.Diagnostics.Process.Start(K700Utilities.GetContentPerLocale(K700Utilities.objSetting.pbContactInfoByEmailLink));
            }
            catch {}
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                k700ButtonOK.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactUs));
            this.labelContactInfo = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelByEmail = new System.Windows.Forms.Label();
            this.linkLabelByEmail = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labelContactInfo
            // 
            resources.ApplyResources(this.labelContactInfo, "labelContactInfo");
            this.labelContactInfo.Name = "labelContactInfo";
            // 
            // k700ButtonOK
            // 
            this.k700ButtonOK.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonOK.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonOK.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonOK.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonOK, "k700ButtonOK");
            this.k700ButtonOK.ForeColor = System.Drawing.Color.White;
            this.k700ButtonOK.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // labelByEmail
            // 
            resources.ApplyResources(this.labelByEmail, "labelByEmail");
            this.labelByEmail.Name = "labelByEmail";
            // 
            // linkLabelByEmail
            // 
            resources.ApplyResources(this.linkLabelByEmail, "linkLabelByEmail");
            this.linkLabelByEmail.Name = "linkLabelByEmail";
            this.linkLabelByEmail.TabStop = true;
            this.linkLabelByEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelByEmail_LinkClicked);
            // 
            // ContactUs
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.linkLabelByEmail);
            this.Controls.Add(this.labelByEmail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelContactInfo);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContactUs";
            this.ResumeLayout(false);
        }
    }
}
