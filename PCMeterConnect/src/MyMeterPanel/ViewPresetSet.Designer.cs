using System.Drawing;
using System.Windows.Forms;

namespace MyMeterPanel
{
    partial class ViewPresetSet
    {
        private ListView listViewPresets;
        private Label labelTypeofPreset;
        private Label labelTypeofPresetValue;
        private Label labelClass;
        private Label labelClassValue;
        private Label labelPostage;
        private Label labelPostageValue;
        private Label labelAccount;
        private Label labelAccountValue;
        private Label labelAd;
        private Label labelAdValue;
        private Label labelInscription;
        private Label labelInscriptionValue;
        private K700Button.k700Button k700ButtonClose;

        private void InitializeComponent()
        {
            this.listViewPresets = new ListView();
            this.labelTypeofPreset = new Label();
            this.labelTypeofPresetValue = new Label();
            this.labelClass = new Label();
            this.labelClassValue = new Label();
            this.labelPostage = new Label();
            this.labelPostageValue = new Label();
            this.labelAccount = new Label();
            this.labelAccountValue = new Label();
            this.labelAd = new Label();
            this.labelAdValue = new Label();
            this.labelInscription = new Label();
            this.labelInscriptionValue = new Label();
            this.k700ButtonClose = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // listViewPresets
            // 
            this.listViewPresets.Columns.Add("No.", 40);
            this.listViewPresets.Columns.Add("Preset", 150);
            this.listViewPresets.FullRowSelect = true;
            this.listViewPresets.HideSelection = false;
            this.listViewPresets.Location = new Point(12, 12);
            this.listViewPresets.MultiSelect = false;
            this.listViewPresets.Name = "listViewPresets";
            this.listViewPresets.Size = new Size(200, 200);
            this.listViewPresets.View = View.Details;
            this.listViewPresets.SelectedIndexChanged += new System.EventHandler(this.listViewPresets_SelectedIndexChanged);
            // 
            // detail labels
            // 
            this.labelTypeofPreset.Location = new Point(225, 12);
            this.labelTypeofPreset.Name = "labelTypeofPreset";
            this.labelTypeofPreset.Size = new Size(95, 20);
            this.labelTypeofPreset.Text = "Type of preset:";
            this.labelTypeofPresetValue.Location = new Point(320, 12);
            this.labelTypeofPresetValue.Name = "labelTypeofPresetValue";
            this.labelTypeofPresetValue.Size = new Size(170, 20);
            this.labelClass.Location = new Point(225, 36);
            this.labelClass.Name = "labelClass";
            this.labelClass.Size = new Size(95, 20);
            this.labelClass.Text = "Class:";
            this.labelClassValue.Location = new Point(320, 36);
            this.labelClassValue.Name = "labelClassValue";
            this.labelClassValue.Size = new Size(170, 20);
            this.labelPostage.Location = new Point(225, 60);
            this.labelPostage.Name = "labelPostage";
            this.labelPostage.Size = new Size(95, 20);
            this.labelPostage.Text = "Postage:";
            this.labelPostageValue.Location = new Point(320, 60);
            this.labelPostageValue.Name = "labelPostageValue";
            this.labelPostageValue.Size = new Size(170, 20);
            this.labelAccount.Location = new Point(225, 84);
            this.labelAccount.Name = "labelAccount";
            this.labelAccount.Size = new Size(95, 20);
            this.labelAccount.Text = "Account:";
            this.labelAccountValue.Location = new Point(320, 84);
            this.labelAccountValue.Name = "labelAccountValue";
            this.labelAccountValue.Size = new Size(170, 20);
            this.labelAd.Location = new Point(225, 108);
            this.labelAd.Name = "labelAd";
            this.labelAd.Size = new Size(95, 20);
            this.labelAd.Text = "Envelope ad:";
            this.labelAdValue.Location = new Point(320, 108);
            this.labelAdValue.Name = "labelAdValue";
            this.labelAdValue.Size = new Size(170, 20);
            this.labelInscription.Location = new Point(225, 132);
            this.labelInscription.Name = "labelInscription";
            this.labelInscription.Size = new Size(95, 20);
            this.labelInscription.Text = "Inscription:";
            this.labelInscriptionValue.Location = new Point(320, 132);
            this.labelInscriptionValue.Name = "labelInscriptionValue";
            this.labelInscriptionValue.Size = new Size(170, 20);
            // 
            // k700ButtonClose
            // 
            this.k700ButtonClose.Name = "k700ButtonClose";
            this.k700ButtonClose.State = K700Button.K700ButtonState.normal;
            this.k700ButtonClose.Text = "Close";
            this.k700ButtonClose.Location = new Point(490 - this.k700ButtonClose.Width, 224);
            this.k700ButtonClose.ButtonClick += new System.EventHandler(this.k700ButtonClose_ButtonClick);
            // 
            // ViewPresetSet
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(502, 262);
            this.Controls.Add(this.listViewPresets);
            this.Controls.Add(this.labelTypeofPreset);
            this.Controls.Add(this.labelTypeofPresetValue);
            this.Controls.Add(this.labelClass);
            this.Controls.Add(this.labelClassValue);
            this.Controls.Add(this.labelPostage);
            this.Controls.Add(this.labelPostageValue);
            this.Controls.Add(this.labelAccount);
            this.Controls.Add(this.labelAccountValue);
            this.Controls.Add(this.labelAd);
            this.Controls.Add(this.labelAdValue);
            this.Controls.Add(this.labelInscription);
            this.Controls.Add(this.labelInscriptionValue);
            this.Controls.Add(this.k700ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewPresetSet";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "View Presets";
            this.Load += new System.EventHandler(this.ViewPresetSet_Load);
            this.ResumeLayout(false);
        }
    }
}
