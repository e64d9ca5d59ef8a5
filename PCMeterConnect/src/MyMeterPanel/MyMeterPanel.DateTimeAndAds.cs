/*
 * Sets the meter's date and time, and loads, previews and applies its ads and inscriptions. Each
 * operation follows one pattern: a UI handler checks the meter, disables the panel labels and sets
 * the shared K700Utilities.OperationInProgress flag, subscribes a response handler to a
 * K700Utilities event, and starts the request. The response handler unsubscribes itself, reports
 * the outcome and re-enables the UI. Date and time go out as two requests, time first, and the
 * date response shows the success dialog only if the time response set m_bSetDateSuccess. Lists
 * and images arrive in acknowledged chunks gathered in _adList, _inscList and _tmpBytes, while
 * flags such as bInitAdInsc and _bGetInscriptionDuringList pass state between handlers.
 */
namespace MyMeterPanel
{
    #region External Namespaces

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Threading;

    using System.Diagnostics;

    #endregion

    #region Internal Namespaces

    using K700Label;
    using K700Button;
    using ELDALIA.K700.UI;
    using ELDALIA.K700.MeterInterface;
    using K700PCGateway;
    using ELDALIA.K700.UI.K700PCGateway;

    #endregion

    /// <summary>
    /// My Meter control.
    /// </summary>
    /// <remarks>
    /// </remarks>
    public partial class MyMeterPanel : System.Windows.Forms.UserControl, System.Windows.Forms.IContainerControl
    {
        /// <summary>
        /// Apply date and time button click.
        /// </summary>
        /// <param name="sender">object sender.</param>
        /// <param name="e">EventArgs e.</param>
        /// <remarks>
        /// To Apply the date and time setting to Meter
        /// </remarks>
        private void k700ButtonApplyDateTime_ButtonClick(object sender, EventArgs e)
        {
            // Both requests are inside this try; any exception logs the stack trace and gives the
            // pickers and labels back to the user.
            try
            {
                // When CheckMeterAvailable returns false, nothing in the panel changes and no
                // request is sent.
                if (true == this.CheckMeterAvailable())
                {
                    // Labels stay disabled and OperationInProgress stays set until a response
                    // handler or a catch block clears them.
                    this.DisableOrEnableMyMeterLabels(false);
                    K700Utilities.OperationInProgress = true;

                    // Both buttons are disabled so a second apply cannot start while responses are
                    // pending. A failed time response re-enables them, and so does any later
                    // change to a picker.
                    this.k700ButtonApplyDateTime.Enabled = false;
                    this.k700ButtonResetDateTime.Enabled = false;

                    datePicker.Enabled = false;
                    datePickerCalendar.Visible = false;
                    timePicker.Enabled = false;
                    // Cleared so the date response shows the success dialog only when the time
                    // response of this same round reported Success.
                    this.m_bSetDateSuccess = false;

                    // Handlers are attached before the requests are sent so no response is missed.
                    // Each handler detaches itself on its first call, so one response is handled
                    // per click.
                    K700Utilities.SetDateRespEvent += new OverallEventHandler<SetDateResp>(this.K700Utilities_SetDateRespEvent);
                    K700Utilities.SetTimeResultEvent += new OverallEventHandler<K700SetTimeStatus>(this.K700Utilities_SetTimeResultEvent);

                    {
                        // The time is sent as 24-hour hours and minutes, for example 14:05 for
                        // five past two in the afternoon. Seconds are dropped from the string, and
                        // the full DateTime is passed alongside it.
                        string timeString = String.Format("{0:HH:mm}", this.timePicker.Value);

                        K700Utilities.SetTime(timeString, this.timePicker.Value);

                        // Adds a 100 ms pause on the UI thread between the time request and the
                        // date request.
                        Thread.Sleep(100);
                        // The date comes from the calendar selection, not from the datePicker
                        // text. It is formatted with quoted slashes so the culture's separator
                        // cannot change it: March 7 becomes 03/07/ followed by the four-digit
                        // year.
                        string dateString = String.Format("{0:MM'/'dd'/'yyyy}", this.datePickerCalendar.SelectionStart);

                        K700Utilities.SetDate(dateString);
                    }
                }
            }
            catch (Exception ex)
            {
                // Recovery path: the pickers are re-enabled and the operation is ended so the
                // panel is usable again.
                K700Utilities.WriteMessage(ex.StackTrace);

                datePicker.Enabled = true;
                timePicker.Enabled = true;
                this.k700ButtonApplyDateTime.Enabled = false;
                K700Utilities.OperationInProgress = false;
                this.DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Detaching first means a repeated event cannot run this logic twice. OperationInProgress
        /// is cleared here even though the date response may still be pending.
        /// </summary>
        private void K700Utilities_SetTimeResultEvent(K700SetTimeStatus tObject)
        {
            K700Utilities.SetTimeResultEvent -= this.K700Utilities_SetTimeResultEvent;
            K700Utilities.OperationInProgress = false;
            this.DisableOrEnableMyMeterLabels(true);
            try
            {
                // The default is the unknown-response message. A status matched neither by the
                // timeout check nor by the switch keeps this default and shows it with an empty
                // caption.
                string resultString = ELDALIA.K700.UI.Properties.Resources.Infor_UnknownResponse;
                string resultCaption = string.Empty;
                // Timeout is tested on its own before the switch, and it gets the generic set-time
                // failure message.
                if (K700SetTimeStatus.Timeout == tObject)
                {
                    resultString = ELDALIA.K700.UI.Properties.Resources.Infor_SetTimeStatusFail_message;
                    resultCaption = ELDALIA.K700.UI.Properties.Resources.Infor_SetTimeStatusFail_caption;
                }
                else
                {
                    switch (tObject)
                    {
                        // Success leaves no message to show. It only raises m_bSetDateSuccess,
                        // which the date response handler reads and clears.
                        case K700SetTimeStatus.Success:
                            resultString = string.Empty;

                            this.m_bSetDateSuccess = true;
                            break;

                        case K700SetTimeStatus.DateRangeExceedForward:
                            resultString = ELDALIA.K700.UI.Properties.Resources.Infor_SetTimeStatusTimeLimitExceedForward_message;
                            resultCaption = ELDALIA.K700.UI.Properties.Resources.Infor_SetTimeStatusTimeLimitExceedForward_caption;
                            break;

                        case K700SetTimeStatus.DateRangeExceedBackward:
                            resultString = ELDALIA.K700.UI.Properties.Resources.Infor_SetTimeStatusTimeLimitExceedBack_message;
                            resultCaption = ELDALIA.K700.UI.Properties.Resources.Infor_SetTimeStatusTimeLimitExceedBack_caption;
                            break;
                    }
                }

                // A non-empty message means the time was rejected. _SetTimeFailed is set so the
                // date handler later reloads the date and time view, and the buttons are
                // re-enabled so the user can retry.
                if (string.Empty != resultString)
                {
                    this._SetTimeFailed = true;
                    this.k700ButtonApplyDateTime.Enabled = true;
                    this.k700ButtonResetDateTime.Enabled = true;

                    // The box is modal, owned by mainForm, and disposed as soon as it closes.
                    BuziMessageBox editNameMessageBox = new BuziMessageBox(resultCaption, resultString);
                    editNameMessageBox.ShowDialog(this.mainForm);
                    editNameMessageBox.Dispose();
                    editNameMessageBox = null;
                }

                // timePicker is re-enabled whatever the result; datePicker is re-enabled by the
                // date response handler.
                this.timePicker.Enabled = true;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                this.DisableOrEnableMyMeterLabels(true);
                K700Utilities.OperationInProgress = false;
                this.k700ButtonApplyDateTime.Enabled = false;

                datePicker.Enabled = true;
                timePicker.Enabled = true;
            }
        }

        /// <summary>
        /// Handles the date response. It detaches itself, gives back datePicker and the labels, and
        /// shows either the combined success dialog or an error. In the normal path it does not
        /// touch OperationInProgress, which the time handler clears; only the catch block clears it
        /// here.
        /// </summary>
        private void K700Utilities_SetDateRespEvent(SetDateResp tObject)
        {
            K700Utilities.SetDateRespEvent -= this.K700Utilities_SetDateRespEvent;
            datePicker.Enabled = true;
            this.DisableOrEnableMyMeterLabels(true);

            try
            {
                // Same default as the time handler: an unmatched status shows the unknown-response
                // text with an empty caption.
                string resultString = ELDALIA.K700.UI.Properties.Resources.Infor_UnknownResponse;
                string resultCaption = string.Empty;

                // The date response carries its status in the same K700SetTimeStatus enum that the
                // time response uses.
                if (K700SetTimeStatus.Timeout == tObject.status)
                {
                    resultString = ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusFail_message;
                    resultCaption = ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusFail_caption;
                }
                else
                {
                    switch (tObject.status)
                    {
                        case K700SetTimeStatus.Success:
                            resultString = string.Empty;
                            // The success dialog needs both halves to succeed. If the time
                            // succeeded and the date succeeded, the dialog appears. If the time
                            // failed, the flag is false and only the time error has been shown.
                            if (this.m_bSetDateSuccess)
                            {
                                this.m_bSetDateSuccess = false;


                                // Display the result of setting date and time.
                                string dateFormatString = K700Utilities.GetDateFormat(K700Utilities.K700MeterInfo.dateFormat, K700Utilities.K700MeterInfo.dateSeparator);
                                // The date is shown in the meter's own format and separator taken
                                // from K700MeterInfo, built into a composite format string around
                                // the calendar selection.
                                string dateString = String.Format("{0:" + dateFormatString + "}", this.datePickerCalendar.SelectionStart);

                                string timeFormatString = K700Utilities.GetTimeFormat(K700Utilities.K700MeterInfo.timeFormat, K700Utilities.K700MeterInfo.timeSeparator);

                                // The second line of the dialog uses the date format, four spaces
                                // and the time format, all applied to timePicker.Value. The date
                                // part of that line therefore comes from the time picker's value.
                                dateFormatString += "    " + timeFormatString;
                                string timeString = String.Format("{0:" + dateFormatString + "}", this.timePicker.Value);

                                // MeterCurrentDate becomes the new lower limit that
                                // datePickerCalendar_DateSelected checks when the user picks a
                                // date.
                                this.MeterCurrentDate = timePicker.Value;

                                labelAcceptDateTime.Visible = true;
                                // Tag records the local time at which the meter accepted the new
                                // setting.
                                labelAcceptDateTime.Tag = DateTime.Now;

                                UpdateDateTimeSuccess successResult = new UpdateDateTimeSuccess(
                                    dateString,
                                    timeString);

                                // This dialog is owned by the panel itself rather than by
                                // mainForm.
                                successResult.ShowDialog(this);
                                successResult.Dispose();
                                successResult = null;
                            }

                            break;

                        // Range errors set _SetTimeFailed so the view is reloaded after the
                        // message box, which resets the pickers.
                        case K700SetTimeStatus.DateRangeExceedForward:
                            resultString = ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusDateLimitExceedForward_message;
                            resultCaption = ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusDateLimitExceedForward_caption;
                            this._SetTimeFailed = true;
                            break;

                        case K700SetTimeStatus.DateRangeExceedBackward:
                            resultString = ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusDateLimitExceedBack_message;
                            resultCaption = ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusDateLimitExceedBack_caption;
                            this._SetTimeFailed = true;
                            break;
                    }
                }


                // Any failure text, including the timeout and unknown-response defaults, is shown
                // in a modal box.
                if (string.Empty != resultString)
                {
                    BuziMessageBox editNameMessageBox = new BuziMessageBox(resultCaption, resultString);
                    editNameMessageBox.ShowDialog(this.mainForm);
                    editNameMessageBox.Dispose();
                    editNameMessageBox = null;
                }
            }
            catch (Exception ex)
            {
                // On an exception the whole operation is ended here, because the normal path of
                // this handler leaves OperationInProgress to the time handler.
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                this.DisableOrEnableMyMeterLabels(true);

                this.k700ButtonApplyDateTime.Enabled = false;

                datePicker.Enabled = true;
                timePicker.Enabled = true;
            }

            // Invalid Date Failed, need call again
            if (this._SetTimeFailed)
            {
                // The flag is reset before the reload so one failure causes one reload. The flag
                // may have been raised by either response handler. The label-click handler is
                // called directly, as if the user had clicked the date and time label.
                this._SetTimeFailed = false;
                this.k700LabelDateAndTime_LabelClick(this.k700LabelDateAndTime, new EventArgs());
            }
        }

        /// <summary>
        /// Any text change, including the one datePickerCalendar_DateSelected makes after a pick,
        /// re-enables Apply and Reset.
        /// </summary>
        private void datePicker_TextChanged(object sender, EventArgs e)
        {
            k700ButtonApplyDateTime.Enabled = true;
            this.k700ButtonResetDateTime.Enabled = true;
        }

        /// <summary>
        /// A change of time enables Apply and Reset in the same way as a change of date.
        /// </summary>
        private void timePicker_ValueChanged(object sender, EventArgs e)
        {
            this.k700ButtonApplyDateTime.Enabled = true;
            this.k700ButtonResetDateTime.Enabled = true;
        }

        /// <summary>
        /// The picked date is rejected when it is at least one whole day before MeterCurrentDate.
        /// With a meter time of 10:00 on day D, midnight of D-1 is 34 hours earlier, so Days is 1
        /// and the date is rejected. Midnight of D is 10 hours earlier, so Days is 0 and the date
        /// is accepted.
        /// </summary>
        private void datePickerCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            datePicker.Text = getDatePickerText(datePickerCalendar.SelectionStart);
            int days = MeterCurrentDate.Subtract(datePickerCalendar.SelectionStart).Days;
            if (days > 0)
            {
                // The calendar turns pink while the warning is open and goes back to yellow once
                // the selection has been reset.
                datePickerCalendar.BackColor = Color.Pink;
                k700ButtonApplyDateTime.Enabled = true;
                BuziMessageBox messageBox =
                new BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusDateLimitExceedBack_caption,
                ELDALIA.K700.UI.Properties.Resources.Infor_SetDateStatusDateLimitExceedBack_message);
                messageBox.ShowDialog(mainForm);
                messageBox.Dispose();
                messageBox = null;

                datePickerCalendar.Visible = false;
                // After the warning, the selection and the text both fall back to the meter's
                // current date.
                datePickerCalendar.SelectionStart = MeterCurrentDate;
                datePicker.Text = getDatePickerText(MeterCurrentDate);
                datePickerCalendar.BackColor = Color.Yellow;
            }
            else
            {
                // An accepted pick only hides the calendar; its selection is what the Apply button
                // later sends.
                datePickerCalendar.Visible = false;
                datePickerCalendar.BackColor = Color.Yellow;
            }
        }
        /// <summary>
        /// Formats the date with the datePickerDateFormat field as a custom format string, so the
        /// calendar selection and the picker text stay in the same format.
        /// </summary>
        private string getDatePickerText(DateTime DT)
        {
            string string_date = string.Empty;           
            string_date = String.Format("{0:" + datePickerDateFormat + "}", DT);
            return string_date;
        }
        /// <summary>
        /// Clicking the picker shows the separate datePickerCalendar instead. DropDownHeight is
        /// shrunk to 1 pixel so the control's own drop-down takes no visible space, and the
        /// calendar is brought to the front and focused.
        /// </summary>
        private void datePicker_Click(object sender, EventArgs e)
        {
            datePicker.DropDownHeight = 1;
            this.datePickerCalendar.Visible = true;
            this.datePickerCalendar.BringToFront();
            this.datePickerCalendar.Select();
            this.datePickerCalendar.Focus();
        }

        /// <summary>
        /// Ads and inscription label click.
        /// </summary>
        /// <param name="sender">object sender.</param>
        /// <param name="e">EventArgs e.</param>
        /// <remarks>
        /// To get the Ad and Inscription Information from the meter
        /// </remarks>
        private void k700LabelAdsAndInc_LabelClick(object sender, EventArgs e)
        {
            // Move focus to current panel, preventing from datePickerCalendar lose foucus event.
            this.Focus();
            // Starts loading the Ad and Inscription panel. The ad list is requested first, and its
            // handler then drives the image downloads.
            try
            {
                if (this.CheckMeterAvailable())
                {
                    K700Utilities.OperationInProgress = true;

                    this.DisableOrEnableMyMeterLabels(false);

                    // The panel is shown at once, with its lists disabled until data arrives.
                    panelAdInscription.Visible = true;
                    panelAdInscription.BringToFront();

                    // Old images are cleared and the selection handlers are detached so that
                    // filling the lists does not start image downloads. The list handlers
                    // re-attach them once the last chunk arrives.
                    this.pictureBoxAd.Image = null;
                    this.pictureBoxInc.Image = null;
                    this.comboBoxAdList.SelectedIndexChanged -= this.comboBoxAdList_SelectedIndexChanged;
                    this.comboBoxInscriptionList.SelectedIndexChanged -= this.comboBoxInscriptionList_SelectedIndexChanged;

                    K700Utilities.tabLabel.Text = ELDALIA.K700.UI.Properties.Resources.MyMeterTabAdInsc;
                    // Detaching before attaching keeps exactly one subscription even if the label
                    // is clicked again before a reply.
                    K700Utilities.EventGetAdList -= this.K700Utilities_EventGetAdList;
                    K700Utilities.EventGetAdList += new OverallEventHandler<AdList>(this.K700Utilities_EventGetAdList);

                    // bInitAdInsc marks the initial load. During it, the ad selection handler
                    // skips CheckMeterAvailable, and the ad image handler leaves
                    // OperationInProgress set.
                    bGettingImage = false;
                    bInitAdInsc = true;
                    comboBoxAdList.Items.Clear();
                    // A blank item is placed first, ahead of the names that the chunks append.
                    comboBoxAdList.Items.Add(" ");

                    // A fresh AdList drops any earlier results; its ads collection is created
                    // lazily when the first pair arrives.
                    this._adList = new AdList();
                    this.comboBoxAdList.Enabled = false;
                    this.comboBoxInscriptionList.Enabled = false;
                    // The reply arrives through EventGetAdList, possibly as several chunks.
                    K700Utilities.GetAdList();
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                this.DisableOrEnableMyMeterLabels(true);
                K700Utilities.OperationInProgress = false;
            }
        }

        /// <summary>
        /// Receives one ad list chunk per call and appends its entries until the last chunk, then
        /// selects the meter's current ad. Non-success statuses decide whether the ad controls stay
        /// visible.
        /// </summary>
        private void K700Utilities_EventGetAdList(AdList tObject)
        {
            try
            {
                // Get Ad List Successfull
                if (tObject.status == K700EnumADStatus.Success)
                {
                    // Each successful chunk is acknowledged with its own chunk numbers before its
                    // entries are processed.
                    K700Utilities.GetAdListAck(tObject.TotalChunks, tObject.ChunkNumber, (byte)0);

                    bAd = true;
                    // Each pair goes both into the combo box and into _adList. CurrentAd is copied
                    // only when a chunk has entries, so the last non-empty chunk decides it.
                    foreach (InscriptionAdNamePair pair in tObject.ads)
                    {
                        this.comboBoxAdList.Items.Add(pair.Name);
                        if (this._adList.ads == null)
                        {
                            this._adList.ads = new List<InscriptionAdNamePair>();
                        }
                        this._adList.ads.Add(pair);

                        this._adList.CurrentAd = tObject.CurrentAd;
                    }

                    // To get all Ads
                    if (tObject.TotalChunks == tObject.ChunkNumber)
                    {
                        this.comboBoxAdList.Enabled = true;     // panelAdInscription
                        this.comboBoxAdList.Visible = true;     // panelAdInscription
                        this.k700LabelEnvelopeAd.Visible = true;        // panelAdInscription
                        this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription

                        K700Utilities.EventGetAdList -= this.K700Utilities_EventGetAdList;
                        // The selection handler is re-attached only after every item is present,
                        // so setting Text below fires it and loads the current ad's image.
                        this.comboBoxAdList.SelectedIndexChanged += new EventHandler(this.comboBoxAdList_SelectedIndexChanged);

                        // CurrentAd is matched by ID. When an ID matches, setting the combo box
                        // text selects that item; when none matches, nothing is selected and no
                        // image is loaded.
                        if (this._adList.CurrentAd > 0)
                        {
                            foreach (InscriptionAdNamePair pair in this._adList.ads)
                            {
                                if (pair.ID == this._adList.CurrentAd)
                                {
                                    bGettingImage = false;
                                    this.comboBoxAdList.Text = pair.Name;
                                    break;
                                }
                            }

                            // Wait for comboBoxAdList_SelectedIndexChanged return
                            Thread.Sleep(300);
                        }
                        else
                        {
                            // With no current ad there is no image to fetch, so image handling is
                            // marked finished straight away.
                            bGettingImage = true;
                        }
                    }
                }
                else if (tObject.status == K700EnumADStatus.LocalAdDenied)
                {
                    // The ad controls stay visible and bAd stays true, so Apply still goes through
                    // the ad path.
                    bAd = true;
                    this.comboBoxAdList.Visible = true;     // panelAdInscription
                    this.k700LabelEnvelopeAd.Visible = true;        // panelAdInscription
                    this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription
                    bGettingImage = true;    
                }
                else if (tObject.status == K700EnumADStatus.UnClassifiedError)
                {
                    // The ad controls are hidden. The Apply button is hidden only when the
                    // inscription list is hidden as well.
                    bAd = false;
                    bGettingImage = true;
                    this.comboBoxAdList.Enabled = false;    // panelAdInscription
                    this.comboBoxAdList.Visible = false;    // panelAdInscription
                    this.k700LabelEnvelopeAd.Visible = false;       // panelAdInscription
                    if (!comboBoxInscriptionList.Visible && !comboBoxAdList.Visible)
                        k700ButtonApplyAdInsc.Visible = false;      // panelAdInscription
                    K700Utilities.EventGetAdList -= this.K700Utilities_EventGetAdList;
                }
                else if ( tObject.status == K700EnumADStatus.Timeout)
                {
                    // After a timeout the controls are still shown, so the user can see the partly
                    // filled list.
                    bGettingImage = true;
                    this.comboBoxAdList.Visible = true;     // panelAdInscription
                    this.k700LabelEnvelopeAd.Visible = true;        // panelAdInscription
                    this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription
                    K700Utilities.EventGetAdList -= this.K700Utilities_EventGetAdList;
                }
            }
            catch (Exception ex)
            {
                // On an exception the controls are shown again and the operation is ended so the
                // panel does not stay locked.
                K700Utilities.EventGetAdList -= this.K700Utilities_EventGetAdList;
                this.comboBoxAdList.Enabled = true;     // panelAdInscription
                this.comboBoxAdList.Visible = true;     // panelAdInscription
                this.k700LabelEnvelopeAd.Visible = true;        // panelAdInscription
                this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                this.DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Same chunk protocol as the ad list, acknowledged with GetIncListAck. Entries are
        /// appended into _inscList, which must already exist, and on the last chunk the current
        /// inscription is selected.
        /// </summary>
        private void K700Utilities_EventGetInscriptionList(InscriptionList tObject)
        {
            try
            {
                if (tObject.status == K700EnumInscriptionStatus.Success)
                {
                    // bInscription lets the Apply button take the inscription path when no ad is
                    // available.
                    bInscription = true;
                    K700Utilities.GetIncListAck(tObject.TotalChunks, tObject.ChunkNumber, (byte)0);
                    foreach (InscriptionAdNamePair pair in tObject.inscriptions)
                    {
                        this.comboBoxInscriptionList.Items.Add(pair.Name);

                        if (this._inscList.inscriptions == null)
                        {
                            this._inscList.inscriptions = new List<InscriptionAdNamePair>();
                        }

                        this._inscList.inscriptions.Add(pair);

                        this._inscList.CurrentIns = tObject.CurrentIns;
                    }

                    // The last chunk is reached when ChunkNumber equals TotalChunks, exactly as
                    // for the ad list.
                    if (tObject.TotalChunks == tObject.ChunkNumber)
                    {
                        this.comboBoxInscriptionList.Enabled = true;    // panelAdInscription
                        this.comboBoxInscriptionList.Visible = true;    // panelAdInscription
                        this.k700Label1.Visible = true;     // panelAdInscription
                        this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription

                        K700Utilities.EventGetInscriptionList -= this.K700Utilities_EventGetInscriptionList;
                        this.comboBoxInscriptionList.SelectedIndexChanged += new EventHandler(this.comboBoxInscriptionList_SelectedIndexChanged);

                        // _bGetInscriptionDuringList is set before Text, so the selection handler
                        // it fires knows this is still part of the initial load.
                        if (this._inscList.CurrentIns > 0)
                        {
                            foreach (InscriptionAdNamePair pair in this._inscList.inscriptions)
                            {
                                if (pair.ID == this._inscList.CurrentIns)
                                {
                                    this._bGetInscriptionDuringList = true;
                                    this.comboBoxInscriptionList.Text = pair.Name;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Loaded Ad/Inscription panel complete, if there are no Ad image and Inscription image.
                            K700Utilities.OperationInProgress = false;
                            this.DisableOrEnableMyMeterLabels(true);
                        }
                    }
                }
                else if (tObject.status == K700EnumInscriptionStatus.SelectedNone)
                {
                    // No inscription is selected on the meter: the inscription controls are hidden
                    // and the load ends here.
                    bInscription = false;
                    K700Utilities.EventGetInscriptionList -= this.K700Utilities_EventGetInscriptionList;
                    K700Utilities.OperationInProgress = false;
                    this.DisableOrEnableMyMeterLabels(true);
                    this.comboBoxInscriptionList.Enabled = false;   // panelAdInscription
                    this.comboBoxInscriptionList.Visible = false;   // panelAdInscription
                    this.k700Label1.Visible = false;        // panelAdInscription
                    if (!comboBoxInscriptionList.Visible && !comboBoxAdList.Visible)
                        k700ButtonApplyAdInsc.Visible = false;      // panelAdInscription
                }
                else if (tObject.status == K700EnumInscriptionStatus.Timeout)
                {
                    // After a timeout the controls stay visible and the operation ends with
                    // whatever entries arrived.
                    bInscription = true;
                    this.comboBoxInscriptionList.Visible = true;   // panelAdInscription
                    this.k700Label1.Visible = true;        // panelAdInscription
                    this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription
                    K700Utilities.EventGetInscriptionList -= this.K700Utilities_EventGetInscriptionList;
                    K700Utilities.OperationInProgress = false;
                    this.DisableOrEnableMyMeterLabels(true);
                }
            }
            catch (Exception ex)
            {
                // The handler detaches, logs the stack trace and ends the operation so the panel
                // is usable again.
                K700Utilities.EventGetInscriptionList -= this.K700Utilities_EventGetInscriptionList;
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                this.comboBoxInscriptionList.Enabled = true;   // panelAdInscription
                this.comboBoxInscriptionList.Visible = true;   // panelAdInscription
                this.k700Label1.Visible = true;        // panelAdInscription
                this.k700ButtonApplyAdInsc.Visible = true;      // panelAdInscription
                this.DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Shows the image for the selected ad, using CheckImage first and downloading from the
        /// meter only when CheckImage returns null.
        /// </summary>
        private void comboBoxAdList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InscriptionAdNamePair pair = this.GetCurrentAd();

                // A pair with no name clears the picture and stops here.
                if (pair.Name == null)
                {
                    this.pictureBoxAd.Image = null;
                    return;
                }

                // Names that are empty or only whitespace, such as the blank first item, load no
                // image.
                if (pair.Name.Trim().Length > 0)
                {
                    this.pictureBoxAd.Image = null;
                    // A non-null result from CheckImage is shown without any meter traffic.
                    Image img = this.CheckImage(pair.Name, pair.ID.ToString());
                    if (img != null)
                    {
                        this.pictureBoxAd.Image = img;
                        this.bGettingImage = true;
                    }
                    else
                    {
                        bool bIsMeterAvailable = false;

                        // During the initial load the meter was just checked by the label click,
                        // so the check is skipped.
                        if (bInitAdInsc)
                        {
                            bIsMeterAvailable = true;
                        }
                        else
                        {
                            bIsMeterAvailable = this.CheckMeterAvailable();
                        }

                        if (true == bIsMeterAvailable)
                        {
                            this.DisableOrEnableMyMeterLabels(false);
                            K700Utilities.OperationInProgress = true;
                            this.comboBoxAdList.Enabled = false;
                            this.comboBoxInscriptionList.Enabled = false;

                            // The graphics handler is attached for this single download and
                            // detaches itself on the last chunk.
                            K700Utilities.EventGetGraphicsInfo += new OverallEventHandler<GraphicsInfo>(K700Utilities_EventGetGraphicsInfo);
                            K700Utilities.GetGraphicsInfo(K700EnumGraphicsType.Ad, pair.ID.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                this.comboBoxAdList.Enabled = true;
                this.comboBoxInscriptionList.Enabled = true;
                this.DisableOrEnableMyMeterLabels(true);
                K700Utilities.OperationInProgress = false;
            }
        }

        /// <summary>
        /// Receives one ad image chunk per call. It updates the progress bar and appends the bytes
        /// to _tmpBytes, then on the last chunk decodes, shows and saves the image.
        /// </summary>
        private void K700Utilities_EventGetGraphicsInfo(GraphicsInfo tObject)
        {
            // After a 200 ms pause, each chunk is acknowledged before it is processed, so the
            // acknowledgement is sent even if processing then throws.
            Thread.Sleep(200);
            K700Utilities.GetGraphicsInfoAck(tObject.TotalChunk, tObject.CurrentChunk, (byte)0);

            try
            {
                this.k700LabelProgress.Visible = true;
                this.progressBarGettingImage.Visible = true;
                // The progress bar runs from 0 to TotalChunk; chunk 2 of 5 fills it to 40 percent.
                this.progressBarGettingImage.Maximum = tObject.TotalChunk;
                this.progressBarGettingImage.Value = tObject.CurrentChunk;

                // A null buffer marks the first chunk. Later chunks grow the buffer and append at
                // the old end: 512 bytes and then 300 bytes give 812 bytes, with the second chunk
                // starting at offset 512.
                if (_tmpBytes == null)
                {
                    byte[] tmp = tObject.FileContent;
                    _tmpBytes = new byte[tmp.Length];

                    Array.Copy(tmp, _tmpBytes, tmp.Length);
                }
                else
                {
                    byte[] tmp = tObject.FileContent;
                    int nOriLength = _tmpBytes.Length;
                    int nNewLength = _tmpBytes.Length + tmp.Length;

                    Array.Resize<byte>(ref _tmpBytes, nNewLength);
                    Array.Copy(tmp, 0, _tmpBytes, nOriLength, tmp.Length);
                }

                if (tObject.TotalChunk == tObject.CurrentChunk)
                {
                    this.k700LabelProgress.Visible = false;
                    this.progressBarGettingImage.Visible = false;
                    K700Utilities.EventGetGraphicsInfo -= this.K700Utilities_EventGetGraphicsInfo;

                    // The joined bytes are decoded with the width and height from the last chunk.
                    ADGraphics adGraphics = new ADGraphics(_tmpBytes);
                    adGraphics.Width = tObject.Width;
                    adGraphics.Height = tObject.Height;
                    this.pictureBoxAd.Image = adGraphics.DrawGraphics();

                    // The image is saved under the current ad's name and ID, the same pair that
                    // CheckImage is given next time.
                    InscriptionAdNamePair p = this.GetCurrentAd();
                    this.SaveImages(this.pictureBoxAd.Image, p.Name, p.ID.ToString());

                    this.comboBoxAdList.Enabled = true;
                    this.comboBoxInscriptionList.Enabled = true;

                    // The buffer is shared with the inscription image handler, so it must be null
                    // before either download starts.
                    _tmpBytes = null;

                    // During the initial load the operation is left open here for the inscription
                    // step that follows.
                    if (false == bInitAdInsc)
                    {
                        K700Utilities.OperationInProgress = false;
                        this.DisableOrEnableMyMeterLabels(true);
                    }
                    
                    this.bGettingImage = true;
                }
            }
            catch (Exception ex)
            {
                // The buffer is discarded so a later download does not append to partial data.
                K700Utilities.EventGetGraphicsInfo -= this.K700Utilities_EventGetGraphicsInfo;
                this.k700LabelProgress.Visible = true;
                this.progressBarGettingImage.Visible = true;

                this.comboBoxAdList.Enabled = true;
                this.comboBoxInscriptionList.Enabled = true;
                K700Utilities.WriteMessage(ex.StackTrace);
                this.DisableOrEnableMyMeterLabels(true);
                K700Utilities.OperationInProgress = false;

                _tmpBytes = null;
            }
        }

        /// <summary>
        /// Mirrors the ad selection handler for inscriptions. It uses _bGetInscriptionDuringList
        /// instead of bInitAdInsc to skip the meter check during the initial load.
        /// </summary>
        private void comboBoxInscriptionList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                InscriptionAdNamePair pair = this.GetCurrentInscription();

                // A null name clears the inscription picture and ends the handler.
                if (pair.Name == null)
                {
                    this.pictureBoxInc.Image = null;
                    return;
                }

                if (pair.Name.Trim().Length > 0)
                {
                    this.pictureBoxInc.Image = null;

                    Image img = this.CheckImage(pair.Name, pair.ID.ToString());
                    if (img != null)
                    {
                        this.pictureBoxInc.Image = img;

                        // When the image for the current inscription is found during the initial
                        // load, no download follows, so the whole load ends here.
                        if (this._bGetInscriptionDuringList)
                        {
                            this.DisableOrEnableMyMeterLabels(true);
                            K700Utilities.OperationInProgress = false;
                        }
                    }
                    else
                    {
                        bool bIsMeterAvailable = false;

                        // The flag is consumed so that later selections by the user go through
                        // CheckMeterAvailable.
                        if (this._bGetInscriptionDuringList)
                        {
                            bIsMeterAvailable = true;
                            this._bGetInscriptionDuringList = false;
                        }
                        else
                        {
                            bIsMeterAvailable = this.CheckMeterAvailable();
                        }

                        if (true == bIsMeterAvailable)
                        {
                            this.DisableOrEnableMyMeterLabels(false);
                            K700Utilities.OperationInProgress = true;
                            this.comboBoxAdList.Enabled = false;
                            this.comboBoxInscriptionList.Enabled = false;

                            // A separate handler is attached because inscription images end the
                            // operation differently from ad images.
                            K700Utilities.EventGetGraphicsInfo += new OverallEventHandler<GraphicsInfo>(K700Utilities_EventGetGraphicsInfoInsc);
                            K700Utilities.GetGraphicsInfo(K700EnumGraphicsType.Inscription, pair.ID.ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                this.comboBoxAdList.Enabled = true;
                this.comboBoxInscriptionList.Enabled = true;
                K700Utilities.OperationInProgress = false;
                this.DisableOrEnableMyMeterLabels(true);
            }
        }

        /// <summary>
        /// Same chunk assembly as the ad image handler. After the last chunk it always clears
        /// OperationInProgress and re-enables the labels, which ends the operation.
        /// </summary>
        private void K700Utilities_EventGetGraphicsInfoInsc(GraphicsInfo tObject)
        {
            Thread.Sleep(200);
            K700Utilities.GetGraphicsInfoAck(tObject.TotalChunk, tObject.CurrentChunk, (byte)0);

            try
            {
                this.k700LabelProgress.Visible = true;
                this.progressBarGettingImage.Visible = true;
                this.progressBarGettingImage.Maximum = tObject.TotalChunk;
                this.progressBarGettingImage.Value = tObject.CurrentChunk;

                if (_tmpBytes == null)
                {
                    byte[] tmp = tObject.FileContent;
                    _tmpBytes = new byte[tmp.Length];

                    Array.Copy(tmp, _tmpBytes, tmp.Length);
                }
                else
                {
                    byte[] tmp = tObject.FileContent;
                    int nOriLength = _tmpBytes.Length;
                    int nNewLength = _tmpBytes.Length + tmp.Length;

                    Array.Resize<byte>(ref _tmpBytes, nNewLength);
                    Array.Copy(tmp, 0, _tmpBytes, nOriLength, tmp.Length);
                }

                if (tObject.TotalChunk == tObject.CurrentChunk)
                {
                    K700Utilities.EventGetGraphicsInfo -= this.K700Utilities_EventGetGraphicsInfoInsc;

                    ADGraphics adGraphics = new ADGraphics(_tmpBytes);
                    adGraphics.Width = tObject.Width;
                    adGraphics.Height = tObject.Height;
                    this.pictureBoxInc.Image = adGraphics.DrawGraphics();
                    // The buffer is released before saving, so a failure in SaveImages cannot
                    // leave stale data behind.
                    _tmpBytes = null;

                    InscriptionAdNamePair p = this.GetCurrentInscription();
                    this.SaveImages(this.pictureBoxInc.Image, p.Name, p.ID.ToString());

                    this.comboBoxAdList.Enabled = true;
                    this.comboBoxInscriptionList.Enabled = true;
                    this.k700LabelProgress.Visible = false;
                    this.progressBarGettingImage.Visible = false;

                    K700Utilities.OperationInProgress = false;
                    this.DisableOrEnableMyMeterLabels(true);
                }
            }
            catch (Exception ex)
            {
                K700Utilities.EventGetGraphicsInfo -= this.K700Utilities_EventGetGraphicsInfoInsc;
                this.k700LabelProgress.Visible = false;
                this.progressBarGettingImage.Visible = false;

                this.comboBoxAdList.Enabled = true;
                this.comboBoxInscriptionList.Enabled = true;
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                this.DisableOrEnableMyMeterLabels(true);

                // Set _tmpBytes to null, avoiding of memory leak.
                _tmpBytes = null;
            }
        }



        /// <summary>
        /// Applies the current selections to the meter. The ad is selected first, and its response
        /// handler continues the flow.
        /// </summary>
        private void k700ButtonApplyAdInsc_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (true == this.CheckMeterAvailable())
                {
                    this.DisableOrEnableMyMeterLabels(false);
                    // Without a usable ad list, the ad response handler is called directly with
                    // Success, so the flow continues there without sending an ad request.
                    if (bAd)
                    {
                        K700Utilities.OperationInProgress = true;
                        this.comboBoxAdList.Enabled = false;
                        this.comboBoxInscriptionList.Enabled = false;

                        InscriptionAdNamePair pair = this.GetCurrentAd();
                        if (pair.ID.ToString().Trim().Length > 0)
                        {
                            K700Utilities.SelectAdRespEvent += new OverallEventHandler<K700AdInscriptionStatus>(K700Utilities_SelectAdRespEvent);
                            K700Utilities.SelectAd(pair.ID);
                            // Apply stays disabled until the ad selection response arrives.
                            this.k700ButtonApplyAdInsc.Enabled = false;
                        }
                    }
                    else if(bInscription)
                    {
                        this.K700Utilities_SelectAdRespEvent(K700AdInscriptionStatus.Success);
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception both lists are re-enabled and the operation is ended.
                this.comboBoxAdList.Enabled = true;
                this.comboBoxInscriptionList.Enabled = true;
                K700Utilities.WriteMessage(ex.StackTrace);
                K700Utilities.OperationInProgress = false;
                this.DisableOrEnableMyMeterLabels(true);
            }
        }
    }
}
