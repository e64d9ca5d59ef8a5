using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.UI.Properties;

namespace ELDALIA.K700.UI.K700PCGateway {
    internal class AboutBox : Form {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Label labelCompanyName;
        private K700Button.k700Button k700ButtonOK;
        private System.Windows.Forms.Label labelVersion;
        private K700Button.k700Button k700Button1;

        public AboutBox() {
            InitializeComponent();
            
            labelProductName.Text = AssemblyProduct;
            // Resources.Infor_Version is a format string whose {0} receives the version text from
            // K700Utilities, not from the assembly's version attribute.
            labelVersion.Text = String.Format(Resources.Infor_Version, AssemblyVersion);
            labelCopyright.Text = AssemblyCopyright;
            labelCompanyName.Text = AssemblyCompany;

            // These three subscriptions are on static events, so they keep this form reachable and
            // its handlers running until AboutBox_FormClosing removes them.
            K700Utilities.USBConnectionEvent += new YesNo(K700Utilities_USBConnectionEvent);
            K700Utilities.MeterInfoEvent += new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent); 
        }

        /// <summary>
        /// The meterInfo argument is not read; each time meter info arrives, the protocol check is
        /// repeated to show or hide the log button.
        /// </summary>
        private void K700Utilities_MeterInfoEvent(ELDALIA.K700.MeterInterface.MeterInfo meterInfo) {
            if (K700Utilities.CheckProtocolVersion()) {
                k700Button1.Visible = true;
            }
            else {
                k700Button1.Visible = false;
            }
        }

        /// <summary>
        /// toggle carries the USB connection state: true enables the log button and false greys it
        /// out, while its visibility is left alone.
        /// </summary>
        private void K700Utilities_USBConnectionEvent(bool toggle)
        {
            if (toggle)
            {
                k700Button1.Enabled = true;
            }
            else
            {
                k700Button1.Enabled = false;
            }
        }

        /// <summary>
        /// Reapplies localized resources to this open form whenever the program's language changes.
        /// </summary>
        void Program_ChangeLanguageEvent() {
            K700Utilities.ApplyResource(this);
        }

        #region Assembly Attribute Accessors

        /// <summary>
        /// Falls back to the assembly file name without extension when there is no title attribute
        /// or its title is empty; the other accessors return an empty string instead.
        /// </summary>
        public string AssemblyTitle {
            get {
                // Get all Title attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // If there is at least one Title attribute
                if (attributes.Length > 0) {
                    // Select the first one
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // If it is not an empty string, return it
                    if (titleAttribute.Title != "") {
                        return titleAttribute.Title;
                    }
                }
                // If there was no Title attribute, or if the Title attribute was the empty string, return the .exe name
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get
            {
                return K700Utilities.AssemblyVersionString;
            }
        }

        public string AssemblyDescription {
            get {
                // Get all Description attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // If there aren't any Description attributes, return an empty string
                if (attributes.Length == 0) {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct {
            get {
                // Get all Product attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // If there aren't any Product attributes, return an empty string
                if (attributes.Length == 0) {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright {
            get {
                // Get all Copyright attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // If there aren't any Copyright attributes, return an empty string
                if (attributes.Length == 0) {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany {
            get {
                // Get all Company attributes on this assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // If there aren't any Company attributes, return an empty string
                if (attributes.Length == 0) {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// Sets the starting button state from current values, because the event handlers only
        /// change it when their events fire. Focus goes to OK first. Visibility is decided before
        /// the enabled state, and a hidden button keeps whatever Enabled value it already had.
        /// </summary>
        private void AboutBox_Shown(object sender, EventArgs e) {
            k700ButtonOK.Select();

            if (K700Utilities.CheckProtocolVersion())
            {
                k700Button1.Visible = true;

                if (K700Utilities.USBConnection)
                {
                    k700Button1.Enabled = true;
                }
                else
                {
                    k700Button1.Enabled = false;
                }
            }
            else {
                k700Button1.Visible = false;
            }
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e) {
            
            Close();
        }

        private void AboutBox_FormClosing(object sender, FormClosingEventArgs e) {
            // Removing a newly created delegate works because delegate equality compares the
            // target object and method, so it matches the instance added in the constructor.
            Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);

            K700Utilities.USBConnectionEvent -= new YesNo(K700Utilities_USBConnectionEvent);
            K700Utilities.MeterInfoEvent -= new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
        }

        /// <summary>
        /// Opens the meter log file dialog modally only when this form has an owner and a USB
        /// connection is present; otherwise the click does nothing. Any exception is caught and its
        /// stack trace is passed to K700Utilities.WriteMessage, so the About box stays open.
        /// </summary>
        private void k700Button1_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (this.Owner != null)
                {
                    if (K700Utilities.USBConnection)
                    {
                        frmGetFile getFileDlg = new frmGetFile(FileTypes.MeterLogFile);
                        if (getFileDlg.ShowDialog() == DialogResult.OK)
                        {
                            getFileDlg.Dispose();
                            getFileDlg = null;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                K700Utilities.WriteMessage(exp.StackTrace);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The OK button is disposed explicitly before the container and the base form.
                k700ButtonOK.Dispose();
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's text, position and size come from this form's resource file through
        /// ApplyResources, keyed by control name; the colors of both custom buttons are set in code
        /// and match each other.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.labelCompanyName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.k700Button1 = new K700Button.k700Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // labelProductName
            // 
            resources.ApplyResources(this.labelProductName, "labelProductName");
            this.labelProductName.Name = "labelProductName";
            // 
            // labelCopyright
            // 
            resources.ApplyResources(this.labelCopyright, "labelCopyright");
            this.labelCopyright.Name = "labelCopyright";
            // 
            // labelCompanyName
            // 
            resources.ApplyResources(this.labelCompanyName, "labelCompanyName");
            this.labelCompanyName.Name = "labelCompanyName";
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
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
            // k700Button1
            // 
            this.k700Button1.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700Button1.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700Button1.DownColor = System.Drawing.Color.Blue;
            this.k700Button1.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700Button1, "k700Button1");
            this.k700Button1.ForeColor = System.Drawing.Color.White;
            this.k700Button1.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700Button1.Name = "k700Button1";
            this.k700Button1.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700Button1.ButtonClick += new System.EventHandler(this.k700Button1_ButtonClick);
            // 
            // AboutBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.k700Button1);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.labelCompanyName);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = true;
            this.Shown += new System.EventHandler(this.AboutBox_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AboutBox_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
