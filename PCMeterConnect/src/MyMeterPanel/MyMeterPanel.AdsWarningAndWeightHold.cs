/*
 * Drives the ad/inscription, funds-warning and weight-hold panels of the meter control, plus a
 * small image cache on disk. Every meter operation follows one pattern: a click handler checks
 * CheckMeterAvailable, disables the labels, sets K700Utilities.OperationInProgress, subscribes a
 * handler to a K700Utilities event and starts the request. The response handler then removes
 * itself, clears the flag, re-enables the labels and shows a BuziMessageBox for any status but
 * success. Applying an ad and an inscription is chained: the inscription request starts only from
 * inside the ad response. Shared fields carry state between handlers: _fundsReport holds the
 * limits used to check typed amounts, and m_IsHandledLow/m_IsHandledHigh pass each KeyDown verdict
 * to the KeyPress that follows.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using System.Diagnostics;
using ELDALIA.K700.UI.Properties;

using Microsoft.Win32;
using System.Globalization;

namespace MyMeterPanel
{
    public partial class MyMeterPanel : UserControl, IContainerControl
    {
        /// <summary>
        /// Response to the ad selection request and first link of the apply chain; when
        /// bInscription is set it starts the inscription request, whose handler finishes the chain.
        /// </summary>
        private void K700Utilities_SelectAdRespEvent(K700AdInscriptionStatus tObject)
        {
            try
            {
                DisableOrEnableMyMeterLabels(true);
                // The handler removes itself so it runs once per request; each apply adds it again
                // before sending.
                K700Utilities.SelectAdRespEvent -= new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectAdRespEvent);
                // Any status other than OK or Communication keeps this unknown-response text, so
                // it is shown in a message box.
                String strStatus = Resources.Infor_UnknownResponse;
                if (tObject == K700AdInscriptionStatus.OK)
                {
                    strStatus = String.Empty;
                    // GetCurrentAd looks up the combo text again, so the ID stored is for whatever
                    // the combo shows now.
                    InscriptionAdNamePair ad = GetCurrentAd();
                    // A default pair from an unmatched name is skipped; the meter info is written
                    // only when the ID prints as non-blank text.
                    if (ad.ID.ToString().Trim().Length > 0)
                    {
                        // The ad is recorded by reading the meter info, setting currentAd and
                        // assigning it back to the driver's K700MeterInfo.
                        MeterInfo meterInfo = K700Utilities.K700MeterInfo;
                        meterInfo.currentAd = ad.ID;
                        K700Utilities.k700Driver.K700MeterInfo = meterInfo;
                    }
                    k700LabelADInscChangeAccepted.Visible = true;
                    // Tag stores when the accepted label was shown.
                    k700LabelADInscChangeAccepted.Tag = DateTime.Now;
                }
                else if (K700AdInscriptionStatus.Communication == tObject)
                {
                    strStatus = Resources.Infor_SetAdStatusFail;
                }
                // The message box is modal on mainForm, so the chained inscription request below
                // is not sent until the user closes it.
                if (String.Empty != strStatus)
                {
                    BuziMessageBox message = new BuziMessageBox(strStatus);
                    message.ShowDialog(mainForm);
                    message.Dispose();
                    message = null;
                }
                // The inscription step runs whatever the ad status was, after any failure message
                // has been dismissed.
                if (bInscription)
                {
                    // Both combos stay disabled until K700Utilities_SelectInscriptionRespEvent
                    // re-enables them.
                    comboBoxAdList.Enabled = false;
                    comboBoxInscriptionList.Enabled = false;
                    InscriptionAdNamePair inscrip = GetCurrentInscription();
                    if (inscrip.ID.ToString().Trim().Length > 0)
                    {
                        // The in-progress flag is set again because the inscription request is a
                        // second round trip to the meter.
                        K700Utilities.OperationInProgress = true;

                        K700Utilities.SelectInscriptionRespEvent += new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectInscriptionRespEvent);
                        K700Utilities.SelectInscription(inscrip.ID);
                    }
                }
                else
                {
                    // Ad-only path: the chain ends here, so the labels come back and the
                    // in-progress flag is cleared.
                    DisableOrEnableMyMeterLabels(true);
                    K700Utilities.OperationInProgress = false;
                }
            }
            catch (Exception ex)
            {
                // On any exception the apply button, labels and whichever combos bAd/bInscription
                // allow are restored, so the panel is not left locked.
                k700ButtonApplyAdInsc.Enabled = true;
                K700Utilities.WriteMessage(ex.StackTrace);
                DisableOrEnableMyMeterLabels(true);
                if (bAd)
                {
                    comboBoxAdList.Enabled = true;
                }
                if (bInscription)
                {
                    comboBoxInscriptionList.Enabled = true;
                }
                K700Utilities.OperationInProgress = false;
            }
        }

            #region images

        /// <summary>
        /// Writes an image to CommonApplicationData, then the data-folder suffix, then the image
        /// folder, as "&lt;strName&gt;_&lt;strID&gt;.pcmc", for example "logo_7.pcmc" for name
        /// "logo" and ID "7". CheckImage builds the same path to read it back. Failures are only
        /// logged.
        /// </summary>
        private void SaveImages(Image image, String strName, String strID)
        {
            try
            {
                String strLogger = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                // The separator test stops a doubled separator when the common data path already
                // ends with one.
                if (strLogger.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    strLogger = strLogger + Settings.Default.mailstationAssistantDataFolderSuffix + Path.DirectorySeparatorChar + Settings.Default.ImageFolderName;
                }
                else
                {
                    strLogger = strLogger + Path.DirectorySeparatorChar + Settings.Default.mailstationAssistantDataFolderSuffix + Path.DirectorySeparatorChar + Settings.Default.ImageFolderName;
                }
                // CreateDirectory also creates any missing parent folders, such as the data-folder
                // suffix.
                if (!Directory.Exists(strLogger))
                {
                    Directory.CreateDirectory(strLogger);
                }

                string strFile = String.Empty;
                // The folder path ends with ImageFolderName, so this test only matters if that
                // setting ends with a separator.
                if (strLogger.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    strFile = strLogger + strName + "_" + strID + ".pcmc";
                }
                else
                {
                    strFile = strLogger + Path.DirectorySeparatorChar + strName + "_" + strID + ".pcmc";
                }
                image.Save(strFile);

                FileInfo fileInfo = new FileInfo(strFile);
                // Assigning Attributes replaces every other attribute on the file with ReadOnly
                // alone.
                fileInfo.Attributes = FileAttributes.ReadOnly;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the cached image saved by SaveImages for this name and ID, or null when the file
        /// is missing or cannot be loaded.
        /// </summary>
        private Image CheckImage(String strName, String strID)
        {
            Image image = null;
            try
            {
                // The path is built exactly as in SaveImages; both must change together or cached
                // images are no longer found.
                String strLogger = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                if (strLogger.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    strLogger = strLogger + Settings.Default.mailstationAssistantDataFolderSuffix + Path.DirectorySeparatorChar + Settings.Default.ImageFolderName;
                }
                else
                {
                    strLogger = strLogger + Path.DirectorySeparatorChar + Settings.Default.mailstationAssistantDataFolderSuffix + Path.DirectorySeparatorChar + Settings.Default.ImageFolderName;
                }

                string strFile = String.Empty;
                if (strLogger.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    strFile = strLogger + strName + "_" + strID + ".pcmc";
                }
                else
                {
                    strFile = strLogger + Path.DirectorySeparatorChar + strName + "_" + strID + ".pcmc";
                }

                if (File.Exists(strFile))
                {
                    // Image.FromFile keeps the file open until the returned image is disposed, so
                    // the caller owns the image and should dispose it.
                    image = Image.FromFile(strFile);
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }

            return image;
        }

        #endregion

        /// <summary>
        /// Finds the ad whose trimmed name equals the trimmed combo text, using a case-sensitive
        /// comparison where the first match wins. With no match or a null list it returns a new
        /// default InscriptionAdNamePair.
        /// </summary>
        private InscriptionAdNamePair GetCurrentAd()
        {
            InscriptionAdNamePair ad = new InscriptionAdNamePair();
            string strAdName = comboBoxAdList.Text;
            if (_adList.ads != null)
            {
                foreach (InscriptionAdNamePair temp in _adList.ads)
                {
                    if (temp.Name.Trim().Equals(strAdName.Trim()))
                    {
                        ad = temp;
                        break;
                    }
                }
            }
            return ad;
        }

        /// <summary>
        /// Same lookup as GetCurrentAd, over _inscList.inscriptions and the inscription combo.
        /// </summary>
        private InscriptionAdNamePair GetCurrentInscription()
        {
            InscriptionAdNamePair inscription = new InscriptionAdNamePair();
            string strInscName = comboBoxInscriptionList.Text;
            if (_inscList.inscriptions != null)
            {
                foreach (InscriptionAdNamePair temp in _inscList.inscriptions)
                {
                    if (temp.Name.Trim().Equals(strInscName.Trim()))
                    {
                        inscription = temp;
                        break;
                    }
                }
            }
            return inscription;
        }

        /// <summary>
        /// Final step of the apply chain: records the inscription on success, reports failures, and
        /// re-enables the combos allowed by bAd/bInscription and the apply button.
        /// </summary>
        private void K700Utilities_SelectInscriptionRespEvent(K700AdInscriptionStatus tObject)
        {
            try
            {
                K700Utilities.SelectInscriptionRespEvent -= new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectInscriptionRespEvent);
                // The in-progress flag is cleared first because this response ends the whole
                // ad/inscription operation.
                K700Utilities.OperationInProgress = false;
                DisableOrEnableMyMeterLabels(true);
                String strStatus = Resources.Infor_UnknownResponse;
                if (tObject == K700AdInscriptionStatus.OK)
                {

                    strStatus = String.Empty;
                    InscriptionAdNamePair inscrip = GetCurrentInscription();
                    if (inscrip.ID.ToString().Trim().Length > 0)
                    {
                        MeterInfo meterInfo = K700Utilities.K700MeterInfo;
                        meterInfo.currentInscription = inscrip.ID;
                        // As with the ad, the change is applied by writing the updated meter info
                        // back to the driver.
                        K700Utilities.k700Driver.K700MeterInfo = meterInfo;
                    }
                    k700LabelADInscChangeAccepted.Visible = true;
                    k700LabelADInscChangeAccepted.Tag = DateTime.Now;
                }
                else if (K700AdInscriptionStatus.Communication == tObject)
                {
                    strStatus = Resources.Infor_SetInscriptionStatusFail;
                }
                if (String.Empty != strStatus)
                {
                    BuziMessageBox message = new BuziMessageBox(strStatus);
                    message.ShowDialog(mainForm);
                    message.Dispose();
                    message = null;
                }
                // Only combos whose feature flag is set are re-enabled, so an unavailable list
                // stays disabled.
                if (bAd)
                {
                    comboBoxAdList.Enabled = true;
                }
                if (bInscription)
                {
                    comboBoxInscriptionList.Enabled = true;
                }

                k700ButtonApplyAdInsc.Enabled = true;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                if (bAd)
                {
                    comboBoxAdList.Enabled = true;
                }
                DisableOrEnableMyMeterLabels(true);
                if (bInscription)
                {
                    comboBoxInscriptionList.Enabled = true;
                }

                k700ButtonApplyAdInsc.Enabled = true;
                K700Utilities.OperationInProgress = false;
            }
        }

        /// <summary>
        /// Opens the warning panel and asks the meter for its funds report; the labels stay
        /// disabled until K700Utilities_FundsReportEvent arrives.
        /// </summary>
        private void k700LabelWarning_LabelClick(object sender, EventArgs e)
        {
            // Focus moves off any text box before the panel is shown.
            this.Focus();
            try
            {
                if (CheckMeterAvailable())
                {
                    DisableOrEnableMyMeterLabels(false);
                    K700Utilities.OperationInProgress = true;

                    panelWarning.Visible = true;
                    panelWarning.BringToFront();
                    K700Utilities.tabLabel.Text = Resources.MyMeterTab_Warning;
                    K700Utilities.FundsReportEvent += new OverallEventHandler<FundsReport>(K700Utilities_FundsReportEvent);
                    K700Utilities.ReportFunds();
                    // Until the report arrives, _fundsReport is a fresh FundsReport, so
                    // text-change checks compare against its default limits.
                    _fundsReport = new FundsReport();
                    // Apply and Reset start disabled; only a valid edit in a text box enables
                    // them.
                    k700ButtonApplyWarning.Enabled = false;
                    k700ButtonResetWarning.Enabled = false;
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
        /// Fills the warning panel from the meter's funds report: current warning values in the
        /// text boxes and the allowed ranges in the labels.
        /// </summary>
        private void K700Utilities_FundsReportEvent(FundsReport fundsReport)
        {
            K700Utilities.OperationInProgress = false;
            DisableOrEnableMyMeterLabels(true);
            // Unsubscribing here keeps the panel from being refilled by reports it did not
            // request.
            K700Utilities.FundsReportEvent -= new OverallEventHandler<FundsReport>(K700Utilities_FundsReportEvent);
            try
            {
                // _fundsReport must be set before the text boxes are filled, because assigning
                // their Text runs the TextChanged checks against these limits.
                _fundsReport = fundsReport;
                // OnlyToString gives a plain number for editing, while the range labels use the
                // All format.
                textBoxLow.Text = K700Utilities.GetCurrencyString(fundsReport.LFundsWarning, K700Utilities.CurrencyStringFormat.OnlyToString);
                textBoxHigh.Text = K700Utilities.GetCurrencyString(fundsReport.HValueWarning, K700Utilities.CurrencyStringFormat.OnlyToString);

                string strTemp = string.Format(Resources.MyMeterTab_FundsRange,
                        K700Utilities.GetCurrencyString(fundsReport.LFundsMinSet, K700Utilities.CurrencyStringFormat.All),
                        K700Utilities.GetCurrencyString(fundsReport.LFundsMaxSet, K700Utilities.CurrencyStringFormat.All));
                labelLowFundsRange.Text = strTemp;

                strTemp = string.Format(Resources.MyMeterTab_FundsRange,
                        K700Utilities.GetCurrencyString(fundsReport.HValueMinSet, K700Utilities.CurrencyStringFormat.All),
                        K700Utilities.GetCurrencyString(fundsReport.HValueMaxSet, K700Utilities.CurrencyStringFormat.All));
                labelHighValueRange.Text = strTemp;

                // The TextChanged handlers may have enabled the buttons while the values were
                // loaded; disabling them again means Apply needs a user edit.
                k700ButtonApplyWarning.Enabled = false;
                k700ButtonResetWarning.Enabled = false;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Sends the two typed warning amounts to the meter. Parse errors, such as empty text, go
        /// to the catch, which restores the labels.
        /// </summary>
        private void k700ButtonApplyWarning_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckMeterAvailable())
                {
                    DisableOrEnableMyMeterLabels(false);
                    K700Utilities.OperationInProgress = true;
                    k700ButtonApplyWarning.Enabled = false;
                    k700ButtonResetWarning.Enabled = false;

                    // The configured currency separator becomes "." so the invariant culture can
                    // parse it; with separator "," the text "12,50" becomes "12.50", which parses
                    // to 12.5.
                    String str = textBoxLow.Text.Replace(K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
                    double lowFundWarning = double.Parse(str, CultureInfo.InvariantCulture);
                    str = textBoxHigh.Text.Replace(K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
                    double highValueWarning = double.Parse(str, CultureInfo.InvariantCulture);

                    // The text boxes stay locked until K700Utilities_SetFundsInfoResultEvent
                    // re-enables them, so the values cannot change mid-request.
                    textBoxHigh.Enabled = false;
                    textBoxLow.Enabled = false;

                    K700Utilities.SetFundsInfoResultEvent += new OverallEventHandler<K700FundsInfoStatus>(K700Utilities_SetFundsInfoResultEvent);
                    K700Utilities.SetFundsInfo(lowFundWarning, highValueWarning);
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
        /// Maps the result of setting the funds warnings to a message. OK shows the success label;
        /// each out-of-range status gets its own text; any status not listed keeps the
        /// unknown-response text.
        /// </summary>
        private void K700Utilities_SetFundsInfoResultEvent(K700FundsInfoStatus tObject)
        {
            K700Utilities.SetFundsInfoResultEvent -= new OverallEventHandler<K700FundsInfoStatus>(K700Utilities_SetFundsInfoResultEvent);
            K700Utilities.OperationInProgress = false;
            DisableOrEnableMyMeterLabels(true);
            try
            {
                String strStatus = Resources.Infor_UnknownResponse;
                if (K700FundsInfoStatus.Communication == tObject)
                {
                    strStatus = Resources.Infor_FundsInfoStatusFail;
                }
                else
                {
                    switch (tObject)
                    {
                        case K700FundsInfoStatus.OK:
                            strStatus = String.Empty;
                            k700LabelSetFundsSuccess.Visible = true;
                            k700LabelSetFundsSuccess.Tag = DateTime.Now;
                            break;
                        case K700FundsInfoStatus.HValueOutRange:
                            strStatus = Resources.Infor_FundsInfoStatusHighValueOutRange;
                            break;
                        case K700FundsInfoStatus.LowOutRange:
                            strStatus = Resources.Infor_FundsInfoStatusLowValueOutRange;
                            break;
                        case K700FundsInfoStatus.LowAndHighOutRange:
                            strStatus = Resources.Infor_FundsInfoStatusBothOutRange;
                            break;
                    }
                }

                // The text boxes are re-enabled on every outcome, but Apply and Reset stay
                // disabled until the next valid edit.
                textBoxHigh.Enabled = true;
                textBoxLow.Enabled = true;
                if (String.Empty != strStatus)
                {
                    BuziMessageBox message = new BuziMessageBox(strStatus);
                    message.ShowDialog(mainForm);
                    message.Dispose();
                    message = null;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                textBoxHigh.Enabled = true;
                textBoxLow.Enabled = true;
                K700Utilities.OperationInProgress = false;
                DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Reset reloads the values stored in the meter by running the warning-label click again,
        /// which requests a new funds report.
        /// </summary>
        private void k700ButtonResetWarning_ButtonClick(object sender, EventArgs e)
        {
            k700LabelWarning_LabelClick(k700LabelWarning, new EventArgs());
        }

        /// <summary>
        /// Checks and tidies the low-funds entry on each change. Empty text, or a value outside
        /// LFundsMinSet..LFundsMaxSet, turns the box pink, disables the buttons and beeps. An
        /// in-range value is rounded with K700Utilities.DecimalRound and written back with the
        /// meter's separator. Text that does not parse leaves the colour and buttons as they were.
        /// </summary>
        private void textBoxLow_TextChanged(object sender, EventArgs e)
        {
            double fund = 0;
            if (textBoxLow.Text.Length > 0)
            {
                String str = textBoxLow.Text.Replace(K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
                // NumberStyles.Any with the invariant culture parses the text after the separator
                // was swapped for ".".
                if (double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out fund))
                {
                    if (fund < _fundsReport.LFundsMinSet || fund > _fundsReport.LFundsMaxSet)
                    {
                        textBoxLow.BackColor = Color.Pink;
                        k700ButtonApplyWarning.Enabled = false;
                        k700ButtonResetWarning.Enabled = false;
                        Console.Beep();
                    }
                    else
                    {
                        str = textBoxLow.Text.Replace(K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
                        // The same text is parsed as decimal to get the exact typed value, without
                        // the double conversion used for the range check.
                        decimal dRaw = decimal.Parse(str, CultureInfo.InvariantCulture);
                        Decimal d = K700Utilities.DecimalRound((decimal)fund);

                        // When the typed value differs from the rounded one, the text is replaced
                        // by the rounded form, and this handler runs again on the new text.
                        if (dRaw.CompareTo(d) != 0 || textBoxLow.Text.Trim().Length == 0)
                        {
                            str = d.ToString(CultureInfo.InvariantCulture);
                            textBoxLow.Text = str.Replace(".", K700Utilities.configInfo.MeterInfo.currencySymbolSeparator);
                        }
                        else
                        {
                            // When the values already match, the text is still rewritten in
                            // canonical form; if it comes out the same, TextBox raises no new
                            // TextChanged, so there is no loop.
                            dRaw = K700Utilities.DecimalRound(dRaw);
                            str = dRaw.ToString(CultureInfo.InvariantCulture);
                            textBoxLow.Text = str.Replace(".", K700Utilities.configInfo.MeterInfo.currencySymbolSeparator);
                        }

                        // White background and enabled buttons mark the entry as acceptable.
                        textBoxLow.BackColor = Color.White;
                        k700ButtonApplyWarning.Enabled = true;
                        k700ButtonResetWarning.Enabled = true;
                    }
                    return;
                }
            }
            else
            {
                textBoxLow.BackColor = Color.Pink;
                k700ButtonApplyWarning.Enabled = false;
                k700ButtonResetWarning.Enabled = false;
                Console.Beep();
            }
        }

        /// <summary>
        /// Flags every key except top-row digits, keypad digits and Backspace; textBoxLow_KeyPress
        /// reads the flag for the character this key produces.
        /// </summary>
        private void textBoxLow_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsHandledLow = false;
            // Determine whether the keystroke is a number from the top of the keyboard.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                // Determine whether the keystroke is a number from the keypad.
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    // Determine whether the keystroke is a backspace.
                    if (e.KeyCode != Keys.Back)
                    {
                        // The separator key is flagged here too; KeyPress lets it through by
                        // comparing the character itself.
                        m_IsHandledLow = true;
                    }
                }
            }
        }

        private void textBoxLow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check for the flag being set in the KeyDown event.
            char point = K700Utilities.configInfo.MeterInfo.currencySymbolSeparator.ToCharArray()[0];
            // A flagged key is blocked unless it produced the separator, so letters and other
            // symbols never reach the box.
            if (m_IsHandledLow && e.KeyChar != point)
            {
                // Stop the character from being entered into the control since it is illegal.
                e.Handled = true;
                return;
            }
            if (e.KeyChar == point)
            {
                string sTemp = point + string.Empty;
                // A second separator is refused; with separator "," and text "12,5", typing "," is
                // dropped.
                if (textBoxLow.Text.Contains(sTemp))
                {
                    e.Handled = true;
                    return;
                }

            }
            else if (m_IsHandledLow)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same check and rounding as textBoxLow_TextChanged, against HValueMinSet..HValueMaxSet
        /// from the funds report.
        /// </summary>
        private void textBoxHigh_TextChanged(object sender, EventArgs e)
        {
            double fund = 0;
            if (textBoxHigh.Text.Length > 0)
            {
                String str = textBoxHigh.Text.Replace(K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
                if (double.TryParse(str, NumberStyles.Any, CultureInfo.InvariantCulture, out fund))
                {
                    // The range comes from the last funds report; until one arrives these are the
                    // fresh report's default values.
                    if (fund < _fundsReport.HValueMinSet || fund > _fundsReport.HValueMaxSet)
                    {
                        textBoxHigh.BackColor = Color.Pink;
                        k700ButtonApplyWarning.Enabled = false;
                        k700ButtonResetWarning.Enabled = false;
                        Console.Beep();
                    }
                    else
                    {
                        str = textBoxHigh.Text.Replace(K700Utilities.configInfo.MeterInfo.currencySymbolSeparator, ".");
                        decimal dRaw = decimal.Parse(str, CultureInfo.InvariantCulture);
                        Decimal d = K700Utilities.DecimalRound((decimal)fund);

                        // A differing rounded value replaces the text, which runs this handler
                        // again on the rounded value.
                        if (dRaw.CompareTo(d) != 0 || textBoxHigh.Text.Trim().Length == 0)
                        {
                            str = d.ToString(CultureInfo.InvariantCulture);
                            textBoxHigh.Text = str.Replace(".", K700Utilities.configInfo.MeterInfo.currencySymbolSeparator);
                        }
                        else
                        {
                            dRaw = K700Utilities.DecimalRound(dRaw);
                            str = dRaw.ToString(CultureInfo.InvariantCulture);
                            textBoxHigh.Text = str.Replace(".", K700Utilities.configInfo.MeterInfo.currencySymbolSeparator);
                        }

                        textBoxHigh.BackColor = Color.White;
                        k700ButtonApplyWarning.Enabled = true;
                        k700ButtonResetWarning.Enabled = true;
                    }

                    return;
                }

            }
            else
            {
                textBoxHigh.BackColor = Color.Pink;
                k700ButtonApplyWarning.Enabled = false;
                k700ButtonResetWarning.Enabled = false;
                Console.Beep();
            }
        }

        /// <summary>
        /// Same key filter as textBoxLow_KeyDown; the verdict goes to textBoxHigh_KeyPress through
        /// m_IsHandledHigh.
        /// </summary>
        private void textBoxHigh_KeyDown(object sender, KeyEventArgs e)
        {
            m_IsHandledHigh = false;
            // Determine whether the keystroke is a number from the top of the keyboard.
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                // Determine whether the keystroke is a number from the keypad.
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    // Determine whether the keystroke is a backspace.
                    if (e.KeyCode != Keys.Back)
                    {
                        m_IsHandledHigh = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same rules as textBoxLow_KeyPress: flagged keys are dropped except the separator, and
        /// only one separator is allowed.
        /// </summary>
        private void textBoxHigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Check for the flag being set in the KeyDown event.
            char point = K700Utilities.configInfo.MeterInfo.currencySymbolSeparator.ToCharArray()[0];
            if (m_IsHandledHigh && e.KeyChar != point)
            {
                // Stop the character from being entered into the control since it is illegal.
                e.Handled = true;
                return;
            }
            if (e.KeyChar == point)
            {
                string sTemp = point + string.Empty;
                if (textBoxHigh.Text.Contains(sTemp))
                {
                    e.Handled = true;
                    return;
                }

            }
            else if (m_IsHandledHigh) 
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Select makes the box the active control when it is clicked.
        /// </summary>
        private void textBoxLow_Click(object sender, EventArgs e)
        {
            textBoxLow.Select();
        }

        private void textBoxHigh_Click(object sender, EventArgs e)
        {
            textBoxHigh.Select();
        }

        /// <summary>
        /// Opens the weight-hold panel and requests the current setting; the labels stay disabled
        /// until K700Utilities_WeightHolderEvent answers.
        /// </summary>
        private void k700LabelWeightHold_LabelClick(object sender, EventArgs e)
        {
            this.Focus();
            try
            {
                if (CheckMeterAvailable())
                {
                    DisableOrEnableMyMeterLabels(false);
                    K700Utilities.OperationInProgress = true;

                    panelWeightHold.Visible = true;
                    panelWeightHold.BringToFront();
                    K700Utilities.tabLabel.Text = Resources.MyMeterTab_WeightHold;
                    K700Utilities.WeightHolderEvent += new OverallEventHandler<WeightHolderStatus>(K700Utilities_WeightHolderEvent);
                    K700Utilities.GetWHInfo();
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
        /// Shows the meter's weight-hold state in the combo: Active as FeatureOn, Deactive as
        /// FeatureOff, and any other status leaves the combo unchanged.
        /// </summary>
        private void K700Utilities_WeightHolderEvent(WeightHolderStatus tObject)
        {
            K700Utilities.OperationInProgress = false;
            DisableOrEnableMyMeterLabels(true);
            K700Utilities.WeightHolderEvent -= new OverallEventHandler<WeightHolderStatus>(K700Utilities_WeightHolderEvent);
            try
            {
                if (WeightHolderStatus.Active == tObject)
                {
                    // Setting the combo text can change the selected index, which raises
                    // comboBoxWeightHold_SelectedIndexChanged and enables Apply.
                    comboBoxWeightHold.Text = Resources.FeatureOn;
                }
                else if(WeightHolderStatus.Deactive == tObject)
                {
                    comboBoxWeightHold.Text = Resources.FeatureOff;
                }
                // Apply is disabled after the combo is filled, so it needs a real user choice.
                k700ButtonApplyWeightHold.Enabled = false;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
            }
        }

        /// <summary>
        /// Sends the combo's SelectedIndex to the meter as the new weight-hold setting; the
        /// response handler reads index 0 as off and 1 as on.
        /// </summary>
        private void k700ButtonApplyWeightHold_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (CheckMeterAvailable())
                {
                    DisableOrEnableMyMeterLabels(false);
                    K700Utilities.OperationInProgress = true;
                    k700ButtonApplyWeightHold.Enabled = false;
                    K700Utilities.SetWeightHolderRespEvent += new OverallEventHandler<SetWHStatus>(K700Utilities_SetWeightHolderRespEvent);
                    K700Utilities.SetWH(comboBoxWeightHold.SelectedIndex);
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
        /// Result of setting weight hold. There is no try/catch here, so an exception goes to
        /// whatever raised the event.
        /// </summary>
        private void K700Utilities_SetWeightHolderRespEvent(SetWHStatus tObject)
        {
            K700Utilities.OperationInProgress = false;
            DisableOrEnableMyMeterLabels(true);
            K700Utilities.SetWeightHolderRespEvent -= new OverallEventHandler<SetWHStatus>(K700Utilities_SetWeightHolderRespEvent);
            String strStatus = Resources.Infor_UnknownResponse;
            if (SetWHStatus.Communication == tObject)
            {
                strStatus = Resources.Infor_SetWHStatusFail;
            }
            else
            {
                switch (tObject)
                {
                    // On OK the success label text follows the combo index: 0 gives the
                    // deactivated text, 1 the activated text, and any other index keeps the
                    // previous text.
                    case SetWHStatus.OK:
                        strStatus = String.Empty;
                        k700LabelSetWeightHolderSuccess.Visible = true;
                        if (0 == comboBoxWeightHold.SelectedIndex)
                        {
                            k700LabelSetWeightHolderSuccess.Text = Resources.WeightHolderDeActive;
                        }
                        else if (1 == comboBoxWeightHold.SelectedIndex)
                        {
                            k700LabelSetWeightHolderSuccess.Text = Resources.WeightHoldeActive;
                        }
                        k700LabelSetWeightHolderSuccess.Tag = DateTime.Now;
                        break;
                    // IllegalParameter is reported as not supported; unlisted statuses keep the
                    // unknown-response text.
                    case SetWHStatus.IllegalParameter:
                        strStatus = Resources.Infor_SetWHStatusNotSupport;
                        break;

                }
            }

            if (String.Empty != strStatus)
            {
                // Apply is re-enabled only when a message is shown, so the user can retry; after
                // success it stays off until the selection changes.
                k700ButtonApplyWeightHold.Enabled = true;
                BuziMessageBox message = new BuziMessageBox(strStatus);
                message.ShowDialog(mainForm);
                message.Dispose();
                message = null;
            }
        }

        /// <summary>
        /// Any selection change, including one made by code, makes the setting applicable again.
        /// </summary>
        private void comboBoxWeightHold_SelectedIndexChanged(object sender, EventArgs e)
        {
            k700ButtonApplyWeightHold.Enabled = true;
        }
    }
}
