/*
 * Modal dialog that collects a proxy user name and password and passes them to
 * K700Utilities.ApplyProxyAuthenticationSetting. It closes with OK on success, and with Retry on a
 * failed apply or on Cancel. A shared counter in K700Utilities, read once at construction, decides
 * whether the red invalid-credentials label shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using K700Button;
using K700PCGateway;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.Properties;

namespace K700OutofBox
{
    public class OOBProxyAuthenticationSetting : Form
    {
        private IContainer components;
        private Label labelPassword;
        private Label labelName;
        private TextBox textBoxCIC_Password;
        private TextBox textBoxCIC_UserName;
        internal K700Button.k700Button k700ButtonCIC_OK;
        private Label labelInvalidUserNamePassword;
        internal K700Button.k700Button k700ButtonCancel;
        private Label label1;

        public OOBProxyAuthenticationSetting()
        {
            //
            //This call is Required by the Windows Form Designer.
            //
            this.InitializeComponent();

            // The warning shows only when the count exceeds 1: a count of 2 shows it, while 0 or 1
            // hides it.
            if (K700Utilities.iOOBICInputUserNamePasswordCount > 1)
            {
                this.labelInvalidUserNamePassword.Visible = true;
            }
            else
            {
                this.labelInvalidUserNamePassword.Visible = false;
            }
        }

        private void k700ButtonCIC_OK_ButtonClick(object sender, EventArgs e)
        {
            bool bValid = K700Utilities.ApplyProxyAuthenticationSetting(this.textBoxCIC_UserName.Text, this.textBoxCIC_Password.Text);
            if (bValid == true)
            {
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // The message joins the resource error text and the current CIC error code with a
                // single space.
                BuziMessageBox buzipop = new BuziMessageBox(Resources.Error_ApplyProxyAuthenticationSetting + " " + K700Utilities.CICErrorCode);
                buzipop.ShowDialog(this);
                buzipop.Dispose();
                buzipop = null;
                // A failed apply yields Retry, the same result as Cancel, so callers can't tell
                // the two apart by result.
                this.DialogResult = DialogResult.Retry;
            }
            this.Close();
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            // Cancel deliberately reports Retry rather than DialogResult.Cancel.
            this.DialogResult = DialogResult.Retry;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OOBProxyAuthenticationSetting));
            this.labelPassword = new Label();
            this.labelName = new Label();
            this.textBoxCIC_Password = new TextBox();
            this.textBoxCIC_UserName = new TextBox();
            this.k700ButtonCIC_OK = new K700Button.k700Button();
            this.labelInvalidUserNamePassword = new Label();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.label1 = new Label();
            this.SuspendLayout();
            resources.ApplyResources(this.labelPassword, "labelPassword");
            this.labelPassword.Name = "labelPassword";
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            resources.ApplyResources(this.textBoxCIC_Password, "textBoxCIC_Password");
            this.textBoxCIC_Password.Name = "textBoxCIC_Password";
            resources.ApplyResources(this.textBoxCIC_UserName, "textBoxCIC_UserName");
            this.textBoxCIC_UserName.Name = "textBoxCIC_UserName";
            this.k700ButtonCIC_OK.BackColor = Color.Transparent;
            this.k700ButtonCIC_OK.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonCIC_OK.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonCIC_OK.DownColor = Color.Blue;
            this.k700ButtonCIC_OK.FocusColor = Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonCIC_OK, "k700ButtonCIC_OK");
            this.k700ButtonCIC_OK.ForeColor = Color.White;
            this.k700ButtonCIC_OK.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonCIC_OK.Name = "k700ButtonCIC_OK";
            this.k700ButtonCIC_OK.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonCIC_OK.ButtonClick += new EventHandler(this.k700ButtonCIC_OK_ButtonClick);
            resources.ApplyResources(this.labelInvalidUserNamePassword, "labelInvalidUserNamePassword");
            this.labelInvalidUserNamePassword.ForeColor = Color.Red;
            this.labelInvalidUserNamePassword.Name = "labelInvalidUserNamePassword";
            this.k700ButtonCancel.BackColor = Color.Transparent;
            this.k700ButtonCancel.BorderColor = Color.FromArgb(14, 57, 149);
            this.k700ButtonCancel.DashColor = Color.FromArgb(153, 204, 255);
            this.k700ButtonCancel.DownColor = Color.Blue;
            this.k700ButtonCancel.FocusColor = Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonCancel, "k700ButtonCancel");
            this.k700ButtonCancel.ForeColor = Color.White;
            this.k700ButtonCancel.GhostColor = Color.FromArgb(204, 227, 245);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.NormalColor = Color.FromArgb(0, 115, 203);
            this.k700ButtonCancel.ButtonClick += new EventHandler(this.k700ButtonCancel_ButtonClick);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            this.BackColor = Color.White;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.k700ButtonCancel);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.textBoxCIC_Password);
            this.Controls.Add(this.textBoxCIC_UserName);
            this.Controls.Add(this.k700ButtonCIC_OK);
            this.Controls.Add(this.labelInvalidUserNamePassword);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "OOBProxyAuthenticationSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
