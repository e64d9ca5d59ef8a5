/*
 * Edits the proxy part of the network settings. The constructor loads the saved settings, or
 * defaults when none load, then fills the controls and runs the enable logic once. On OK it builds
 * a new proxy object from the controls; in manual mode AddProtocol validates and adds HTTP, then
 * HTTPS and FTP, stopping at the first invalid row. The other network fields are copied unchanged
 * from the loaded settings, and the dialog closes with OK only after the save succeeds.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.Core.Modules;

namespace K700PCGateway
{
    /// <summary>
    /// The proxy through which the meter's internet traffic is relayed: none, the system's (Internet
    /// Explorer's) settings, or addresses and ports typed here. Saved in the proxy configuration file.
    /// </summary>
    public class InternetSetting : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.RadioButton radioButtonDirect;
        private System.Windows.Forms.RadioButton radioButtonIE;
        private System.Windows.Forms.RadioButton radioButtonManual;
        private System.Windows.Forms.Label labelHTTP;
        private System.Windows.Forms.TextBox textBoxHTTPAddress;
        private System.Windows.Forms.TextBox textBoxHTTPPort;
        private System.Windows.Forms.Label labelSSL;
        private System.Windows.Forms.TextBox textBoxSSLAddress;
        private System.Windows.Forms.TextBox textBoxSSLPort;
        private System.Windows.Forms.Label labelFTP;
        private System.Windows.Forms.TextBox textBoxFTPAddress;
        private System.Windows.Forms.TextBox textBoxFTPPort;
        private System.Windows.Forms.CheckBox checkBoxUseHttpForAll;
        private System.Windows.Forms.Label labelUserName;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private K700Button.k700Button k700ButtonOK;
        private K700Button.k700Button k700ButtonCancel;
        private NetworkCommSettings settings;
        private System.ComponentModel.IContainer components = null;

        public InternetSetting()
        {
            InitializeComponent();
            // Falls back to an empty settings object when loading returns null, so later code can
            // read settings and its proxy without null checks.
            settings = Utils.LoadMAProxyNetworkSettings();
            if (settings == null)
                settings = new NetworkCommSettings(false, false, new WebProxySettings());
            if (settings.WebProxySetting == null)
                settings.WebProxySetting = new WebProxySettings();

            WebProxySettings proxy = settings.WebProxySetting;
            // If SettingsType matches none of the three values, no radio button is checked, and OK
            // then saves Direct, the last branch of its choice.
            radioButtonDirect.Checked = proxy.SettingsType == (int)EnumWebProxySettingType.Direct;
            radioButtonIE.Checked = proxy.SettingsType == (int)EnumWebProxySettingType.IE;
            radioButtonManual.Checked = proxy.SettingsType == (int)EnumWebProxySettingType.Manual;
            checkBoxUseHttpForAll.Checked = proxy.UseHttpAddressForAll;
            textBoxUserName.Text = proxy.UserName;
            textBoxPassword.Text = proxy.Password;
            // Protocols of other types are ignored; if a type appears twice, the later one wins in
            // the text boxes.
            foreach (Protocol protocol in proxy.Protocols)
            {
                if (protocol.Type == "HTTP")
                    ShowProtocol(protocol, textBoxHTTPAddress, textBoxHTTPPort);
                else if (protocol.Type == "HTTPS")
                    ShowProtocol(protocol, textBoxSSLAddress, textBoxSSLPort);
                else if (protocol.Type == "FTP")
                    ShowProtocol(protocol, textBoxFTPAddress, textBoxFTPPort);
            }
            // CheckedChanged fires only for values that actually changed, so this explicit call
            // makes the enabled state match the loaded choice in every case.
            radioButton_CheckedChanged(this, EventArgs.Empty);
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
            this.radioButtonDirect = new System.Windows.Forms.RadioButton();
            this.radioButtonIE = new System.Windows.Forms.RadioButton();
            this.radioButtonManual = new System.Windows.Forms.RadioButton();
            this.labelHTTP = new System.Windows.Forms.Label();
            this.textBoxHTTPAddress = new System.Windows.Forms.TextBox();
            this.textBoxHTTPPort = new System.Windows.Forms.TextBox();
            this.labelSSL = new System.Windows.Forms.Label();
            this.textBoxSSLAddress = new System.Windows.Forms.TextBox();
            this.textBoxSSLPort = new System.Windows.Forms.TextBox();
            this.labelFTP = new System.Windows.Forms.Label();
            this.textBoxFTPAddress = new System.Windows.Forms.TextBox();
            this.textBoxFTPPort = new System.Windows.Forms.TextBox();
            this.checkBoxUseHttpForAll = new System.Windows.Forms.CheckBox();
            this.labelUserName = new System.Windows.Forms.Label();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.k700ButtonOK = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(20, 15);
            this.labelTitle.Size = new System.Drawing.Size(400, 22);
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = "Internet settings";
            // 
            // radioButtonDirect
            // 
            this.radioButtonDirect.Location = new System.Drawing.Point(20, 45);
            this.radioButtonDirect.Size = new System.Drawing.Size(400, 22);
            this.radioButtonDirect.Name = "radioButtonDirect";
            this.radioButtonDirect.Text = "Connect directly (no proxy)";
            this.radioButtonDirect.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonIE
            // 
            this.radioButtonIE.Location = new System.Drawing.Point(20, 70);
            this.radioButtonIE.Size = new System.Drawing.Size(400, 22);
            this.radioButtonIE.Name = "radioButtonIE";
            this.radioButtonIE.Text = "Use the system's proxy settings";
            this.radioButtonIE.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // radioButtonManual
            // 
            this.radioButtonManual.Location = new System.Drawing.Point(20, 95);
            this.radioButtonManual.Size = new System.Drawing.Size(400, 22);
            this.radioButtonManual.Name = "radioButtonManual";
            this.radioButtonManual.Text = "Use these proxy settings:";
            this.radioButtonManual.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // labelHTTP
            // 
            this.labelHTTP.Location = new System.Drawing.Point(40, 128);
            this.labelHTTP.Size = new System.Drawing.Size(80, 20);
            this.labelHTTP.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelHTTP.Name = "labelHTTP";
            this.labelHTTP.Text = Resources.Infor_ProtocolHTTP;
            // 
            // textBoxHTTPAddress
            // 
            this.textBoxHTTPAddress.Location = new System.Drawing.Point(125, 125);
            this.textBoxHTTPAddress.Size = new System.Drawing.Size(190, 22);
            this.textBoxHTTPAddress.Name = "textBoxHTTPAddress";
            // 
            // textBoxHTTPPort
            // 
            this.textBoxHTTPPort.Location = new System.Drawing.Point(325, 125);
            this.textBoxHTTPPort.Size = new System.Drawing.Size(60, 22);
            this.textBoxHTTPPort.Name = "textBoxHTTPPort";
            // 
            // labelSSL
            // 
            this.labelSSL.Location = new System.Drawing.Point(40, 158);
            this.labelSSL.Size = new System.Drawing.Size(80, 20);
            this.labelSSL.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelSSL.Name = "labelSSL";
            this.labelSSL.Text = Resources.Infor_ProtocolSSL;
            // 
            // textBoxSSLAddress
            // 
            this.textBoxSSLAddress.Location = new System.Drawing.Point(125, 155);
            this.textBoxSSLAddress.Size = new System.Drawing.Size(190, 22);
            this.textBoxSSLAddress.Name = "textBoxSSLAddress";
            // 
            // textBoxSSLPort
            // 
            this.textBoxSSLPort.Location = new System.Drawing.Point(325, 155);
            this.textBoxSSLPort.Size = new System.Drawing.Size(60, 22);
            this.textBoxSSLPort.Name = "textBoxSSLPort";
            // 
            // labelFTP
            // 
            this.labelFTP.Location = new System.Drawing.Point(40, 188);
            this.labelFTP.Size = new System.Drawing.Size(80, 20);
            this.labelFTP.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelFTP.Name = "labelFTP";
            this.labelFTP.Text = Resources.Infor_ProtocolFTP;
            // 
            // textBoxFTPAddress
            // 
            this.textBoxFTPAddress.Location = new System.Drawing.Point(125, 185);
            this.textBoxFTPAddress.Size = new System.Drawing.Size(190, 22);
            this.textBoxFTPAddress.Name = "textBoxFTPAddress";
            // 
            // textBoxFTPPort
            // 
            this.textBoxFTPPort.Location = new System.Drawing.Point(325, 185);
            this.textBoxFTPPort.Size = new System.Drawing.Size(60, 22);
            this.textBoxFTPPort.Name = "textBoxFTPPort";
            // 
            // checkBoxUseHttpForAll
            // 
            this.checkBoxUseHttpForAll.Location = new System.Drawing.Point(40, 215);
            this.checkBoxUseHttpForAll.Size = new System.Drawing.Size(380, 22);
            this.checkBoxUseHttpForAll.Name = "checkBoxUseHttpForAll";
            this.checkBoxUseHttpForAll.Text = "Use the HTTP proxy for all protocols";
            this.checkBoxUseHttpForAll.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // labelUserName
            // 
            this.labelUserName.Location = new System.Drawing.Point(40, 248);
            this.labelUserName.Size = new System.Drawing.Size(80, 20);
            this.labelUserName.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelUserName.Name = "labelUserName";
            this.labelUserName.Text = "User name";
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(125, 245);
            this.textBoxUserName.Size = new System.Drawing.Size(190, 22);
            this.textBoxUserName.Name = "textBoxUserName";
            // 
            // labelPassword
            // 
            this.labelPassword.Location = new System.Drawing.Point(40, 278);
            this.labelPassword.Size = new System.Drawing.Size(80, 20);
            this.labelPassword.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(125, 275);
            this.textBoxPassword.Size = new System.Drawing.Size(190, 22);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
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
            this.k700ButtonOK.Location = new System.Drawing.Point(230, 315);
            this.k700ButtonOK.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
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
            this.k700ButtonCancel.Location = new System.Drawing.Point(330, 315);
            this.k700ButtonCancel.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.Text = "Cancel";
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.k700ButtonCancel_ButtonClick);
            // 
            // InternetSetting
            // 
            this.ClientSize = new System.Drawing.Size(440, 360);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.radioButtonDirect);
            this.Controls.Add(this.radioButtonIE);
            this.Controls.Add(this.radioButtonManual);
            this.Controls.Add(this.labelHTTP);
            this.Controls.Add(this.textBoxHTTPAddress);
            this.Controls.Add(this.textBoxHTTPPort);
            this.Controls.Add(this.labelSSL);
            this.Controls.Add(this.textBoxSSLAddress);
            this.Controls.Add(this.textBoxSSLPort);
            this.Controls.Add(this.labelFTP);
            this.Controls.Add(this.textBoxFTPAddress);
            this.Controls.Add(this.textBoxFTPPort);
            this.Controls.Add(this.checkBoxUseHttpForAll);
            this.Controls.Add(this.labelUserName);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.k700ButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "InternetSetting";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private static void ShowProtocol(Protocol protocol, TextBox address, TextBox port)
        {
            address.Text = protocol.Address;
            port.Text = protocol.Port.ToString();
        }

        /// <summary>
        /// Shared by the three radio buttons and the use-HTTP-for-all box. Example: manual with the
        /// box checked enables the HTTP row and the box but disables the SSL and FTP rows; IE
        /// disables all rows but keeps user name and password enabled, which only Direct disables.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            bool manual = radioButtonManual.Checked;
            textBoxHTTPAddress.Enabled = textBoxHTTPPort.Enabled = checkBoxUseHttpForAll.Enabled = manual;
            textBoxSSLAddress.Enabled = textBoxSSLPort.Enabled = manual && !checkBoxUseHttpForAll.Checked;
            textBoxFTPAddress.Enabled = textBoxFTPPort.Enabled = manual && !checkBoxUseHttpForAll.Checked;
            textBoxUserName.Enabled = textBoxPassword.Enabled = !radioButtonDirect.Checked;
        }

        /// <summary>
        /// Adds one protocol's proxy; an empty row is skipped unless it is required. Shows the row's message
        /// and answers false when the address is no IP address or the port no number from 1 to 65535.
        /// </summary>
        private bool AddProtocol(WebProxySettings proxy, string type, TextBox address, TextBox port, bool required,
                                 string addressError, string portError)
        {
            string addr = address.Text.Trim();
            string portText = port.Text.Trim();
            // An optional row left fully blank adds nothing; a row with only one field filled
            // still goes on to validation.
            if (!required && addr.Length == 0 && portText.Length == 0)
                return true;
            // The address is checked before the port, so a row with both wrong shows only the
            // address message and focuses the address box.
            if (!K700Utilities.CheckIpAddressValid(addr))
            {
                ShowError(addressError, address);
                return false;
            }
            int portNumber;
            // Digits too many for an int make TryParse fail rather than throw; the range check
            // then rejects 0 and, for example, 70000.
            if (portText.Length == 0 || !K700Utilities.CheckValidDigital(portText) ||
                !int.TryParse(portText, out portNumber) || portNumber < 1 || portNumber > 65535)
            {
                ShowError(portError, port);
                return false;
            }
            proxy.AddProtocols(new Protocol(type, addr, portNumber));
            return true;
        }

        /// <summary>
        /// The message box is modal to this form, so focus moves to the faulty control only after
        /// it is dismissed; the form stays open because DialogResult is not set.
        /// </summary>
        private void ShowError(string message, Control control)
        {
            BuziMessageBox box = new BuziMessageBox(message);
            box.ShowDialog(this);
            box.Dispose();
            control.Focus();
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            EnumWebProxySettingType type = radioButtonManual.Checked ? EnumWebProxySettingType.Manual :
                                           (radioButtonIE.Checked ? EnumWebProxySettingType.IE : EnumWebProxySettingType.Direct);
            // Unlike the user name, the password is not trimmed. Both are read even when their
            // boxes are disabled, so the text shown under Direct is saved too.
            WebProxySettings proxy = new WebProxySettings(type, textBoxUserName.Text.Trim(), textBoxPassword.Text, checkBoxUseHttpForAll.Checked);
            if (type == EnumWebProxySettingType.Manual)
            {
                // When the HTTP proxy serves all protocols, the SSL and FTP rows are neither
                // checked nor saved, even if filled.
                bool others = !checkBoxUseHttpForAll.Checked;
                if (!AddProtocol(proxy, "HTTP", textBoxHTTPAddress, textBoxHTTPPort, true,
                                 Resources.Error_HTTPProxyAddressNotValid, Resources.Error_HTTPProxyPortNotValid))
                    return;
                if (others && !AddProtocol(proxy, "HTTPS", textBoxSSLAddress, textBoxSSLPort, false,
                                           Resources.Error_SSLProxyAddressNotValid, Resources.Error_SSLProxyPortNotValid))
                    return;
                if (others && !AddProtocol(proxy, "FTP", textBoxFTPAddress, textBoxFTPPort, false,
                                           Resources.Error_FTPProxyAddressNotValid, Resources.Error_FTPProxyPortNotValid))
                    return;
            }

            NetworkCommSettings newSettings = new NetworkCommSettings(settings.ChunkedHttpTransferEncoding, settings.ActiveFtp, proxy, settings.DownloadType);
            // On a failed save the form stays open with the entered values, so the user can retry
            // or cancel.
            if (Utils.SaveMAProxyNetworkSettings(newSettings))
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            else
                ShowError("The internet settings could not be saved.", k700ButtonOK);
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
