namespace MyMeterPanel
{
    partial class EditMeterSettings
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMeterSettings));
            this.labelHighValueWarning = new System.Windows.Forms.Label();
            this.labelDateValueFormat = new System.Windows.Forms.Label();
            this.labelDateTime = new System.Windows.Forms.Label();
            this.labelWeightHold = new System.Windows.Forms.Label();
            this.labelTimeValueFormat = new System.Windows.Forms.Label();
            this.comboBoxWeightHoldValue = new System.Windows.Forms.ComboBox();
            this.labelEnvelopeAds = new System.Windows.Forms.Label();
            this.comboBoxEnvelopeAdsValue = new System.Windows.Forms.ComboBox();
            this.labelInscription = new System.Windows.Forms.Label();
            this.comboBoxInscriptionValue = new System.Windows.Forms.ComboBox();
            this.pictureBoxAds = new System.Windows.Forms.PictureBox();
            this.pictureBoxInscription = new System.Windows.Forms.PictureBox();
            this.labelLowFundsWarning = new System.Windows.Forms.Label();
            this.labelLowFundsWarningCurrSymbol = new System.Windows.Forms.Label();
            this.textBoxLowFundsWarningValue = new System.Windows.Forms.TextBox();
            this.textBoxHighValueWarningValue = new System.Windows.Forms.TextBox();
            this.labelHighValueWarningCurrSymbol = new System.Windows.Forms.Label();
            this.dateTimePickerDateValue = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerTimeValue = new System.Windows.Forms.DateTimePicker();
            this.timerForDateTime = new System.Windows.Forms.Timer(this.components);
            this.k700ButtonCancel = new K700Button.k700Button();
            this.k700ButtonOK = new K700Button.k700Button();
            this.panelPreset = new System.Windows.Forms.Panel();
            this.panelPresetDetails = new System.Windows.Forms.Panel();
            this.comboBoxTypeofFeeValue = new System.Windows.Forms.ComboBox();
            this.comboBoxValueofMailValue = new System.Windows.Forms.ComboBox();
            this.labelTypeofPresetValue = new System.Windows.Forms.Label();
            this.labelDestinationValue = new System.Windows.Forms.Label();
            this.labelPostage = new System.Windows.Forms.Label();
            this.labelDestination = new System.Windows.Forms.Label();
            this.labelValueofMail = new System.Windows.Forms.Label();
            this.labelClassValue = new System.Windows.Forms.Label();
            this.labelClass = new System.Windows.Forms.Label();
            this.labelTypeOfFee = new System.Windows.Forms.Label();
            this.labelTypeOfPreset = new System.Windows.Forms.Label();
            this.labelPostageValue = new System.Windows.Forms.Label();
            this.k700ButtonSavePreset = new K700Button.k700Button();
            this.comboBoxPresetValue = new System.Windows.Forms.ComboBox();
            this.labelPreset = new System.Windows.Forms.Label();
            this.k700ButtonApply = new K700Button.k700Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timerForResp = new System.Windows.Forms.Timer(this.components);
            this.timerForRespStorePreset = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInscription)).BeginInit();
            this.panelPreset.SuspendLayout();
            this.panelPresetDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelHighValueWarning
            // 
            resources.ApplyResources(this.labelHighValueWarning, "labelHighValueWarning");
            this.labelHighValueWarning.Name = "labelHighValueWarning";
            // 
            // labelDateValueFormat
            // 
            resources.ApplyResources(this.labelDateValueFormat, "labelDateValueFormat");
            this.labelDateValueFormat.Name = "labelDateValueFormat";
            this.labelDateValueFormat.Tag = "DateValue";
            // 
            // labelDateTime
            // 
            resources.ApplyResources(this.labelDateTime, "labelDateTime");
            this.labelDateTime.Name = "labelDateTime";
            // 
            // labelWeightHold
            // 
            resources.ApplyResources(this.labelWeightHold, "labelWeightHold");
            this.labelWeightHold.Name = "labelWeightHold";
            // 
            // labelTimeValueFormat
            // 
            resources.ApplyResources(this.labelTimeValueFormat, "labelTimeValueFormat");
            this.labelTimeValueFormat.Name = "labelTimeValueFormat";
            this.labelTimeValueFormat.Tag = "TimeValue";
            // 
            // comboBoxWeightHoldValue
            // 
            this.comboBoxWeightHoldValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWeightHoldValue.FormattingEnabled = true;
            this.comboBoxWeightHoldValue.Items.AddRange(new object[] {
            resources.GetString("comboBoxWeightHoldValue.Items"),
            resources.GetString("comboBoxWeightHoldValue.Items1")});
            resources.ApplyResources(this.comboBoxWeightHoldValue, "comboBoxWeightHoldValue");
            this.comboBoxWeightHoldValue.Name = "comboBoxWeightHoldValue";
            // 
            // labelEnvelopeAds
            // 
            resources.ApplyResources(this.labelEnvelopeAds, "labelEnvelopeAds");
            this.labelEnvelopeAds.Name = "labelEnvelopeAds";
            // 
            // comboBoxEnvelopeAdsValue
            // 
            this.comboBoxEnvelopeAdsValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEnvelopeAdsValue.FormattingEnabled = true;
            this.comboBoxEnvelopeAdsValue.Items.AddRange(new object[] {
            resources.GetString("comboBoxEnvelopeAdsValue.Items"),
            resources.GetString("comboBoxEnvelopeAdsValue.Items1")});
            resources.ApplyResources(this.comboBoxEnvelopeAdsValue, "comboBoxEnvelopeAdsValue");
            this.comboBoxEnvelopeAdsValue.Name = "comboBoxEnvelopeAdsValue";
            this.comboBoxEnvelopeAdsValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxEnvelopeAdsValue_SelectedIndexChanged);
            this.comboBoxEnvelopeAdsValue.Click += new System.EventHandler(this.comboBoxEnvelopeAdsValue_Click);
            // 
            // labelInscription
            // 
            resources.ApplyResources(this.labelInscription, "labelInscription");
            this.labelInscription.Name = "labelInscription";
            // 
            // comboBoxInscriptionValue
            // 
            this.comboBoxInscriptionValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInscriptionValue.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxInscriptionValue, "comboBoxInscriptionValue");
            this.comboBoxInscriptionValue.Name = "comboBoxInscriptionValue";
            this.comboBoxInscriptionValue.SelectedIndexChanged += new System.EventHandler(this.comboBoxInscriptionValue_SelectedIndexChanged);
            this.comboBoxInscriptionValue.Click += new System.EventHandler(this.comboBoxInscriptionValue_Click);
            // 
            // pictureBoxAds
            // 
            this.pictureBoxAds.BackColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.pictureBoxAds, "pictureBoxAds");
            this.pictureBoxAds.Name = "pictureBoxAds";
            this.pictureBoxAds.TabStop = false;
            // 
            // pictureBoxInscription
            // 
            this.pictureBoxInscription.BackColor = System.Drawing.Color.LawnGreen;
            resources.ApplyResources(this.pictureBoxInscription, "pictureBoxInscription");
            this.pictureBoxInscription.Name = "pictureBoxInscription";
            this.pictureBoxInscription.TabStop = false;
            // 
            // labelLowFundsWarning
            // 
            resources.ApplyResources(this.labelLowFundsWarning, "labelLowFundsWarning");
            this.labelLowFundsWarning.Name = "labelLowFundsWarning";
            // 
            // labelLowFundsWarningCurrSymbol
            // 
            resources.ApplyResources(this.labelLowFundsWarningCurrSymbol, "labelLowFundsWarningCurrSymbol");
            this.labelLowFundsWarningCurrSymbol.Name = "labelLowFundsWarningCurrSymbol";
            this.labelLowFundsWarningCurrSymbol.Tag = "";
            // 
            // textBoxLowFundsWarningValue
            // 
            this.textBoxLowFundsWarningValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxLowFundsWarningValue, "textBoxLowFundsWarningValue");
            this.textBoxLowFundsWarningValue.Name = "textBoxLowFundsWarningValue";
            this.textBoxLowFundsWarningValue.TextChanged += new System.EventHandler(this.textBoxLowFundsWarningValue_TextChanged);
            // 
            // textBoxHighValueWarningValue
            // 
            this.textBoxHighValueWarningValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxHighValueWarningValue, "textBoxHighValueWarningValue");
            this.textBoxHighValueWarningValue.Name = "textBoxHighValueWarningValue";
            this.textBoxHighValueWarningValue.TextChanged += new System.EventHandler(this.textBoxHighValueWarningValue_TextChanged);
            // 
            // labelHighValueWarningCurrSymbol
            // 
            resources.ApplyResources(this.labelHighValueWarningCurrSymbol, "labelHighValueWarningCurrSymbol");
            this.labelHighValueWarningCurrSymbol.Name = "labelHighValueWarningCurrSymbol";
            this.labelHighValueWarningCurrSymbol.Tag = "";
            // 
            // dateTimePickerDateValue
            // 
            this.dateTimePickerDateValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dateTimePickerDateValue, "dateTimePickerDateValue");
            this.dateTimePickerDateValue.Name = "dateTimePickerDateValue";
            this.dateTimePickerDateValue.DropDown += new System.EventHandler(this.dateTimePickerDateValue_DropDown);
            this.dateTimePickerDateValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateTimePickerDateValue_KeyDown);
            // 
            // dateTimePickerTimeValue
            // 
            this.dateTimePickerTimeValue.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dateTimePickerTimeValue, "dateTimePickerTimeValue");
            this.dateTimePickerTimeValue.Name = "dateTimePickerTimeValue";
            this.dateTimePickerTimeValue.ShowUpDown = true;
            this.dateTimePickerTimeValue.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dateTimePickerTimeValue_MouseDown);
            this.dateTimePickerTimeValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dateTimePickerTimeValue_KeyDown);
            // 
            // timerForDateTime
            // 
            this.timerForDateTime.Interval = 1000;
            this.timerForDateTime.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // k700ButtonCancel
            // 
            this.k700ButtonCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonCancel.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonCancel.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonCancel.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonCancel, "k700ButtonCancel");
            this.k700ButtonCancel.ForeColor = System.Drawing.Color.White;
            this.k700ButtonCancel.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonCancel.ButtonClick += new System.EventHandler(this.k700ButtonCancel_ButtonClick);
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
            // panelPreset
            // 
            this.panelPreset.Controls.Add(this.panelPresetDetails);
            this.panelPreset.Controls.Add(this.k700ButtonSavePreset);
            this.panelPreset.Controls.Add(this.comboBoxPresetValue);
            this.panelPreset.Controls.Add(this.labelPreset);
            resources.ApplyResources(this.panelPreset, "panelPreset");
            this.panelPreset.Name = "panelPreset";
            // 
            // panelPresetDetails
            // 
            this.panelPresetDetails.Controls.Add(this.comboBoxTypeofFeeValue);
            this.panelPresetDetails.Controls.Add(this.comboBoxValueofMailValue);
            this.panelPresetDetails.Controls.Add(this.labelTypeofPresetValue);
            this.panelPresetDetails.Controls.Add(this.labelDestinationValue);
            this.panelPresetDetails.Controls.Add(this.labelPostage);
            this.panelPresetDetails.Controls.Add(this.labelDestination);
            this.panelPresetDetails.Controls.Add(this.labelValueofMail);
            this.panelPresetDetails.Controls.Add(this.labelClassValue);
            this.panelPresetDetails.Controls.Add(this.labelClass);
            this.panelPresetDetails.Controls.Add(this.labelTypeOfFee);
            this.panelPresetDetails.Controls.Add(this.labelTypeOfPreset);
            this.panelPresetDetails.Controls.Add(this.labelPostageValue);
            resources.ApplyResources(this.panelPresetDetails, "panelPresetDetails");
            this.panelPresetDetails.Name = "panelPresetDetails";
            // 
            // comboBoxTypeofFeeValue
            // 
            this.comboBoxTypeofFeeValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTypeofFeeValue.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxTypeofFeeValue, "comboBoxTypeofFeeValue");
            this.comboBoxTypeofFeeValue.Name = "comboBoxTypeofFeeValue";
            // 
            // comboBoxValueofMailValue
            // 
            this.comboBoxValueofMailValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxValueofMailValue.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxValueofMailValue, "comboBoxValueofMailValue");
            this.comboBoxValueofMailValue.Name = "comboBoxValueofMailValue";
            // 
            // labelTypeofPresetValue
            // 
            resources.ApplyResources(this.labelTypeofPresetValue, "labelTypeofPresetValue");
            this.labelTypeofPresetValue.Name = "labelTypeofPresetValue";
            this.labelTypeofPresetValue.Tag = "";
            // 
            // labelDestinationValue
            // 
            resources.ApplyResources(this.labelDestinationValue, "labelDestinationValue");
            this.labelDestinationValue.Name = "labelDestinationValue";
            this.labelDestinationValue.Tag = "";
            // 
            // labelPostage
            // 
            resources.ApplyResources(this.labelPostage, "labelPostage");
            this.labelPostage.Name = "labelPostage";
            // 
            // labelDestination
            // 
            resources.ApplyResources(this.labelDestination, "labelDestination");
            this.labelDestination.Name = "labelDestination";
            // 
            // labelValueofMail
            // 
            resources.ApplyResources(this.labelValueofMail, "labelValueofMail");
            this.labelValueofMail.Name = "labelValueofMail";
            // 
            // labelClassValue
            // 
            resources.ApplyResources(this.labelClassValue, "labelClassValue");
            this.labelClassValue.Name = "labelClassValue";
            this.labelClassValue.Tag = "";
            // 
            // labelClass
            // 
            resources.ApplyResources(this.labelClass, "labelClass");
            this.labelClass.Name = "labelClass";
            // 
            // labelTypeOfFee
            // 
            resources.ApplyResources(this.labelTypeOfFee, "labelTypeOfFee");
            this.labelTypeOfFee.Name = "labelTypeOfFee";
            // 
            // labelTypeOfPreset
            // 
            resources.ApplyResources(this.labelTypeOfPreset, "labelTypeOfPreset");
            this.labelTypeOfPreset.Name = "labelTypeOfPreset";
            // 
            // labelPostageValue
            // 
            resources.ApplyResources(this.labelPostageValue, "labelPostageValue");
            this.labelPostageValue.Name = "labelPostageValue";
            this.labelPostageValue.Tag = "";
            // 
            // k700ButtonSavePreset
            // 
            this.k700ButtonSavePreset.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonSavePreset.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonSavePreset.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonSavePreset.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonSavePreset, "k700ButtonSavePreset");
            this.k700ButtonSavePreset.ForeColor = System.Drawing.Color.White;
            this.k700ButtonSavePreset.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonSavePreset.Name = "k700ButtonSavePreset";
            this.k700ButtonSavePreset.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonSavePreset.ButtonClick += new System.EventHandler(this.k700ButtonSavePreset_ButtonClick);
            // 
            // comboBoxPresetValue
            // 
            this.comboBoxPresetValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPresetValue.FormattingEnabled = true;
            this.comboBoxPresetValue.Items.AddRange(new object[] {
            resources.GetString("comboBoxPresetValue.Items"),
            resources.GetString("comboBoxPresetValue.Items1")});
            resources.ApplyResources(this.comboBoxPresetValue, "comboBoxPresetValue");
            this.comboBoxPresetValue.Name = "comboBoxPresetValue";
            // 
            // labelPreset
            // 
            resources.ApplyResources(this.labelPreset, "labelPreset");
            this.labelPreset.Name = "labelPreset";
            // 
            // k700ButtonApply
            // 
            this.k700ButtonApply.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonApply.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonApply.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonApply.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonApply, "k700ButtonApply");
            this.k700ButtonApply.ForeColor = System.Drawing.Color.White;
            this.k700ButtonApply.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonApply.Name = "k700ButtonApply";
            this.k700ButtonApply.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonApply.ButtonClick += new System.EventHandler(this.k700ButtonApply_ButtonClick);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timerForResp
            // 
            this.timerForResp.Interval = 1000;
            this.timerForResp.Tick += new System.EventHandler(this.timerForResp_Tick);
            // 
            // timerForRespStorePreset
            // 
            this.timerForRespStorePreset.Interval = 1000;
            this.timerForRespStorePreset.Tick += new System.EventHandler(this.timerForRespStorePreset_Tick);
            // 
            // EditMeterSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.k700ButtonApply);
            this.Controls.Add(this.panelPreset);
            this.Controls.Add(this.dateTimePickerTimeValue);
            this.Controls.Add(this.dateTimePickerDateValue);
            this.Controls.Add(this.textBoxHighValueWarningValue);
            this.Controls.Add(this.labelHighValueWarningCurrSymbol);
            this.Controls.Add(this.textBoxLowFundsWarningValue);
            this.Controls.Add(this.labelLowFundsWarningCurrSymbol);
            this.Controls.Add(this.labelLowFundsWarning);
            this.Controls.Add(this.k700ButtonCancel);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.pictureBoxInscription);
            this.Controls.Add(this.pictureBoxAds);
            this.Controls.Add(this.comboBoxInscriptionValue);
            this.Controls.Add(this.labelInscription);
            this.Controls.Add(this.comboBoxEnvelopeAdsValue);
            this.Controls.Add(this.labelEnvelopeAds);
            this.Controls.Add(this.comboBoxWeightHoldValue);
            this.Controls.Add(this.labelHighValueWarning);
            this.Controls.Add(this.labelDateValueFormat);
            this.Controls.Add(this.labelDateTime);
            this.Controls.Add(this.labelWeightHold);
            this.Controls.Add(this.labelTimeValueFormat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditMeterSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EditMeterSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInscription)).EndInit();
            this.panelPreset.ResumeLayout(false);
            this.panelPreset.PerformLayout();
            this.panelPresetDetails.ResumeLayout(false);
            this.panelPresetDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelHighValueWarning;
        private System.Windows.Forms.Label labelDateValueFormat;
        private System.Windows.Forms.Label labelDateTime;
        private System.Windows.Forms.Label labelWeightHold;
        private System.Windows.Forms.Label labelTimeValueFormat;
        private System.Windows.Forms.ComboBox comboBoxWeightHoldValue;
        private System.Windows.Forms.Label labelEnvelopeAds;
        private System.Windows.Forms.ComboBox comboBoxEnvelopeAdsValue;
        private System.Windows.Forms.Label labelInscription;
        private System.Windows.Forms.ComboBox comboBoxInscriptionValue;
        private System.Windows.Forms.PictureBox pictureBoxAds;
        private System.Windows.Forms.PictureBox pictureBoxInscription;
        private K700Button.k700Button k700ButtonOK;
        private K700Button.k700Button k700ButtonCancel;
        private System.Windows.Forms.Label labelLowFundsWarning;
        private System.Windows.Forms.Label labelLowFundsWarningCurrSymbol;
        private System.Windows.Forms.TextBox textBoxLowFundsWarningValue;
        private System.Windows.Forms.TextBox textBoxHighValueWarningValue;
        private System.Windows.Forms.Label labelHighValueWarningCurrSymbol;
        private System.Windows.Forms.DateTimePicker dateTimePickerDateValue;
        private System.Windows.Forms.DateTimePicker dateTimePickerTimeValue;
        private System.Windows.Forms.Timer timerForDateTime;
        private System.Windows.Forms.Panel panelPreset;
        private System.Windows.Forms.Panel panelPresetDetails;
        private System.Windows.Forms.ComboBox comboBoxTypeofFeeValue;
        private System.Windows.Forms.ComboBox comboBoxValueofMailValue;
        private System.Windows.Forms.Label labelTypeofPresetValue;
        private System.Windows.Forms.Label labelDestinationValue;
        private System.Windows.Forms.Label labelPostage;
        private System.Windows.Forms.Label labelDestination;
        private System.Windows.Forms.Label labelValueofMail;
        private System.Windows.Forms.Label labelClassValue;
        private System.Windows.Forms.Label labelClass;
        private System.Windows.Forms.Label labelTypeOfFee;
        private System.Windows.Forms.Label labelTypeOfPreset;
        private System.Windows.Forms.Label labelPostageValue;
        private K700Button.k700Button k700ButtonSavePreset;
        private System.Windows.Forms.ComboBox comboBoxPresetValue;
        private System.Windows.Forms.Label labelPreset;
        private K700Button.k700Button k700ButtonApply;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerForResp;
        private System.Windows.Forms.Timer timerForRespStorePreset;
    }
}
