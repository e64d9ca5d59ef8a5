/*
 * Runs a meter menu user control with two layers: a top-level panel of choices (meter settings,
 * scale reset, refill history, account reports) and a meter-settings panel whose sub-panels cover
 * date and time, ads and inscriptions, warnings, weight hold and presets. A click handler checks
 * the meter, sets the shared K700Utilities.OperationInProgress flag, disables the menu labels and
 * sends a request through K700Utilities. The matching K700Utilities event handler then fills a
 * list or picker, clears the flag and re-enables the labels. Status and exception handlers
 * re-enable whatever sub-panel inputs are visible, and the print handlers render list view rows as
 * plain text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;
using K700Label;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.Properties;
using System.Data;


namespace MyMeterPanel
{
    public partial class MyMeterPanel : UserControl
    {
        #region 0.0 My Meter

        /// <summary>
        /// Skips all setup in the designer, where the Parent cast and the K700Utilities statics
        /// would not apply. Otherwise the control must sit directly on a k700Form, or the cast
        /// throws. It applies the current meter info at once by calling the info handler itself.
        /// The Off/On combo items go in that order, so Off is index 0 and On is index 1.
        /// </summary>
        private void MyMeterPanel_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            // Scale reset starts disabled and stays that way until K700Utilities_ReportScaleEvent
            // reports a real scale.
            this.k700LabelResetScaleToZero.Enabled = false;
            this.picResetScaleToZero.Enabled = false;
            this.k700LabelResetScaleToZero.Visible = true;
            // mainForm is kept as the owner for every modal message box and as the target of the
            // DisplayMeter... status calls below.
            this.mainForm = (k700Form)this.Parent;
            this.K700Utilities_MeterInfoEvent(K700Utilities.K700MeterInfo);
            K700Utilities.ReportScaleEvent += (K700Utilities_ReportScaleEvent);
            comboBoxPresetValue.Items.Clear();
            comboBoxPresetValue.Items.Add(Resources.FeatureOff);
            comboBoxPresetValue.Items.Add(Resources.FeatureOn);
            comboBoxWeightHold.Items.Clear();
            comboBoxWeightHold.Items.Add(Resources.FeatureOff);
            comboBoxWeightHold.Items.Add(Resources.FeatureOn);
        }

        /// <summary>
        /// Highlights the selected choice on the top-level panel only while it is enabled, so a
        /// disabled choice never looks active. The settings panel's Paint handler does not check
        /// Enabled.
        /// </summary>
        private void panelControls_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control control in this.panelControls.Controls)
            {
                if (control is k700Label)
                {
                    if (control == this.selectedChoice && control.Enabled)
                    {
                        K700Utilities.HighlightChoice((k700Label)control, Highlight.highlighted);
                    }
                    else
                    {
                        K700Utilities.HighlightChoice((k700Label)control, Highlight.notHighlighted);
                    }
                }
            }
        }

        /// <summary>
        /// A picture box stands in for its caption by carrying that k700Label in its Tag. Any
        /// sender that is neither a k700Label nor such a PictureBox makes the cast throw. Both
        /// panels are invalidated so each Paint handler redraws its highlights against the new
        /// selection.
        /// </summary>
        private void OnEnterChoice(object sender, EventArgs e)
        {
            if (sender is k700Label)
            {
                this.selectedChoice = (k700Label)sender;
            }
            else
            {
                this.selectedChoice = (k700Label)((PictureBox)sender).Tag;
            }
            this.panelControls.Invalidate();
            this.panelMyMeter.Invalidate();
        }

        /// <summary>
        /// With no selection, the next Paint of either panel draws every label as not highlighted.
        /// </summary>
        private void OnLeaveChoice(object sender, EventArgs e)
        {
            this.selectedChoice = null;
            this.panelControls.Invalidate();
            this.panelMyMeter.Invalidate();
        }

        /// <summary>
        /// Unlike panelControls_Paint, this highlights the selected label even when it is disabled.
        /// </summary>
        private void panelMyMeter_Paint(object sender, PaintEventArgs e)
        {
            foreach (Control control in this.panelMyMeter.Controls)
            {
                if (control is k700Label)
                {
                    if (control == this.selectedChoice)
                    {
                        K700Utilities.HighlightChoice((k700Label)control, Highlight.highlighted);
                    }
                    else
                    {
                        K700Utilities.HighlightChoice((k700Label)control, Highlight.notHighlighted);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the settings panel on top of the top-level panel, which stays visible underneath,
        /// and sets the tab caption.
        /// </summary>
        private void k700LabelMeterSettings_LabelClick(object sender, EventArgs e)
        {
            K700Utilities.tabLabel.Text = Resources.MyMeterTabMeterSetting;
            this.Focus();
            this.panelControls.Visible = true;
            this.Init();
            this.panelMyMeter.Visible = true;
            this.panelMyMeter.BringToFront();
        }
        #endregion


        #region 0.1 K700Utilities EventHandle

       
        /*Meter Status Event*/
        private void K700Utilities_MeterStatusEvent(MeterStatus meterStatus)
        {
            // Acts on five statuses: MeterStatusIdle and four MyMeterStatus codes, compared as
            // ints because they belong to a different enum. Every other status is ignored. For
            // each visible sub-panel it re-enables the inputs that were locked for the request.
            // The preset save button is enabled only when the combo text, trimmed and upper-cased,
            // differs from FeatureOff, so " off " and "Off" both give "OFF" and disable it.
            try
            {
                #region  Normal MeterStatus
                if (meterStatus.status == K700StatusEnum.MeterStatusIdle ||
                    (int)meterStatus.status == (int)MyMeterStatus.GetAdsInsc ||
                    (int)meterStatus.status == (int)MyMeterStatus.GetWarning ||
                    (int)meterStatus.status == (int)MyMeterStatus.GetDate ||
                    (int)meterStatus.status == (int)MyMeterStatus.GetPresetValue)
                {
                    if (meterStatus.status == K700StatusEnum.MeterStatusIdle && Visible)
                    {
                        this.mainForm.DisplayMeterBusy();
                    }

                    if (panelAdInscription.Visible)
                    {
                        comboBoxAdList.Enabled = true;
                        comboBoxInscriptionList.Enabled = true;
                        k700ButtonApplyAdInsc.Enabled = true;
                        k700LabelProgress.Visible = false;
                        progressBarGettingImage.Visible = false;
                    }

                    if (panelWarning.Visible)
                    {
                        textBoxHigh.Enabled = true;
                        textBoxLow.Enabled = true;
                    }

                    if (panelWeightHold.Visible)
                    {
                        comboBoxWeightHold.Enabled = true;
                        k700ButtonApplyWeightHold.Enabled = true;
                    }
                    if (panelDateTime.Visible)
                    {
                        datePicker.Enabled = true;
                        timePicker.Enabled = true;
                    }
                    if (panelPreset.Visible)
                    {
                        this.comboBoxPresetValue.Enabled = true;
                        string text = this.comboBoxPresetValue.Text;
                        if (text.Trim().ToUpper().Equals(Resources.FeatureOff.Trim().ToUpper()))
                        {
                            k700ButtonSavePreset.Enabled = false;
                        }
                        else
                        {
                            k700ButtonSavePreset.Enabled = true;
                        }
                    }

                    // Clears the shared busy flag only while this control is visible; the labels
                    // below are re-enabled either way.
                    if (Visible)
                    {
                        K700Utilities.OperationInProgress = false;
                    }

                    // These run after the per-panel block, so their own settings for shared
                    // controls (date pickers, preset button, weight-hold combo) take precedence
                    // over the ones just made.
                    DisableOrEnableMyMeterLabels(true);
                    DisableOrEnableLabels(true);

                }
                #endregion

            }
            catch (Exception)
            {
                // Any failure while handling the status still leaves the shared flag cleared and
                // the menus usable.
                K700Utilities.OperationInProgress = false;
                DisableOrEnableMyMeterLabels(true);
                DisableOrEnableLabels(true);
            }
        }

         


        /// <summary>
        /// When the result carries an error, it releases the busy state (only while visible) and
        /// re-enables the visible sub-panel inputs. Here weight hold gets back only its combo, not
        /// its apply button. A message box is shown for every result while visible, error or not,
        /// except when the description is exactly "Invalid lock code" (case-sensitive).
        /// </summary>
        private void K700Utilities_MeterExceptionEvent(MeterCommandResult meterCommandResult)
        {
            if (meterCommandResult.error)
            {
                if (Visible)
                {
                    K700Utilities.OperationInProgress = false;
                    DisableOrEnableMyMeterLabels(true);
                    DisableOrEnableLabels(true);
                }
                if (panelAdInscription.Visible)
                {
                    comboBoxAdList.Enabled = true;
                    comboBoxInscriptionList.Enabled = true;
                    k700ButtonApplyAdInsc.Enabled = true;
                    k700LabelProgress.Visible = false;
                    progressBarGettingImage.Visible = false;
                }

                if (panelWarning.Visible)
                {
                    textBoxHigh.Enabled = true;
                    textBoxLow.Enabled = true;
                }

                if (panelWeightHold.Visible)
                {
                    comboBoxWeightHold.Enabled = true;
                }
                if (panelDateTime.Visible)
                {
                    datePicker.Enabled = true;
                    timePicker.Enabled = true;
                }
                if (panelPreset.Visible)
                {
                    this.comboBoxPresetValue.Enabled = true;
                    string text = this.comboBoxPresetValue.Text;
                    if (text.Trim().ToUpper().Equals(Resources.FeatureOff.Trim().ToUpper()))
                    {
                        k700ButtonSavePreset.Enabled = false;
                    }
                    else
                    {
                        k700ButtonSavePreset.Enabled = true;
                    }
                }
            }
            if (Visible && meterCommandResult.description != "Invalid lock code")
            {
                // Modal, owned by mainForm, and disposed as soon as it closes.
                BuziMessageBox buziMessage = new BuziMessageBox(meterCommandResult.description);
                buziMessage.ShowDialog(this.mainForm); //发生错误弹窗
                buziMessage.Dispose();
                buziMessage = null;
            }
        }

      
        /*USB Event*/
        private void K700Utilities_USBConnectionEvent(bool toggle)
        {
            // On reconnect (true) it only clears the busy state while visible. On disconnect it
            // always drops back to the top-level panel and re-runs Init. The busy flags, image
            // flag and tab caption are reset only when visible.
            if (toggle)
            {
                try
                {
                    if (Visible)
                    {
                        K700Utilities.OperationInProgress = false;
                        m_bGettingMeterSetting = false;
                    }
                }
                catch { }
            }
            else
            {
                this.panelMyMeter.Visible = false;
                this.panelControls.Visible = true;
                if (Visible)
                {
                    bGettingImage = false;
                    K700Utilities.OperationInProgress = false;
                    K700Utilities.tabLabel.Text = Resources.Infor_MyMeter;
                }
                this.Init();
            }
        }

       

        /// <summary>
        /// Takes the date and time display formats from the meter info. The date format is kept in
        /// datePickerDateFormat for later reformatting of the printed date. The 12- or 24-hour
        /// setting picks the picker's custom pattern and the label text.
        /// </summary>
        private void K700Utilities_MeterInfoEvent(MeterInfo meterInfo)
        {
            try
            {
                string text = K700Utilities.GetDateFormat(meterInfo.dateFormat, meterInfo.dateSeparator);
                this.datePickerDateFormat = text;
                this.labelDateFormat.Text = text.ToUpper();
                this.timePicker.Format = DateTimePickerFormat.Custom;
                if (meterInfo.timeFormat == TimeFormat.TimeFormat12)
                {
                    // The separator comes from K700Utilities.configInfo.MeterInfo, not from the
                    // meterInfo argument. Each ':' in the resource text is replaced, so a
                    // separator of '.' turns every ':' into '.'. The picker pattern itself keeps
                    // ':'.
                    this.labelTimeValueFormat.Text = Resources.TimeFormat12.Replace(":", K700Utilities.configInfo.MeterInfo.timeSeparator);
                    this.timePicker.CustomFormat = "hh:mm tt";
                }
                else
                {
                    this.labelTimeValueFormat.Text = Resources.TimeFormat24.Replace(":", K700Utilities.configInfo.MeterInfo.timeSeparator);
                    this.timePicker.CustomFormat = "HH:mm";
                }

                // Both currency labels show the meter's currency symbol.
                lblCurrencyLow.Text = meterInfo.currencySymbol;
                label4.Text = meterInfo.currencySymbol;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
            // Runs even if the block above threw. While meter settings are being fetched, it
            // chains the next request, the funds report.
            if (m_bGettingMeterSetting)
            {
                K700Utilities.GetFundsReport();
            }
        }
        
        /*Reset Scale Event,Calibrate scale events*/
        private void K700Utilities_ResetScaleEvent(ScaleResetStatus tObject)
        {
            // Brings the scale panel up for any result. Only ResetFail and ResetSuccess change the
            // label; any other status leaves the previous text.
            this.panelScale.Visible = true;
            this.panelScale.BringToFront();
            if (ScaleResetStatus.ResetFail == tObject)
            {
                this.labelScale.Text = Resources.Infor_ScaleResetStatusResetFail;
            }
            else if (ScaleResetStatus.ResetSuccess == tObject)
            {
                this.labelScale.Text = Resources.Infor_ScaleResetStatusResetSuccess;
            }
        }
        /// <summary>
        /// NoScale and TutorialMode both count as having no scale. bHasScale then decides whether
        /// DisableOrEnableLabels touches the reset-scale controls at all. When a scale exists, only
        /// the label is enabled here; the picture box waits for DisableOrEnableLabels.
        /// </summary>
        private void K700Utilities_ReportScaleEvent(MeterScale tObject)
        {

            if (tObject.status == MeterScaleStatus.NoScale || tObject.status == MeterScaleStatus.TutorialMode)
            {
                this.bHasScale = false;
                this.k700LabelResetScaleToZero.Enabled = false;
                this.picResetScaleToZero.Enabled = false;
                this.k700LabelResetScaleToZero.Visible = true;

            }
            else
            {
                this.bHasScale = true;
                this.k700LabelResetScaleToZero.Enabled = true;
                this.k700LabelResetScaleToZero.Visible = true;
            }
        }
        /// <summary>
        /// Ignores the click if any operation is already in flight. Otherwise it holds the flag
        /// only while the request is sent and releases it at the end without waiting for the reset
        /// reply. The sleeping and locked checks only show a notice; CheckMeterReady alone decides
        /// whether the reset is sent.
        /// </summary>
        private void k700LabelResetScaleToZero_LabelClick(object sender, EventArgs e)
        {
            try
            {
                if (K700Utilities.OperationInProgress)
                {
                    return;
                }
                K700Utilities.OperationInProgress = true;
                this.mainForm.LabelError = "";
                if (K700Utilities.CheckMeterSleeping())
                {
                    this.mainForm.DisplayMeterSleeping();
                }
                if (K700Utilities.CheckMeterLocked())
                {
                    this.mainForm.DisplayMeterLocked();
                }
                string text;
                if (K700Utilities.CheckMeterReady(out text))
                {
                    // The reset is sent only when the label is enabled, which requires a scale
                    // (see K700Utilities_ReportScaleEvent).
                    if (k700LabelResetScaleToZero.Enabled)
                    {
                        K700Utilities.ResetScale();
                        K700Utilities.tabLabel.Text = Resources.MyMeterTabResetScale;
                    }
                }
                else if (text == Resources.Error_MeterNotDetected)
                {
                    this.mainForm.DisplayUSBException(true);
                }
                else if (text != "")
                {
                    this.mainForm.DisplayMeterBusy();
                }
                else if (text == "")
                {
                    this.mainForm.DisplayMeterBusy();
                }
                K700Utilities.OperationInProgress = false;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
            }

        }
        /*Refill History Event*/
        private void K700Utilities_RefillReportEvent(RefillReport tObject)
        {
            try
            {
                this.listViewRefillHistory.Items.Clear();
                ListViewItem listViewItem = new ListViewItem();
                listViewItem.Font = new Font("Courier New", 10f, FontStyle.Bold);
                listViewItem.SubItems.Add(Resources.Infor_RefillHistoryHeader1);
                listViewItem.SubItems.Add(Resources.Infor_RefillHistoryHeader2);
                listViewItem.SubItems.Add(Resources.Infor_RefillHistoryHeader3);
                this.listViewRefillHistory.Items.Add(listViewItem);
                if (K700RefillReportStatus.Read == tObject.status)
                {
                    int num = 0;
                    while (num < tObject.RefillRecords.Count)
                    {
                        ListViewItem listViewItem2 = new ListViewItem();
                        // A record that fails to format is skipped on its own; the rest of the
                        // list is still built.
                        try
                        {
                            listViewItem2.SubItems.Add(tObject.RefillRecords[num].RefillDate);
                            string text = K700Utilities.FmtTimeString(tObject.RefillRecords[num].RefillTime);
                            listViewItem2.SubItems.Add(text);
                            listViewItem2.SubItems.Add(tObject.RefillRecords[num].RefillAmt);
                            this.listViewRefillHistory.Items.Add(listViewItem2);
                        }
                        catch { }
                        num++;
                    }
                    labelRefillHistoryAccountNOValue.Text = tObject.Account;
                }
                else if (K700RefillReportStatus.NoReport == tObject.status)
                {
                    BuziMessageBox buziMessage = new BuziMessageBox(Resources.Infor_RefillHistoryNoReportAvailable);
                    buziMessage.ShowDialog(this.mainForm);
                    buziMessage.Dispose();
                    buziMessage = null;
                }
                this.labelRefillHistoryMeterNOValue.Text = K700Utilities.K700MeterInfo.meterSerialNumber;
                // A non-empty account number from the stored meter balances replaces the one taken
                // from the report.
                if (!K700Utilities.IsEmpty(K700Utilities.K700MeterBalances.accountNumber))
                {
                    labelRefillHistoryAccountNOValue.Text = K700Utilities.K700MeterBalances.accountNumber;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.Message);
            }
            finally
            {
                DisableOrEnableLabels(true);
                K700Utilities.OperationInProgress = false;
            }
        }

    
        /*Account Report Event*/
        private void K700Utilities_AccountReportEvent(AccountReport tObject)
        {
            try
            {
                K700Utilities.GetAccountReportResp(tObject.TotalChunks, tObject.ChunkNumber, 0);
                if (tObject.TotalChunks == tObject.ChunkNumber)
                {
                    progressBar.Visible = false;
                    DisableOrEnableLabels(true);
                    K700Utilities.OperationInProgress = false;
                }
                else
                {
                    progressBar.Visible = true;
                    progressBar.Maximum = tObject.TotalChunks;
                    progressBar.Value = tObject.ChunkNumber;
                }
                if (tObject.ChunkNumber == 1)
                {
                    this.listViewAccountReports.Items.Clear();
                    ListViewItem listViewItem = new ListViewItem();
                    listViewItem.Font = new Font("Courier New", 10f, FontStyle.Bold);
                    listViewItem.SubItems.Add(Resources.Infor_AccountReportsHeader2);
                    listViewItem.SubItems.Add(Resources.Infor_AccountReportsHeader1);
                    listViewItem.SubItems.Add(Resources.Infor_AccountReportsHeader3);
                    listViewItem.SubItems.Add(Resources.Infor_AccountReportsHeader4);
                    this.listViewAccountReports.Items.Add(listViewItem);
                }
                if (K700AccountReportStatus.Read == tObject.status)
                {
                    // Rows of each chunk are appended in the dictionary's enumeration order, with
                    // column 0 left blank as in the refill list.
                    foreach (KeyValuePair<string, AccountRecord> accountRecord in tObject.AccountRecordList)
                    {
                        ListViewItem listViewItem2 = new ListViewItem();
                        listViewItem2.SubItems.Add(accountRecord.Value.AccountNumber);
                        listViewItem2.SubItems.Add(accountRecord.Value.AccountName.Trim());
                        listViewItem2.SubItems.Add(accountRecord.Value.NumPieces.ToString());
                        listViewItem2.SubItems.Add(accountRecord.Value.Postage);
                        this.listViewAccountReports.Items.Add(listViewItem2);
                    }
                }
                else if (K700AccountReportStatus.NoReport == tObject.status)
                {
                    // With no report, it hides the panel and ends the operation before showing the
                    // modal notice.
                    this.panelAccountReports.Visible = false;
                    progressBar.Visible = false;
                    DisableOrEnableLabels(true);
                    K700Utilities.OperationInProgress = false;
                    BuziMessageBox buziMessage = new BuziMessageBox(Resources.Infor_AccountReportsNoReportAvailable);
                    buziMessage.ShowDialog(this.mainForm);
                    buziMessage.Dispose();
                    buziMessage = null;
                }
                labelReportsMeterNOValue.Text = K700Utilities.K700MeterInfo.meterSerialNumber;
                string dateFormat = K700Utilities.GetDateFormat(K700Utilities.K700MeterInfo.dateFormat, K700Utilities.K700MeterInfo.dateSeparator);
                // The meter's date format is placed inside a composite format item, so a pattern
                // such as dd-MM-yyyy becomes "{0:dd-MM-yyyy}" applied to the PC's current time.
                this.labelAccountingReportsDateValue.Text = string.Format("{0:" + dateFormat + "}", DateTime.Now);
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                progressBar.Visible = false;
                DisableOrEnableLabels(true);
                K700Utilities.OperationInProgress = false;
            }

        }
        #endregion

        #region 1.0 Refill History

        /// <summary>
        /// Runs only when CheckMeterAvailable passes. The request goes out before the labels are
        /// disabled, and the busy state stays set until K700Utilities_RefillReportEvent clears it.
        /// Only the refill panel stays visible among the report panels.
        /// </summary>
        private void k700LabelRefillHistory_LabelClick(object sender, EventArgs e)
        {
            try
            {
                if (this.CheckMeterAvailable())
                {
                    K700Utilities.OperationInProgress = true;
                    K700Utilities.GetRefillReport();
                    DisableOrEnableLabels(false);
                    K700Utilities.tabLabel.Text = Resources.MyMeterTabRefillHistory;
                    this.panelMeterSettings.Visible = false;
                    this.panelRefillHistory.Visible = true;
                    this.panelRefillHistory.BringToFront();
                    this.panelAccountReports.Visible = false;
                    this.panelScale.Visible = false;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                DisableOrEnableLabels(true);
                K700Utilities.OperationInProgress = false;
            }
        }
        #endregion
        #region 2.0 Account Reports


        /// <summary>
        /// Same pattern as the refill click. It also clears the main form's error text, and
        /// K700Utilities_AccountReportEvent ends the operation on the last chunk or on no report.
        /// </summary>
        private void k700LabelAccountReports_LabelClick(object sender, EventArgs e)
        {
            try
            {
                if (this.CheckMeterAvailable())
                {
                    K700Utilities.OperationInProgress = true;
                    this.mainForm.LabelError = "";
                    K700Utilities.GetAccountReport();
                    DisableOrEnableLabels(false);
                    K700Utilities.tabLabel.Text = Resources.MyMeterTabAccountingReport;
                    this.panelMeterSettings.Visible = false;
                    this.panelRefillHistory.Visible = false;
                    this.panelAccountReports.Visible = true;
                    this.panelAccountReports.BringToFront();
                    this.panelScale.Visible = false;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                DisableOrEnableLabels(true);
                K700Utilities.OperationInProgress = false;
                ex.ToString();
            }
        }

        #endregion


        #region 3.0 Reprint

        /// <summary>
        /// The button stays disabled while the modal print form is open, so a second click cannot
        /// open another. The form receives the list view itself plus the shown account number.
        /// </summary>
        private void k700ButtonPrintRefillHistory_ButtonClick(object sender, EventArgs e)
        {
            this.Focus();
            k700ButtonPrintRefillHistory.Enabled = false;
            PrintRefillHistory printRefillHistory = new PrintRefillHistory(listViewRefillHistory, labelRefillHistoryAccountNOValue.Text);
            printRefillHistory.ShowDialog(this);
            printRefillHistory.Dispose();
            printRefillHistory = null;
            k700ButtonPrintRefillHistory.Enabled = true;
        }

        private void k700ButtonPrintAcctReport_ButtonClick(object sender, EventArgs e)
        {
            this.Focus();
            k700ButtonPrintAcctReport.Enabled = false;
            PrintAccountReport printAccountReport = new PrintAccountReport(listViewAccountReports);
            printAccountReport.ShowDialog(this);
            printAccountReport.Dispose();
            printAccountReport = null;
            k700ButtonPrintAcctReport.Enabled = true;
        }

        /// <summary>
        /// Print events
        /// </summary>
        private void OnPrint(object sender, EventArgs e)
        {
            // Only the two print buttons do anything. Each gets a fresh PrintDocument wired to its
            // own page handler, and printing starts only when the dialog returns OK.
            if (sender.Equals(this.k700ButtonPrintAcctReport) || sender.Equals(this.k700ButtonPrintRefillHistory))
            {
                PrintDialog printDialog = new PrintDialog();
                System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
                printDialog.AllowSomePages = true;
                printDialog.Document = printDocument;
                if (sender.Equals(this.k700ButtonPrintAcctReport))
                {
                    printDocument.PrintPage += new PrintPageEventHandler(this.documentAccountReports_PrintPage);
                }
                else if (sender.Equals(this.k700ButtonPrintRefillHistory))
                {
                    printDocument.PrintPage += new PrintPageEventHandler(this.documentRefillHistory_PrintPage);
                }
                DialogResult dialogResult = printDialog.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    printDocument.Print();
                }
            }
        }

        /// <summary>
        /// Joins every row into one text block, putting two spaces before each subitem. A row with
        /// subitems "", "A", "B" becomes "    A  B". The whole block is drawn with one DrawString
        /// at (10,10) on a single page.
        /// </summary>
        private void documentRefillHistory_PrintPage(object sender, PrintPageEventArgs e)
        {
            string text = string.Empty;
            foreach (ListViewItem listViewItem in this.listViewRefillHistory.Items)
            {
                for (int i = 0; i < listViewItem.SubItems.Count; i++)
                {
                    text = text + "  " + listViewItem.SubItems[i].Text;
                }
                text += "\r\n";
            }
            Font font = new Font("Courier New", 10f, FontStyle.Regular);
            e.Graphics.DrawString(text, font, Brushes.Black, 10f, 10f);
        }

        /// <summary>
        /// Same layout as the refill printout, taken from the account report list.
        /// </summary>
        private void documentAccountReports_PrintPage(object sender, PrintPageEventArgs e)
        {
            string text = string.Empty;
            foreach (ListViewItem listViewItem in this.listViewAccountReports.Items)
            {
                for (int i = 0; i < listViewItem.SubItems.Count; i++)
                {
                    text = text + "  " + listViewItem.SubItems[i].Text;
                }
                text += "\r\n";
            }
            Font font = new Font("Courier New", 10f, FontStyle.Regular);
            e.Graphics.DrawString(text, font, Brushes.Black, 10f, 10f);
        }

        #endregion


        /// <summary>
        /// Enables or disables the top-level choices together. The reset-scale pair is touched only
        /// when a scale exists, so with no scale it keeps the disabled state set at load.
        /// </summary>
        private void DisableOrEnableLabels(bool toogle)
        {
            picMeterSettings.Enabled = toogle;
            k700LabelMeterSettings.Enabled = toogle;
            if (bHasScale)
            {
                picResetScaleToZero.Enabled = toogle;
                k700LabelResetScaleToZero.Enabled = toogle;
            }
            picRefillHistory.Enabled = toogle;
            k700LabelRefillHistory.Enabled = toogle;
            k700LabelAccountReports.Enabled = toogle;
            picAccountReports.Enabled = toogle;
        }

        /// <summary>
        /// Toggles the settings-panel inputs. The ad and inscription combos follow the toggle only
        /// when bAd and bInscription are set. The weight-hold controls ignore the toggle and follow
        /// the meter's WeightHold feature. The preset-change controls ignore it too and follow
        /// objSetting.ChangePresetEnable for both Enabled and Visible. These stay enabled even
        /// while a request is pending when their feature is on.
        /// </summary>
        private void DisableOrEnableMyMeterLabels(bool toogle)
        {
            k700LabelDateAndTime.Enabled = toogle;
            pictureBoxDateTime.Enabled = toogle;
            datePicker.Enabled = toogle;
            timePicker.Enabled = toogle;

            pictureBoxAdInscription.Enabled = toogle;
            k700LabelAdsAndInc.Enabled = toogle;
            if (bAd)
            {
                comboBoxAdList.Enabled = toogle;
            }
            if (bInscription)
            {
                comboBoxInscriptionList.Enabled = toogle;
            }
            k700ButtonApplyAdInsc.Enabled = toogle;
            k700LabelWarning.Enabled = toogle;
            pictureBoxWarning.Enabled = toogle;
            textBoxHigh.Enabled = toogle;
            textBoxLow.Enabled = toogle;
            if (K700Utilities.K700MeterInfo.FeatureStatus.WeightHold)
            {
                this.pictureBoxWeightHold.Enabled = true;
                this.k700LabelWeightHold.Enabled = true;
                this.comboBoxWeightHold.Enabled = true;
            }
            else
            {
                this.pictureBoxWeightHold.Enabled = false;
                this.k700LabelWeightHold.Enabled = false;
                this.comboBoxWeightHold.Enabled = false;
            }
            this.pictureBoxPresetView.Enabled = toogle;
            this.k700LabelPresetView.Enabled = toogle;
            if (K700Utilities.objSetting.ChangePresetEnable)
            {
                this.pictureBoxPresetChange.Enabled = true;
                this.k700LabelPresetChange.Enabled = true;
                this.comboBoxPresetValue.Enabled = true;
                this.k700ButtonSavePreset.Enabled = true;
                pictureBoxPresetChange.Visible = true;
                k700LabelPresetChange.Visible = true;
                comboBoxPresetValue.Visible = true;
                k700ButtonSavePreset.Visible = true;
            }
            else
            {
                this.pictureBoxPresetChange.Enabled = false;
                this.k700LabelPresetChange.Enabled = false;
                this.comboBoxPresetValue.Enabled = false;
                this.k700ButtonSavePreset.Enabled = false;
                pictureBoxPresetChange.Visible = false;
                k700LabelPresetChange.Visible = false;
                comboBoxPresetValue.Visible = false;
                k700ButtonSavePreset.Visible = false;
            }
        }

        /// <summary>
        /// Returns to the top-level menu, re-runs Init and restores the tab caption.
        /// </summary>
        private void k700ButtonBack_ButtonClick(object sender, EventArgs e)
        {
            this.panelMyMeter.Visible = false;
            this.panelControls.Visible = true;
            this.Init();
            K700Utilities.tabLabel.Text = Resources.Infor_MyMeter;
        }

        /// <summary>
        /// Subscribes to the date reply before calling ReportDate, so the reply cannot arrive
        /// unheard. The handler unsubscribes itself, so each click adds one subscription that one
        /// reply removes. If the meter is unavailable nothing changes. The apply and reset buttons
        /// stay disabled and the calendar hidden until the panel is set up.
        /// </summary>
        private void k700LabelDateAndTime_LabelClick(object sender, EventArgs e)
        {
            this.Focus();
            try
            {
                if (this.CheckMeterAvailable())
                {
                    this.k700ButtonResetDateTime.Enabled = false;
                    this.k700ButtonApplyDateTime.Enabled = false;
                    this.datePickerCalendar.Visible = false;
                    K700Utilities.OperationInProgress = true;
                    DisableOrEnableMyMeterLabels(false);
                    K700Utilities.ReportMeterDateEvent += (K700Utilities_ReportMeterDateEvent);
                    K700Utilities.ReportDate();
                    K700Utilities.tabLabel.Text = Resources.MyMeterTab_DateTime;
                    this.panelDateTime.Visible = true;
                    this.panelDateTime.BringToFront();
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                DisableOrEnableMyMeterLabels(true);
                K700Utilities.OperationInProgress = false;
            }
        }

        /// <summary>
        /// Unsubscribes first, so a second reply does not reach this handler. Only Status 0 fills
        /// the pickers. The dates are parsed with the meter's own date format and the invariant
        /// culture, so a string that does not match throws and lands in the catch, which only logs.
        /// </summary>
        private void K700Utilities_ReportMeterDateEvent(MeterDate tObject)
        {
            try
            {
                K700Utilities.OperationInProgress = false;
                DisableOrEnableMyMeterLabels(true);
                K700Utilities.ReportMeterDateEvent -= (K700Utilities_ReportMeterDateEvent);
                if (tObject.Status == 0)
                {
                    string datef = K700Utilities.GetDateFormat(K700Utilities.K700MeterInfo.dateFormat, K700Utilities.K700MeterInfo.dateSeparator).Trim();
                    // The calendar selects the single printed day, as start and end are the same
                    // date.
                    datePickerCalendar.SelectionStart = DateTime.ParseExact(tObject.PrintedDate.Trim(), datef, System.Globalization.CultureInfo.InvariantCulture);
                    datePickerCalendar.SelectionEnd = DateTime.ParseExact(tObject.PrintedDate.Trim(), datef, System.Globalization.CultureInfo.InvariantCulture);

                    // Reparses the printed date and writes it back in the format stored by
                    // K700Utilities_MeterInfoEvent.
                    datePicker.Text = DateTime.ParseExact(tObject.PrintedDate.Trim(), datef, System.Globalization.CultureInfo.InvariantCulture).ToString(datePickerDateFormat);


                    datePickerCalendar.BackColor = Color.Yellow;

                    this.MeterCurrentDate = DateTime.ParseExact(tObject.CurrentDate.Trim(), datef, System.Globalization.CultureInfo.InvariantCulture);

                    string timef = K700Utilities.GetTimeFormat(K700Utilities.K700MeterInfo.timeFormat, K700Utilities.K700MeterInfo.timeSeparator);
                    // Date and time are joined with one space in both the pattern and the value,
                    // so the two must line up for ParseExact.
                    string datetimef = datef + " " + timef;
                    string datetimeval = tObject.CurrentDate.Trim() + " " + K700Utilities.FmtTimeString(tObject.CurrentTime);
                    DateTime dateval = DateTime.ParseExact(datetimeval, datetimef, System.Globalization.CultureInfo.InvariantCulture);

                    LabelSystemDateFormat.Text = datef.ToUpper();
                    // Replaces the 12/24-hour pattern set in K700Utilities_MeterInfoEvent with
                    // date, four spaces, then time.
                    timePicker.CustomFormat = datef + "    " + timef;

                    // The allowed window is the meter's current date and time minus |MaxTimeBkwd|
                    // minutes to plus MaxTimeFwd minutes. For example, 10:00 with backward 30 (or
                    // -30) and forward 60 allows 09:30 to 11:00, and the picker starts at 10:00.
                    DateTime fromdtVal = dateval.AddMinutes(-1 * Math.Abs(tObject.MaxTimeBkwd));
                    DateTime todtVal = dateval.AddMinutes(tObject.MaxTimeFwd);
                    timePicker.MaxDate = todtVal;
                    timePicker.MinDate = fromdtVal;
                    timePicker.Value = dateval;
                    string msg = string.Format(Resources.MyMeterTab_TimeBetween, fromdtVal.ToShortTimeString(), todtVal.ToShortTimeString());
                    k700LabelTimeBetween.Text = msg;
                    this.k700ButtonApplyDateTime.Enabled = false;
                    this.k700ButtonResetDateTime.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Moving the mouse over the time picker gives it focus.
        /// </summary>
        private void timePicker_MouseEnter(object sender, EventArgs e)
        {
            timePicker.Select();
        }

        /// <summary>
        /// Reset reruns the Date and Time click, which reloads the values from the meter and
        /// rebuilds the allowed window.
        /// </summary>
        private void k700ButtonResetDateTime_ButtonClick(object sender, EventArgs e)
        {
            k700LabelDateAndTime_LabelClick(k700LabelDateAndTime, new EventArgs());
        }

      


       



    }
}
