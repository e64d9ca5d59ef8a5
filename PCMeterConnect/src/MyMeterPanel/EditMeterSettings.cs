/*
 * Lets the user view and change a connected meter's settings: envelope ad, inscription, preset
 * mode, low-funds and high-value warning amounts, weight holder, and date and time. Each change is
 * sent back through K700Utilities. On load, a chain of meter event handlers each fills its
 * controls, records the shown value as its "original" baseline, and issues the next request: meter
 * info, preset list, funds report, preset details when the meter has presets, weight holder, then
 * date. On Apply or OK, submit sends only the settings that differ from their baselines and clears
 * one response flag per request; the matching response handler sets that flag again and appends
 * any error text to a shared message. A one-second timer polls the flags, shows the collected
 * messages once every answer is in, and gives up after sixty polls. Saving a preset follows the
 * same pattern with its own flag, message and timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using System.Threading;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.Properties;
using Properties = ELDALIA.K700.UI.Properties;

namespace MyMeterPanel
{
    public partial class EditMeterSettings : Form
    {
        /// <summary>
        /// Number of ticks each response timer waits before giving up. With the 1000 ms intervals
        /// set in the designer, both timers report a timeout on tick 61, about a minute after the
        /// request.
        /// </summary>
        private const int LIMIT_NO_RESP = 60;

        /// <summary>
        /// Baselines as last reported by the meter or accepted in a meter answer; submit sends a
        /// setting only when its control differs from these. The ad and inscription baselines hold
        /// trimmed graphic names, and the preset and weight-hold baselines hold combo indices.
        /// </summary>
        private string originalAdValue = string.Empty;
        private string originalInscriptionValue = string.Empty;
        private int originalPresetValue;
        private int originalWeighHoldValue;
        private double originalLowFundsWarningValue;
        private double originalHighValueWarningValue;
        /// <summary>
        /// Set when the user starts editing the date or time picker by key, drop-down or mouse,
        /// which also freezes the ticking clock. submit sends a value only while its flag is set,
        /// then clears it.
        /// </summary>
        private bool isDateChanged;
        private bool isTimeChanged;
        /// <summary>
        /// The button that started the last submit; CheckRespStatus closes the form only when that
        /// button was OK.
        /// </summary>
        private object buttonSender;
        /// <summary>
        /// One flag per kind of request, where true means no answer is awaited. submit clears a
        /// flag when it sends that request and the matching response handler sets it again. The
        /// flags start true, so settings that are not sent never hold up CheckRespStatus.
        /// </summary>
        private bool isEnablePresetResp = true;
        private bool isSetFundsInfoResp = true;
        private bool isSetWHResp = true;
        private bool isSetDateResp = true;
        private bool isSetTimeResp = true;
        private bool isSetAdResp = true;
        private bool isSetInscriptionResp = true;
        /// <summary>
        /// Error texts from all response handlers of the current submit, each followed by a newline
        /// and carriage return; shown together in one dialog and then emptied.
        /// </summary>
        private string respMessage = string.Empty;
        /// <summary>
        /// Ticks of timerForResp since the current submit; reset to zero when every answer is in or
        /// when the wait times out.
        /// </summary>
        private int countCheckNoResp;

        /// <summary>
        /// Waiting state for the Save Preset button, kept apart from the Apply/OK state so a preset
        /// store and a submit are awaited independently.
        /// </summary>
        private bool isStorePresetResp = true;
        private string respMessageStorePreset = string.Empty;
        private int countCheckNoRespStorePreset;

        /// <summary>
        /// Graphics catalogue supplied by the caller, keyed by string, used to fill the ad and
        /// inscription lists and to draw their previews. Every use checks it for null; when it is
        /// null only the blank entries are offered.
        /// </summary>
        private CGraphics _graphics = null;

        /// <summary>
        /// Builds the controls first so the handlers can reach them, then subscribes to the static
        /// K700Utilities events. Dispose removes each of these subscriptions, so any handler added
        /// here needs a matching removal there.
        /// </summary>
        public EditMeterSettings(CGraphics graphics)
        {
            InitializeComponent();
            _graphics = graphics;

            K700Utilities.PresetListEvent += new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
            K700Utilities.MeterInfoEvent += new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            K700Utilities.FundsReportEvent += new OverallEventHandler<FundsReport>(K700Utilities_FundsReportEvent);
            K700Utilities.PresetInfoEvent += new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
            K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
            K700Utilities.USBConnectionEvent += new YesNo(K700Utilities_USBConnectionEvent);
            K700Utilities.StorePresetRespEvent += new OverallEventHandler<K700StorePresetStatus>(K700Utilities_StorePresetRespEvent);
            K700Utilities.EnablePresetRespEvent += new OverallEventHandler<K700EnablePresetStatus>(K700Utilities_EnablePresetRespEvent);
            K700Utilities.SetWeightHolderRespEvent += new OverallEventHandler<SetWHStatus>(K700Utilities_SetWeightHolderRespEvent);
            K700Utilities.SetDateRespEvent += new OverallEventHandler<SetDateResp>(K700Utilities_SetDateRespEvent);
            K700Utilities.SetTimeResultEvent += new OverallEventHandler<K700SetTimeStatus>(K700Utilities_SetTimeResultEvent);
            K700Utilities.SetFundsInfoResultEvent += new OverallEventHandler<K700FundsInfoStatus>(K700Utilities_SetFundsInfoResultEvent);
            K700Utilities.SelectAdRespEvent += new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectAdRespEvent);
            K700Utilities.SelectInscriptionRespEvent += new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectInscriptionRespEvent);
            K700Utilities.WeightHolderEvent += new OverallEventHandler<WeightHolderStatus>(K700Utilities_WeightHolderEvent);
            K700Utilities.ReportMeterDateEvent += new OverallEventHandler<MeterDate>(K700Utilities_ReportMeterDateEvent);

            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent +=
                new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        /// <summary>
        /// Puts the meter's printed date and current time into the pickers, only when Status is 0.
        /// The time text is lower-cased and its a/p markers are expanded so DateTime.Parse can read
        /// it; for example "10:30a" becomes "10:30 AM". Every 'a' or 'p' in the string is replaced,
        /// and parsing uses the current culture.
        /// </summary>
        void K700Utilities_ReportMeterDateEvent(MeterDate tObject)
        {
            if (tObject.Status == 0)
            {
                dateTimePickerDateValue.Value = DateTime.Parse(tObject.PrintedDate);

                string dateString = tObject.CurrentTime.ToLower();
                dateString = dateString.Replace("a", " AM");
                dateString = dateString.Replace("p", " PM");
                dateTimePickerTimeValue.Value = DateTime.Parse(dateString);
            }
        }

        /// <summary>
        /// Unsubscribes from every static event before the usual component disposal, so the static
        /// events stop calling handlers on the closed form. A new delegate with the same target and
        /// method removes the one added in the constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            K700Utilities.PresetListEvent -= new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
            K700Utilities.MeterInfoEvent -= new MeterInfoEventHandler(K700Utilities_MeterInfoEvent);
            K700Utilities.FundsReportEvent -= new OverallEventHandler<FundsReport>(K700Utilities_FundsReportEvent);
            K700Utilities.PresetInfoEvent -= new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
            K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
            K700Utilities.USBConnectionEvent -= new YesNo(K700Utilities_USBConnectionEvent);
            K700Utilities.StorePresetRespEvent -= new OverallEventHandler<K700StorePresetStatus>(K700Utilities_StorePresetRespEvent);
            K700Utilities.EnablePresetRespEvent -= new OverallEventHandler<K700EnablePresetStatus>(K700Utilities_EnablePresetRespEvent);
            K700Utilities.SetWeightHolderRespEvent -= new OverallEventHandler<SetWHStatus>(K700Utilities_SetWeightHolderRespEvent);
            K700Utilities.SetDateRespEvent -= new OverallEventHandler<SetDateResp>(K700Utilities_SetDateRespEvent);
            K700Utilities.SetTimeResultEvent -= new OverallEventHandler<K700SetTimeStatus>(K700Utilities_SetTimeResultEvent);
            K700Utilities.SetFundsInfoResultEvent -= new OverallEventHandler<K700FundsInfoStatus>(K700Utilities_SetFundsInfoResultEvent);
            K700Utilities.SelectAdRespEvent -= new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectAdRespEvent);
            K700Utilities.SelectInscriptionRespEvent -= new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectInscriptionRespEvent);
            K700Utilities.WeightHolderEvent -= new OverallEventHandler<WeightHolderStatus>(K700Utilities_WeightHolderEvent);
            K700Utilities.ReportMeterDateEvent -= new OverallEventHandler<MeterDate>(K700Utilities_ReportMeterDateEvent);
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -=
                new ChangeLanguageDelegate(Program_ChangeLanguageEvent);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Event Processing

        /// <summary>
        /// Reloads the form's localized resources whenever the application language changes.
        /// </summary>
        void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
        }

        /// <summary>
        /// Maps the weight holder state to the Yes/No combo, with index 1 for Yes and 0 for No, and
        /// records the result as the baseline. It then asks for the meter date, the last step of
        /// the loading chain. Any other status leaves the selection as it was, and that index
        /// becomes the baseline.
        /// </summary>
        private void K700Utilities_WeightHolderEvent(WeightHolderStatus tObject)
        {
            switch (tObject)
            {
                case WeightHolderStatus.Connected:
                    comboBoxWeightHoldValue.SelectedIndex = 1;//Yes
                    break;
                case WeightHolderStatus.Disconnected:
                    comboBoxWeightHoldValue.SelectedIndex = 0;//No
                    break;
            }
            originalWeighHoldValue = this.comboBoxWeightHoldValue.SelectedIndex;

            K700Utilities.ReportDate();
        }

        /// <summary>
        /// Closes the form as soon as the USB connection is reported lost, that is when toggle is
        /// false.
        /// </summary>
        private void K700Utilities_USBConnectionEvent(bool toggle)
        {
            if (!toggle)
                Close();
        }

        private void K700Utilities_MeterStatusEvent(MeterStatus meterStatus)
        {
        }

        /// <summary>
        /// First link of the loading chain, answering GetMeterInfo from Load. It applies the
        /// meter's date and time display formats and currency symbol, rebuilds the ad and
        /// inscription lists, and then requests the preset list. An exception is only logged, and
        /// any request after the failing step is not sent.
        /// </summary>
        private void K700Utilities_MeterInfoEvent(MeterInfo meterInfo)
        {
            try
            {
                string tempString = K700Utilities.GetDateFormat(meterInfo.dateFormat, meterInfo.dateSeparator);
                this.labelDateValueFormat.Text = tempString;
                this.dateTimePickerDateValue.Format = DateTimePickerFormat.Custom;
                this.dateTimePickerDateValue.CustomFormat = tempString;

                this.dateTimePickerTimeValue.Format = DateTimePickerFormat.Custom;
                // The 12-hour format shows the hour with an AM/PM designator; otherwise 24-hour
                // hours are shown.
                if (meterInfo.timeFormat == TimeFormat.TimeFormat12)
                {
                    this.labelTimeValueFormat.Text = Properties.Resources.TimeFormat12;
                    this.dateTimePickerTimeValue.CustomFormat = "hh:mm tt";
                }
                else
                {
                    this.labelTimeValueFormat.Text = Properties.Resources.TimeFormat24;
                    this.dateTimePickerTimeValue.CustomFormat = "HH:mm";
                }

                this.labelLowFundsWarningCurrSymbol.Text = meterInfo.currencySymbol;
                this.labelHighValueWarningCurrSymbol.Text = meterInfo.currencySymbol;

                // Update infomation of Envelope Ads ComboBox
                this.comboBoxEnvelopeAdsValue.Items.Clear();
                // Insert a blank Ad to cleer current Envelope Ad
                this.comboBoxEnvelopeAdsValue.Items.Add(" ");

                this.comboBoxInscriptionValue.Items.Clear();
                // Insert a blank Inscription to cleer current Inscription
                this.comboBoxInscriptionValue.Items.Add(" ");
                // Each ad or inscription graphic becomes one combo entry after the blank entry at
                // index 0, and other graphic types are skipped. Keys are copied to an array first
                // and each graphic is looked up by key. The entry whose ImageID matches the
                // meter's current ad or inscription is selected, its trimmed name becomes the
                // baseline and its preview is drawn. Setting SelectedIndex here also raises the
                // combo's SelectedIndexChanged handler.
                if (_graphics != null)
                {
                    int count = _graphics.graphicsList.Keys.Count;
                    string[] list = new string[count];
                    _graphics.graphicsList.Keys.CopyTo(list, 0);

                    for (int i = 0; i < list.Length; i++)
                    {
                        CGraphicsComponent graphics = _graphics.graphicsList[list[i]];

                        if (graphics.GraphicsType == GraphicsTypeEnum.ADSlogan)
                        {
                            int newIndex = this.comboBoxEnvelopeAdsValue.Items.Add(graphics.GraphicsName);

                            if (graphics.ImageID == K700Utilities.K700MeterInfo.currentAd)
                            {
                                this.comboBoxEnvelopeAdsValue.SelectedIndex = newIndex;
                                originalAdValue = graphics.GraphicsName.Trim();

                                // The preview is rendered from the stored image data at the
                                // graphic's own width and height.
                                ADGraphics ad = new ADGraphics(graphics.ImageData);
                                ad.Width = graphics.Width;
                                ad.Height = graphics.Height;
                                pictureBoxAds.Image = ad.DrawGraphics();
                            }
                        }
                        else if (graphics.GraphicsType == GraphicsTypeEnum.Inscription)
                        {
                            int newIndex = this.comboBoxInscriptionValue.Items.Add(graphics.GraphicsName);

                            if (graphics.ImageID == K700Utilities.K700MeterInfo.currentInscription)
                            {
                                this.comboBoxInscriptionValue.SelectedIndex = newIndex;
                                originalInscriptionValue = graphics.GraphicsName.Trim();

                                ADGraphics ad = new ADGraphics(graphics.ImageData);
                                ad.Width = graphics.Width;
                                ad.Height = graphics.Height;
                                pictureBoxInscription.Image = ad.DrawGraphics();
                            }
                        }
                    }
                }

                // Next request in the loading chain; its answer is handled by
                // K700Utilities_PresetListEvent.
                K700Utilities.GetMeterPreset();
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows both warning amounts and makes them the baselines; setting Text runs the
        /// TextChanged validators. When the meter supports presets, the chain continues with the
        /// details of preset 0, whose handler then asks for weight holder info. Otherwise the chain
        /// goes straight to weight holder info.
        /// </summary>
        private void K700Utilities_FundsReportEvent(FundsReport fundsReport)
        {
            this.textBoxLowFundsWarningValue.Text = fundsReport.LFundsWarning.ToString();
            this.textBoxHighValueWarningValue.Text = fundsReport.HValueWarning.ToString();

            originalLowFundsWarningValue = fundsReport.LFundsWarning;
            originalHighValueWarningValue = fundsReport.HValueWarning;

            if (K700Utilities.K700MeterInfo.FeatureStatus.Presets)
                K700Utilities.GetMeterPreset("0");
            else
                K700Utilities.GetWHInfo();
        }

        /// <summary>
        /// Selects the Enable/Disable entry by casting the status to an int, so the combo's two
        /// designer items must follow the order of those enum values. The details panel and the
        /// Save Preset button are shown only when presets are enabled. Any other status leaves the
        /// selection unchanged; in every case the index becomes the baseline and the funds report
        /// is requested.
        /// </summary>
        internal void K700Utilities_PresetListEvent(K700PresetLst presetList)
        {
            if (presetList.presetStatus == K700PresetStatus.Disable)
            {
                this.comboBoxPresetValue.SelectedIndex = (int)K700PresetStatus.Disable;
                this.panelPresetDetails.Enabled = false;
                this.panelPresetDetails.Visible = false;
                this.k700ButtonSavePreset.Enabled = false;
            }
            else if (presetList.presetStatus == K700PresetStatus.Enable)
            {
                this.comboBoxPresetValue.SelectedIndex = (int)K700PresetStatus.Enable;
                this.panelPresetDetails.Enabled = true;
                this.panelPresetDetails.Visible = true;
                this.k700ButtonSavePreset.Enabled = true;
            }

            originalPresetValue = this.comboBoxPresetValue.SelectedIndex;

            K700Utilities.GetFundsReport();
        }

        /// <summary>
        /// Fills the preset details only while the panel is visible, which is while presets are
        /// enabled. Destination shows the first non-empty value of country name, country code, zip
        /// and zone, in that order; if all are empty the label keeps its text. Each fee adds its
        /// name and its value to the two combos at the same index. Weight holder info is requested
        /// whether or not the panel was filled.
        /// </summary>
        internal void K700Utilities_PresetInfoEvent(K700PresetInfo presetInfo)
        {
            if (this.panelPresetDetails.Visible)
            {
                this.labelTypeofPresetValue.Text = K700Utilities.GetPresetPrintModeDesc(presetInfo.PrintMode);
                this.labelClassValue.Text = presetInfo.ClassName;
                this.labelPostageValue.Text = presetInfo.Postage.ToString();

                if (presetInfo.DestCountryName != string.Empty)
                    this.labelDestinationValue.Text = presetInfo.DestCountryName;
                else if (presetInfo.DestCountryCode != string.Empty)
                    this.labelDestinationValue.Text = presetInfo.DestCountryCode;
                else if (presetInfo.DestZip != string.Empty)
                    this.labelDestinationValue.Text = presetInfo.DestZip;
                else if (presetInfo.DestZone != string.Empty)
                    this.labelDestinationValue.Text = presetInfo.DestZone;

                foreach (K700FeeNamePair feeList in presetInfo.FeeList)
                {
                    this.comboBoxTypeofFeeValue.Items.Add(feeList.Name);
                    this.comboBoxValueofMailValue.Items.Add(feeList.Value);
                }
            }

            K700Utilities.GetWHInfo();
        }

        /// <summary>
        /// Answer to EnablePrest from submit. OK shows or hides the details to match the current
        /// selection, asking for the details of preset 0 when enabling, and accepts the selection
        /// as the baseline. Fail hides the details, and CannotDisable only reports. An unlisted
        /// status keeps the unknown-response text, and the flag is set whatever the status.
        /// </summary>
        internal void K700Utilities_EnablePresetRespEvent(K700EnablePresetStatus EPresetStatus)
        {
            string message = Properties.Resources.Infor_UnknownResponse;

            switch (EPresetStatus)
            {
                case K700EnablePresetStatus.OK:
                    message = string.Empty;
                    if (this.comboBoxPresetValue.SelectedIndex == (int)K700PresetStatus.Enable)
                    {
                        K700Utilities.GetMeterPreset("0");
                        this.panelPresetDetails.Enabled = true;
                        this.panelPresetDetails.Visible = true;
                        this.k700ButtonSavePreset.Enabled = true;
                    }
                    else
                    {
                        this.panelPresetDetails.Enabled = false;
                        this.panelPresetDetails.Visible = false;
                        this.k700ButtonSavePreset.Enabled = false;
                    }
                    originalPresetValue = this.comboBoxPresetValue.SelectedIndex;
                    break;

                case K700EnablePresetStatus.Fail:
                    message = Properties.Resources.Infor_EnablePresetStatusGeneralError;
                    this.panelPresetDetails.Enabled = false;
                    this.panelPresetDetails.Visible = false;
                    this.k700ButtonSavePreset.Enabled = false;
                    break;

                case K700EnablePresetStatus.CannotDisable:
                    message = Properties.Resources.Infor_EnablePresetStatusCannotDisable;
                    break;

            }

            isEnablePresetResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        /// <summary>
        /// Answer to StorePreset from the Save Preset button. OK adds nothing, each known failure
        /// adds its own text, and an unlisted status adds the unknown-response text. It sets
        /// isStorePresetResp, so only the preset timer reacts to it.
        /// </summary>
        private void K700Utilities_StorePresetRespEvent(K700StorePresetStatus tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;
            switch (tObject)
            {
                case K700StorePresetStatus.OK:
                    message = string.Empty;
                    break;

                case K700StorePresetStatus.Fail:
                    message = Properties.Resources.Infor_StorePresetStatusError;
                    break;

                case K700StorePresetStatus.KIPChangeNotAllowed:
                    message = Properties.Resources.Infor_StorePresetStatusKIPNotAllowed;
                    break;

                case K700StorePresetStatus.MWEChangeNotAllowed:
                    message = Properties.Resources.Infor_StorePresetStatusMWENotAllowed;
                    break;

                case K700StorePresetStatus.KIPChangeNotAllowedInNormal:
                    message = Properties.Resources.Infor_StorePresetStatusKIPNotAllowedInNormal;
                    break;
            }

            isStorePresetResp = true;

            if (message != string.Empty)
                respMessageStorePreset += message + "\n\r";
        }

        /// <summary>
        /// Answer to SetDate. On success the date no longer counts as edited and the picker clock
        /// restarts from the value the user chose. The forward-limit, back-limit and failure
        /// statuses each add their own text, and the flag is always set so the submit can finish.
        /// </summary>
        private void K700Utilities_SetDateRespEvent(SetDateResp tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;

            switch (tObject.status)
            {
                case K700SetTimeStatus.TimeStatusOK:
                    message = string.Empty;
                    this.isDateChanged = false;
                    this.timerForDateTime.Start();
                    break;

                case K700SetTimeStatus.TimeStatusForwardTimeExceedLimit:
                    message = Properties.Resources.Infor_SetDateStatusDateLimitExceedForward_message;
                    break;

                case K700SetTimeStatus.TimeStatusBackTimeExceedLimit:
                    message = Properties.Resources.Infor_SetDateStatusDateLimitExceedBack_message;
                    break;

                case K700SetTimeStatus.TimeStatusFail:// failure case
                    message = Properties.Resources.Infor_SetDateStatusFail_message;
                    break;
            }

            isSetDateResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        /// <summary>
        /// Answer to SetTime, handled like the date answer: success clears the edit flag and
        /// restarts the one-second clock, while limit or failure statuses add a message.
        /// </summary>
        private void K700Utilities_SetTimeResultEvent(K700SetTimeStatus tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;

            switch (tObject)
            {
                case K700SetTimeStatus.TimeStatusOK:  // set time action is completed successful
                    message = string.Empty;
                    this.isTimeChanged = false;
                    this.timerForDateTime.Start();
                    break;

                case K700SetTimeStatus.TimeStatusForwardTimeExceedLimit:  // the time exceeds the forward time setting limit
                    message = Properties.Resources.Infor_SetTimeStatusTimeLimitExceedForward_message;
                    break;

                case K700SetTimeStatus.TimeStatusBackTimeExceedLimit:  // the time exceeds the back time setting limit
                    message = Properties.Resources.Infor_SetTimeStatusTimeLimitExceedBack_message;
                    break;

                case K700SetTimeStatus.TimeStatusFail:
                    message = Properties.Resources.Infor_SetTimeStatusFail_message;
                    break;
            }

            isSetTimeResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        /// <summary>
        /// Answer to SetFundsInfo. On OK the text boxes are parsed again to become the new
        /// baselines; an empty box keeps its old baseline, and a parse failure is swallowed, so
        /// boxes after the failing one keep their old baselines. Range and failure statuses add
        /// their own messages.
        /// </summary>
        private void K700Utilities_SetFundsInfoResultEvent(K700FundsInfoStatus tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;

            switch (tObject)
            {
                case K700FundsInfoStatus.OK:
                    message = string.Empty;
                    try
                    {
                        if (this.textBoxLowFundsWarningValue.Text.Trim().Length > 0)
                            originalLowFundsWarningValue = double.Parse(this.textBoxLowFundsWarningValue.Text.Trim());
                        if (this.textBoxHighValueWarningValue.Text.Trim().Length > 0)
                            originalHighValueWarningValue = double.Parse(this.textBoxHighValueWarningValue.Text.Trim());
                    }
                    catch { }
                    break;

                case K700FundsInfoStatus.HighValueOutRange:
                    message = Properties.Resources.Infor_FundsInfoStatusHighValueOutRange;
                    break;

                case K700FundsInfoStatus.LowValueOutRange:
                    message = Properties.Resources.Infor_FundsInfoStatusLowValueOutRange;
                    break;

                case K700FundsInfoStatus.BothOutRange:
                    message = Properties.Resources.Infor_FundsInfoStatusBothOutRange;
                    break;

                case K700FundsInfoStatus.Fail:
                    message = Properties.Resources.Infor_FundsInfoStatusFail;
                    break;
            }

            isSetFundsInfoResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        /// <summary>
        /// Answer to SelectAd; on OK the trimmed combo text becomes the ad baseline, and on Fail a
        /// message is added.
        /// </summary>
        private void K700Utilities_SelectAdRespEvent(K700AdInscriptionStatus tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;

            switch (tObject)
            {
                case K700AdInscriptionStatus.OK:
                    message = string.Empty;
                    this.originalAdValue = this.comboBoxEnvelopeAdsValue.Text.Trim();
                    break;

                case K700AdInscriptionStatus.Fail:
                    message = Properties.Resources.Infor_SetAdStatusFail;
                    break;

            }

            isSetAdResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        /// <summary>
        /// Answer to SelectInscription; on OK the trimmed combo text becomes the inscription
        /// baseline, and on Fail a message is added.
        /// </summary>
        private void K700Utilities_SelectInscriptionRespEvent(K700AdInscriptionStatus tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;
            switch (tObject)
            {
                case K700AdInscriptionStatus.OK:
                    message = string.Empty;
                    this.originalInscriptionValue = this.comboBoxInscriptionValue.Text.Trim();
                    break;

                case K700AdInscriptionStatus.Fail:
                    message = Properties.Resources.Infor_SetInscriptionStatusFail;
                    break;
            }

            isSetInscriptionResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        /// <summary>
        /// Answer to SetWH; on OK the current Yes/No index becomes the baseline, and an unsupported
        /// holder or a failure adds its own message.
        /// </summary>
        private void K700Utilities_SetWeightHolderRespEvent(SetWHStatus tObject)
        {
            string message = Properties.Resources.Infor_UnknownResponse;
            switch (tObject)
            {
                case SetWHStatus.OK:  // Set action is completed successful
                    message = string.Empty;
                    this.originalWeighHoldValue = this.comboBoxWeightHoldValue.SelectedIndex;
                    break;

                case SetWHStatus.WHNotSupport:  // Weight Holder Not Supported
                    message = Properties.Resources.Infor_SetWHStatusNotSupport;
                    break;

                case SetWHStatus.Fail:  // Fail
                    message = Properties.Resources.Infor_SetWHStatusFail;
                    break;
            }

            isSetWHResp = true;

            if (message != string.Empty)
                respMessage += message + "\n\r";
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// Seeds both pickers with the PC clock and starts the one-second timer so they keep
        /// running until the meter's own date arrives. It then starts the loading chain with
        /// GetMeterInfo, and any exception is shown in a message box.
        /// </summary>
        private void EditMeterSettings_Load(object sender, EventArgs e)
        {
            try
            {
                this.dateTimePickerDateValue.Value = System.DateTime.Now;
                this.dateTimePickerTimeValue.Value = System.DateTime.Now;

                this.timerForDateTime.Enabled = true;

                K700Utilities.GetMeterInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }           
        }

        /// <summary>
        /// Advances both pickers by one second per tick so the shown date and time keep running;
        /// for example 10:30:59 becomes 10:31:00. Editing either picker stops this timer, and a
        /// successful date or time answer restarts it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            dateTimePickerDateValue.Value = dateTimePickerDateValue.Value.AddSeconds(1);
            dateTimePickerTimeValue.Value = dateTimePickerTimeValue.Value.AddSeconds(1);
        }

        #endregion

        /// <summary>
        /// Keeps the fee-name and fee-value combos on the same index, since each fee's name and
        /// value are added at matching positions.
        /// </summary>
        private void comboBoxTypeofFeeValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxValueofMailValue.SelectedIndex = this.comboBoxTypeofFeeValue.SelectedIndex;
        }

        private void comboBoxValueofMailValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxTypeofFeeValue.SelectedIndex = this.comboBoxValueofMailValue.SelectedIndex;
        }

        /// <summary>
        /// A key press in the date picker marks the date as edited and freezes the clock so the
        /// next tick does not move the user's value.
        /// </summary>
        private void dateTimePickerDateValue_KeyDown(object sender, KeyEventArgs e)
        {
            timerForDateTime.Stop();
            this.isDateChanged = true;
        }

        /// <summary>
        /// Opening the calendar counts as editing the date, in the same way as a key press.
        /// </summary>
        private void dateTimePickerDateValue_DropDown(object sender, EventArgs e)
        {
            timerForDateTime.Stop();
            this.isDateChanged = true;
        }

        /// <summary>
        /// A key press or mouse press in the time picker marks the time as edited and stops the
        /// clock.
        /// </summary>
        private void dateTimePickerTimeValue_KeyDown(object sender, KeyEventArgs e)
        {
            timerForDateTime.Stop();
            this.isTimeChanged = true;
        }

        private void dateTimePickerTimeValue_MouseDown(object sender, MouseEventArgs e)
        {
            timerForDateTime.Stop();
            this.isTimeChanged = true;
        }

        /// <summary>
        /// Checks the low-funds box on every change: empty text is accepted, and any other text
        /// must pass double.Parse in the current culture. On failure the box turns pink while a
        /// topmost dialog explains, then the text is reset to the baseline. That reset runs this
        /// handler again with a parseable value, which sets the colour back to white. For example,
        /// "12x" returns to the last accepted amount.
        /// </summary>
        private void textBoxLowFundsWarningValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                //Reset background color
                ((TextBox)sender).BackColor = Color.FromArgb(255, 255, 255);

                // Check Content is number
                if (string.Empty != ((TextBox)sender).Text)
                {
                    double tempVlaue = double.Parse(((TextBox)sender).Text);
                }
            }
            catch (Exception)
            {
                // Change background color
                ((TextBox)sender).BackColor = Color.FromArgb(255, 217, 236);

                InvalidValue formInvalidValue = new InvalidValue(Properties.Resources.Infor_LowFundsWarningMustBeNumber);
                formInvalidValue.TopMost = true;
                formInvalidValue.ShowDialog();
                // Restore to Origin Value
                ((TextBox)sender).Text = originalLowFundsWarningValue.ToString();
            }
        }

        /// <summary>
        /// Same check as the low-funds box, but a failure restores the high-value baseline.
        /// </summary>
        private void textBoxHighValueWarningValue_TextChanged(object sender, EventArgs e)
        {
            try
            {
                //Reset background color
                ((TextBox)sender).BackColor = Color.FromArgb(255, 255, 255);

                // Check Content is number
                if (string.Empty != ((TextBox)sender).Text)
                {
                    double tempVlaue = double.Parse(((TextBox)sender).Text);
                }
            }
            catch
            {
                // Change background color
                ((TextBox)sender).BackColor = Color.FromArgb(255, 217, 236);

                InvalidValue formInvalidValue = new InvalidValue(Properties.Resources.Infor_HighValueWarningMustBeNumber);
                formInvalidValue.TopMost = true;
                formInvalidValue.ShowDialog();

                // Restore to Origin Value
                ((TextBox)sender).Text = originalHighValueWarningValue.ToString();
            }
        }

        private void comboBoxEnvelopeAdsValue_Click(object sender, EventArgs e)
        {
        }

        private void comboBoxInscriptionValue_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Redraws the ad preview for the chosen name. A NUL is appended to the combo text before
        /// trimmed names are compared with the catalogue, and the first match is drawn. If nothing
        /// matches and the entry is not the blank one, MissingPresetData lets the user pick a
        /// graphic, whose ID is sent at once with SelectAd when the dialog returns OK. The preview
        /// is then emptied.
        /// </summary>
        private void comboBoxEnvelopeAdsValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string selectItemText = comboBoxEnvelopeAdsValue.Text + "\0";
                bool find = false;

                if (_graphics != null)
                {
                    int count = _graphics.graphicsList.Keys.Count;
                    string[] list = new string[count];
                    _graphics.graphicsList.Keys.CopyTo(list, 0);
                    foreach (string index in list)
                    {
                        CGraphicsComponent graphics = _graphics.graphicsList[index];
                        if (graphics.GraphicsName.Trim().Equals(selectItemText.Trim()))
                        {
                            find = true;
                            ADGraphics ad = new ADGraphics(graphics.ImageData);
                            ad.Width = graphics.Width;
                            ad.Height = graphics.Height;
                            pictureBoxAds.Image = ad.DrawGraphics();
                            break;
                        }
                    }

                    if (!find)
                    {
                        if (!selectItemText.Trim().Equals("\0"))
                        {
                            MissingPresetData formMissingAd = new MissingPresetData(_graphics);
                            formMissingAd.ShowDialog();
                            if (formMissingAd.DialogResult == DialogResult.OK)
                            {
                                int selectID = formMissingAd.SelectID;
                                // Download Ad Logo to Meter
                                K700Utilities.SelectAd(selectID);
                                formMissingAd.Dispose(); formMissingAd = null;
                            }
                        }
                        pictureBoxAds.Image = null;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Redraws the inscription preview, and a blank entry clears it. Names are compared as for
        /// the ad, but every matching entry is drawn, so the last match stays shown; when nothing
        /// matches, the previous image stays.
        /// </summary>
        private void comboBoxInscriptionValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (comboBoxInscriptionValue.Text.Trim().Length > 0)
                {
                    string itemselectedtext = comboBoxInscriptionValue.Text + "\0";

                    if (_graphics != null)
                    {
                        int count = _graphics.graphicsList.Keys.Count;
                        string[] list = new string[count];
                        _graphics.graphicsList.Keys.CopyTo(list, 0);
                        foreach (string index in list)
                        {
                            CGraphicsComponent graphics = _graphics.graphicsList[index];
                            if (graphics.GraphicsName.Trim().Equals(itemselectedtext.Trim()))
                            {
                                ADGraphics ad = new ADGraphics(graphics.ImageData);
                                ad.Width = graphics.Width;
                                ad.Height = graphics.Height;
                                pictureBoxInscription.Image = ad.DrawGraphics();
                            }
                        }
                    }
                }
                else
                {
                    pictureBoxInscription.Image = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Closes without sending anything that has not already been sent.
        /// </summary>
        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sends the changes; the form stays open after the answers arrive because CheckRespStatus
        /// closes it only for OK.
        /// </summary>
        private void k700ButtonApply_ButtonClick(object sender, EventArgs e)
        {
            submit();
            buttonSender = sender;
        }

        /// <summary>
        /// Same as Apply, but CheckRespStatus closes the form once every answer is in.
        /// </summary>
        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            submit();
            buttonSender = sender;
        }

        /// <summary>
        /// Disables Apply and OK, then sends one request for each setting that differs from its
        /// baseline and clears that setting's response flag. The order is preset mode, warning
        /// amounts, weight holder, date, time, ad, inscription. Finally it starts the timer that
        /// polls CheckRespStatus.
        /// </summary>
        private void submit()
        {
            //Lock control and prepare receiving st
            k700ButtonApply.Enabled = false;
            k700ButtonOK.Enabled = false;

            if (comboBoxPresetValue.SelectedIndex != originalPresetValue)
                // Notify and lock UI
            {
                // The selected combo index is passed as is, which is the same number as the enum
                // value used in K700Utilities_PresetListEvent.
                K700Utilities.EnablePrest(comboBoxPresetValue.SelectedIndex);
                isEnablePresetResp = false;
            }

            // Both amounts are sent together, and only when both boxes are non-empty and at least
            // one differs from its baseline. For example, changing low from 10 to 15 with high
            // left at 500 sends 15 and 500.
            if (textBoxHighValueWarningValue.Text.Trim().Length > 0 && textBoxLowFundsWarningValue.Text.Trim().Length > 0)
            {
                if (originalLowFundsWarningValue != double.Parse(textBoxLowFundsWarningValue.Text) || originalHighValueWarningValue != double.Parse(textBoxHighValueWarningValue.Text))
                {
                    double lowFundsWarningOrd = double.Parse(textBoxLowFundsWarningValue.Text);
                    double highFundsWarningOrd = double.Parse(textBoxHighValueWarningValue.Text);
                    K700Utilities.SetFundsInfo(lowFundsWarningOrd, highFundsWarningOrd);
                    isSetFundsInfoResp = false;
                }
            }

            if (originalWeighHoldValue != comboBoxWeightHoldValue.SelectedIndex)
            {
                K700Utilities.SetWH(comboBoxWeightHoldValue.SelectedIndex);
                isSetWHResp = false;
            }

            if (isDateChanged)
            {
                // The date is always sent as MM/dd/yyyy, whatever display format the meter uses.
                // The quoted "/" stays a slash whatever the current culture's date separator.
                string dateStr = string.Format(
                    "{0:MM'/'dd'/'yyyy}",
                    this.dateTimePickerDateValue.Value);
                K700Utilities.SetDate(dateStr);
                isDateChanged = false;
                isSetDateResp = false;
            }

            if (isTimeChanged)
            {
                // Time is always sent as 24-hour HH:mm whatever the display format, so 2:05 PM
                // becomes 14:05; the unquoted colon is the current culture's time separator. The
                // picker's DateTime is passed along as well.
                string timeStr = string.Format(
                    "{0:HH:mm}",
                    this.dateTimePickerTimeValue.Value);
                K700Utilities.SetTime(timeStr, this.dateTimePickerTimeValue.Value);
                isTimeChanged = false;
                isSetTimeResp = false;
            }

            #region Select Ad
            // The combo text plus a NUL is compared with the trimmed baseline name. A non-blank
            // choice is looked up by trimmed name, and each matching catalogue entry sends
            // SelectAd with its ImageID; the blank entry sends SelectAd(0). Exceptions are shown
            // and the submit continues.
            string itemSelectedText = comboBoxEnvelopeAdsValue.Text + "\0";
            if (!itemSelectedText.Equals(originalAdValue))
            {
                try
                {
                    string adSelected = itemSelectedText;
                    if (_graphics != null)
                    {
                        // Find a Ad 
                        if (!itemSelectedText.Trim().Equals("\0"))
                        {
                            int count = _graphics.graphicsList.Keys.Count;
                            string[] list = new string[count];
                            _graphics.graphicsList.Keys.CopyTo(list, 0);
                            foreach (string index in list)
                            {
                                CGraphicsComponent graphics = _graphics.graphicsList[index];
                                if (graphics.GraphicsName.Trim().Equals(adSelected.Trim()))
                                {
                                    // Download Ad Logo to Meter
                                    K700Utilities.SelectAd(graphics.ImageID);
                                    isSetAdResp = false;
                                }
                            }
                        }
                        else // Clear Ad
                        {
                            K700Utilities.SelectAd(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            #endregion

            // Inscription handling mirrors the ad block: lookup by trimmed name, SelectInscription
            // with each matching ImageID, or 0 for the blank entry.
            string itemselectedtext = comboBoxInscriptionValue.Text + "\0";

            if (!itemselectedtext.Equals(originalInscriptionValue))
            {
                #region Select Inscription
                try
                {
                    string inscriptionselected = itemselectedtext;
                    if (_graphics != null)
                    {
                        // Find a Inscription 
                        if (!inscriptionselected.Trim().Equals("\0"))
                        {
                            int count = _graphics.graphicsList.Keys.Count;
                            string[] list = new string[count];
                            _graphics.graphicsList.Keys.CopyTo(list, 0);
                            foreach (string index in list)
                            {
                                CGraphicsComponent graphics = _graphics.graphicsList[index];
                                if (graphics.GraphicsName.Trim().Equals(inscriptionselected.Trim()))
                                {
                                    // Download Inscription Logo to Meter
                                    K700Utilities.SelectInscription(graphics.ImageID);
                                    isSetInscriptionResp = false;
                                }
                            }
                        }
                        else // Clear Inscription
                        {
                            K700Utilities.SelectInscription(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                #endregion
            }

            // Polling starts even when nothing was sent; all flags are then still true, so the
            // first tick re-enables the buttons and closes the form if OK was pressed.
            timerForResp.Enabled = true;
        }

        /// <summary>
        /// Runs on each response tick and does nothing while any flag is false. Once all are true,
        /// it re-enables Apply and OK, shows the collected messages in one dialog and clears them,
        /// closes the form if OK started the submit, stops the timer and resets the tick count.
        /// </summary>
        private void CheckRespStatus()
        {
            if (isEnablePresetResp && isSetFundsInfoResp && isSetWHResp
                 && isSetDateResp && isSetTimeResp && isSetAdResp && isSetInscriptionResp)
            {
                k700ButtonApply.Enabled = true;
                k700ButtonOK.Enabled = true;

                if (respMessage != string.Empty)
                {
                    FormEditSettingResp formRespMessage = new FormEditSettingResp(respMessage);
                    respMessage = string.Empty;

                    formRespMessage.ShowDialog();

                    // The dialog is disposed here only when it returned OK.
                    if (DialogResult.OK == formRespMessage.DialogResult)
                    {
                        formRespMessage.Dispose(); formRespMessage = null;
                    }
                }

                if (buttonSender == this.k700ButtonOK)
                    this.Close();

                timerForResp.Stop();
                countCheckNoResp = 0;
            }
        }

        /// <summary>
        /// Ticks 1 to 60 only check the flags. On tick 61 it stops the timer, appends the timeout
        /// text to any messages already collected, shows them and closes the form, after Apply as
        /// well as after OK.
        /// </summary>
        private void timerForResp_Tick(object sender, EventArgs e)
        {
            countCheckNoResp++;
            if (countCheckNoResp <= LIMIT_NO_RESP)
            {
                CheckRespStatus();
                return;
            }

            timerForResp.Stop();
            countCheckNoResp = 0;

            respMessage += Properties.Resources.Infor_WaitResponsesTimeout + "\n\r";

            FormEditSettingResp formRespMessageTimeout = new FormEditSettingResp(respMessage);
            formRespMessageTimeout.ShowDialog();

            if (DialogResult.OK == formRespMessageTimeout.DialogResult)
            {
                formRespMessageTimeout.Dispose(); formRespMessageTimeout = null;
            }

            this.Close();
        }

        /// <summary>
        /// Stores preset index 0 in "normal" mode, disables Save Preset until the answer or a
        /// timeout, and starts the preset response timer.
        /// </summary>
        private void k700ButtonSavePreset_ButtonClick(object sender, EventArgs e)
        {
            k700ButtonSavePreset.Enabled = false;

            int currentPrestIndex = 0;
            string mode = "normal";

            K700Utilities.StorePreset(currentPrestIndex, mode);

            isStorePresetResp = false;

            timerForRespStorePreset.Enabled = true;
        }

        /// <summary>
        /// Counterpart of CheckRespStatus for storing a preset: once the answer flag is set it
        /// re-enables Save Preset, shows any message, stops the timer and resets the count, without
        /// closing the form.
        /// </summary>
        private void CheckRespStatusStorePreset()
        {
            if (isStorePresetResp)
            {
                k700ButtonSavePreset.Enabled = true;

                if (respMessageStorePreset != string.Empty)
                {
                    FormEditSettingResp formRespMessageStorePreset = new FormEditSettingResp(respMessageStorePreset);
                    respMessageStorePreset = string.Empty;

                    formRespMessageStorePreset.ShowDialog();

                    if (DialogResult.OK == formRespMessageStorePreset.DialogResult)
                    {
                        formRespMessageStorePreset.Dispose(); formRespMessageStorePreset = null;
                    }
                }

                timerForRespStorePreset.Stop();
                countCheckNoRespStorePreset = 0;
            }
        }

        /// <summary>
        /// Uses the same sixty-tick limit as timerForResp_Tick; on timeout the store-preset message
        /// plus the timeout text is shown and the form closes.
        /// </summary>
        private void timerForRespStorePreset_Tick(object sender, EventArgs e)
        {
            countCheckNoRespStorePreset++;
            if (countCheckNoRespStorePreset <= LIMIT_NO_RESP)
            {
                CheckRespStatusStorePreset();
                return;
            }

            timerForRespStorePreset.Stop();
            countCheckNoRespStorePreset = 0;

            respMessageStorePreset += Properties.Resources.Infor_WaitResponsesTimeout + "\n\r";

            FormEditSettingResp formRespMessageStorePresetTimeout = new FormEditSettingResp(respMessageStorePreset);
            formRespMessageStorePresetTimeout.ShowDialog();

            if (DialogResult.OK == formRespMessageStorePresetTimeout.DialogResult)
            {
                formRespMessageStorePresetTimeout.Dispose(); formRespMessageStorePresetTimeout = null;
            }

            this.Close();
        }
    }
}
