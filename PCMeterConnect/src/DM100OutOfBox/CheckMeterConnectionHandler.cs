/*
 * Guides the user through connecting the meter in the DM100 out-of-box setup across seven panels,
 * numbered 0 to 6, driven both by the Next and Back buttons and by status events from the meter.
 * Panel 2 waits for the USB link, panel 4 lists the device languages, panel 5 edits the meter time
 * and panel 6 confirms it. Choosing a language or a time does not advance directly: a request goes
 * out through K700Utilities, and the matching response handler later calls base.DisplayNext.
 * OnMeterStatus stores the latest status in _meterStatus, which DisplayNext reads on panel 3, and
 * jumps to the panel that status needs. A background thread started when leaving panel 1 checks
 * the USB link after three minutes and returns to the UI thread with Invoke.
 */
using System;
using System.Collections.Generic;
using ELDALIA.K700.UI;
using System.Threading;
using System.Diagnostics;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.OutofBoxSetupForDM100;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.F500ReportFileRanking;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using System.Windows.Forms;
using System.Drawing;

//  This is handler class for displaying panels.xls file of 'Check Meter Connection'.
namespace DM100OutOfBox
{
    internal class CheckMeterConnectionHandler : SetupHandlerForDM100
    {
        // Delegated for notifying setting buttons' status.
        #region // Fields
        ButtonStatus buttonSetStatus = null;   //  Delegated for notifying setting buttons' status.
        /// <summary>
        /// Subscribing and unsubscribing go straight to buttonSetStatus, which every method below
        /// calls with three status flags to set the form's buttons.
        /// </summary>
        protected internal override event ButtonStatus buttonStatus
        {
            add { buttonSetStatus += value; }
            remove { buttonSetStatus -= value; }
        }
        #endregion
        /// <summary>
        /// Holds the last status passed to OnMeterStatus; DisplayNext on panel 3 picks the language
        /// panel or the time panel from it.
        /// </summary>
        MeterStatus _meterStatus;
        /// <summary>
        /// Set to true once panel 3 has been displayed, which stops WaitAndCheckNext from advancing
        /// on its own; nothing in this class clears it.
        /// </summary>
        bool IsShown = false;
        #region // Methods
        /// <summary>
        /// Initializing fields of this class.
        /// </summary>
        /// <param name="aForm">Parent form instance.</param>
        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            // The list order fixes the panel numbers used throughout the class: 4 is the language
            // panel, 5 the time panel and 6 the confirmation panel.
            mainForm = aForm;

            panels = new List<Panel>(new Panel[]
                                     {
                                        mainForm.panelCheckMeterConnections3,
                                        mainForm.panelCheckMeterConnections4,
                                        mainForm.panelCheckMeterConnections5,
                                        mainForm.panelCheckMeterConnections6,
                                        mainForm.panelCheckMeterConnectionsSelectLanguage,
                                        mainForm.panelCheckMeterConnections7,
                                        mainForm.panelCheckMeterConnections8,
                                     });
            numPanels = panels.Count;

            myPictureBox = mainForm.pictureBoxCheckMeterConnections;
            myLabel = mainForm.labelCom_CheckMeterConnections;
        }
        
        // Override for leaving panel.
        internal override void Leave()
        {
            base.Leave();
        }

        #region New // Interactive for outboundmsgs which are based on flow chart
        /// <summary>
        /// Display previous panel of current panel.
        /// </summary>
        /// <returns>State of whether successful.</returns>
        internal override bool DisplayPrevious()
        {
            // On the time panel, Back calls K700Utilities.GetScreenInput and stays on the panel
            // instead of stepping back locally.
            if (currPanel == 5)
            {
                K700Utilities.GetScreenInput();

                return true;

            }
            //如果是在确认时间参数界面
            else if (currPanel == 6)
            {
                //返回修改时间界面
                K700Utilities.RemoteKeyPress("98");

                return true;
            }
            //如果是在设置时间界面
            else if (currPanel == 4)
            {
                // Panels 6 and 4 both send remote key "98" and return true without changing panel
                // here; the other panels step back through base.DisplayPrevious.
                K700Utilities.RemoteKeyPress("98");

                return true;
            }
            else
            {
                return base.DisplayPrevious();
            }
        }

        /// <summary>
        /// Display next panel of current panel.
        /// </summary>
        /// <returns>State of whether successful.</returns>
        internal override bool DisplayNext()
        {
            // The condition means the user is leaving panel 1. It starts the three-minute USB
            // check on a background thread, which does not keep the process alive, and then still
            // falls through to base.DisplayNext at the end.
            if (currPanel + 1 == 2)
            {
                Thread userInputNumberThread = new Thread(WaitAndCheckUsb);
                userInputNumberThread.IsBackground = true;
                userInputNumberThread.Start();
            }
            else if (currPanel == 3)
            {
                // On panel 3 the last meter status picks the route: UTILITY requests the language
                // list and advances to panel 4, MOD_CURRENT_TIME jumps straight to panel 5, and
                // any other status falls through to base.DisplayNext.
                if (_meterStatus.status == K700StatusEnum.STATUS_OOB__UTILITY)
                {
                    K700Utilities.GetLanguageList();
                    return base.DisplayNext();
                }
                if (_meterStatus.status == K700StatusEnum.STATUS_OOB__MOD_CURRENT_TIME)
                {
                    this.DisplayPanel(5);
                    return true;
                }
            }

            //如果是选择设备语言界面
            else if (currPanel == 4)
            {
                //UnLock:开始，获取选择的语言
                foreach (Control con in mainForm.OptionPanel.Controls)
                {
                    RadioButton rad = con as RadioButton;
                    // Each checked radio button that carries a LanguageItem tag sends
                    // SelectLanguage with that language's ID; K700Utilities_EventLanguageList
                    // checks only the first button it creates.
                    if (rad.Tag != null && rad.Checked == true)
                    {
                        LanguageItem lang = (LanguageItem)rad.Tag;

                        K700Utilities.SelectLanguage(lang.ID);
                    }
                }

                // Returns true without moving on; the advance happens in
                // K700Utilities_EventSelectScreenLanguage once the meter reports LANGUAGE_OK.
                return true;
            }
            //如果是设置时间界面
            else if (currPanel == 5)
            {
                // SetOOBTime sends the typed time; the move to the next panel happens in
                // OnSetOOBTimeResp when the meter answers OK, not here.
                SetOOBTime();

                return true;
            }
            return base.DisplayNext();
        }

        /// <summary>
        /// Display designated panel.
        /// </summary>
        /// <param name="panelNumber">Designated panel number.</param>
        internal override void DisplayPanel(int panelNumber)
        {
            try
            {
                // currPanel is stored before indexing, so an out-of-range number is still stored,
                // while the exception from panels[...] is caught below and only its message is
                // logged.
                currPanel = panelNumber;
                mainForm.DisplayPanel(panels[currPanel]);

                // Each case sets the three button flags for its panel; panel 2 also depends on the
                // live USB state at the moment it is shown.
                switch (currPanel)
                {
                    case 0:
                        buttonSetStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                        break;

                    case 1:
                        buttonSetStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
                        break;

                    case 2:
                        // With the USB link up, the panel shows the meter as detected at once
                        // through DetectedMeter.
                        if (K700Utilities.USBConnection)
                        {
                            //  Stop progress.
                            mainForm.ShowProgress(false);

                            if (K700Utilities.USBConnection)
                            {
                                buttonSetStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                                this.DetectedMeter();
                            }
                        }
                        else
                        {
                            // Set buttons' status.
                            mainForm.pictureBoxCheckingForMeter.Image = ResourceForDM100OOB.LargeArrow;
                            // With no USB link yet, the checking step shows the arrow, the
                            // detected mark is hidden, the wait label replaces the next and
                            // continue labels, and only the third flag is on.
                            mainForm.pictureBoxMeterDetected.Visible = false;

                            mainForm.labelCom_CMC_3_MeterDetected.Visible = true;

                            mainForm.labelCom_CMC_3_Next.Visible = false;
                            mainForm.labelCom_CMC_3_Continue.Visible = false;
                            mainForm.labelCom_CMC_3_Wait.Visible = true;

                            //  Stop progress.
                            mainForm.ShowProgress(false);

                            buttonSetStatus(Resources.Status_False, Resources.Status_False, Resources.Status_True);

                            Application.DoEvents();
                        }
                        break;

                    case 3:
                        //  Stop progress.
                        mainForm.ShowProgress(false);
                        // Marks panel 3 as shown so the ten-second WaitAndCheckNext cannot also
                        // advance from it.
                        this.IsShown = true;
                        buttonSetStatus(Resources.Status_False, Resources.Status_True, Resources.Status_False);

                        break;

                    case 4:
                        //  Stop progress.
                        mainForm.ShowProgress(false);
                        // The language list is requested every time panel 4 opens;
                        // K700Utilities_EventLanguageList is the method here that rebuilds the
                        // radio buttons from such a list.
                        K700Utilities.GetLanguageList();
                        buttonSetStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                        break;

                    case 5:
                        //  Enable user to set time.
                        mainForm.timerForSetTimes.Enabled = true;

                        //  Initial time controls.
                        mainForm.InitTimeControls();

                        // The label's current text is used as the format string and is filled with
                        // the postal name for the current locale when settings are loaded, or with
                        // the PostalService resource otherwise.
                        if (K700Utilities.objSetting != null)
                        {
                            mainForm.label88.Text = string.Format(mainForm.label88.Text, K700Utilities.GetContentPerLocale(K700Utilities.objSetting.PostalName));
                        }
                        else
                        {
                            mainForm.label88.Text = string.Format(mainForm.label88.Text, Resources.PostalService);
                        }
                        //  Stop progress.
                        mainForm.ShowProgress(false);


                        // The first flag is turned on only after K700Utilities_EventLanguageList
                        // has set bCanGobacktoChooseLanguage, meaning a language list was
                        // received.
                        if (mainForm.bCanGobacktoChooseLanguage)
                        {
                            buttonSetStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
                        }
                        else
                        {
                            buttonSetStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
                        }
                        break;

                    case 6:
                        // The confirmation panel turns off only the second flag.
                        buttonSetStatus(Resources.Status_True, Resources.Status_False, Resources.Status_True);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception exception)
            {
                K700Utilities.WriteMessage(exception.Message);   //For Debug
            }
        }

        /// <summary>
        /// We used this method that used for receive event from meter.
        /// Based on received event, we implement our business in here.
        /// </summary>
        /// <param name="meterStatus">EventMessage from meter.</param>
        /// <returns>state</returns>
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {  
            // Returns true for each status that has a case below and false otherwise; old-version
            // meters take their own branch first.
            bool retValue = false;
            _meterStatus = meterStatus;
            // On an old-version meter, a status value of 1 or more shows the meter as detected,
            // turns all flags off, blocks the UI thread for 5 s and returns false; a lower value
            // returns true with no change.
            if (mainForm.IsOldVersion)
            {
                if ((int)meterStatus.status >= 1)
                {
                    mainForm.pictureBoxCheckingForMeter.Image = ResourceForDM100OOB.LargeCheck;
                    mainForm.pictureBoxMeterDetected.Image = ResourceForDM100OOB.LargeCheck;
                    mainForm.pictureBoxMeterDetected.Visible = true;

                    mainForm.labelCom_CMC_3_MeterDetected.Visible = true;
                    mainForm.labelCom_CMC_3_Wait.Visible = false;

                    buttonSetStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);

                    Application.DoEvents();
                    Thread.Sleep(5000);

                    retValue = false;
                }
                else
                    retValue = true;
                return retValue;
            }
      
            switch (meterStatus.status)
            {
                // Statuses jump to fixed panels: UTILITY to 4, MOD_CURRENT_TIME to 5 and
                // CONFIRM_MOD to 6.
                case K700StatusEnum.STATUS_OOB__UTILITY:
                    this.DisplayPanel(4);
                    retValue = true;
                    break;

                case K700StatusEnum.STATUS_OOB__MOD_CURRENT_TIME:
                    this.DisplayPanel(5);
                    retValue = true;
                    break;

                case K700StatusEnum.STATUS_OOB__IPSRV_LOGIN:
                case K700StatusEnum.STATUS_OOB__IPSRV_UPDATE:
                    //如果已经进入调整时间界面则不存在该问题
                    if (currPanel != 5)
                    {
                        //还没有来得及显示设置界面就进入到在线阶段
                        this.DisplayPanel(5);
                    }
                    // LOGIN and UPDATE also force panel 5, but only when it is not already shown,
                    // so a repeated status does not re-run that panel's setup of the timer, time
                    // controls and label.
                    retValue = true;
                    break;

                case K700StatusEnum.STATUS_OOB__CONFIRM_MOD:
                    this.DisplayPanel(6);
                    retValue = true;
                    break;

                case K700StatusEnum.STATUS_USB_ERROR:
                    // A USB error returns to panel 0 only when the link is really down; true is
                    // returned either way.
                    if (!K700Utilities.USBConnection)
                    {
                        this.DisplayPanel(0);
                        retValue = true;
                    }
                    retValue = true;
                    break;
                default:
                    retValue = false;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Wait for 3 minutes and check whether communication with NCB device is established.
        /// If communication is still failed, diplay NCB exception.
        /// </summary>
        private void WaitAndCheckUsb()
        {
            try
            {
                // Blocks only this background thread for three minutes; the form stays responsive
                // meanwhile.
                System.Threading.Thread.Sleep(new TimeSpan(0, 3, 0));  // 3 min(from NCB Requirement)
                // Invoke runs ShowUSBException on the UI thread and waits for it to finish,
                // passing true. An exception, such as Invoke on a form that has been closed, is
                // caught and its stack trace logged.
                if (!K700Utilities.USBConnection && mainForm!=null && this!=null)
                {
                    safeThread gdel = new safeThread(ShowUSBException);
                    mainForm.Invoke(gdel, true);
                }
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage(e.StackTrace);
            }
        }

        private void ShowUSBException(object toggle)
        {
            // Unboxes the object argument that safeThread passes; both callers in this class pass
            // true.
            mainForm.DisplayUSBException((bool)toggle);
        }

        /// <summary>
        /// Display connection status of valid NCB device.
        /// </summary>
        private void DetectedMeter()
        {
            //  Set buttons' status.
            mainForm.pictureBoxCheckingForMeter.Image = ResourceForDM100OOB.LargeCheck;
            // Gives the same detected look as the old-version branch of OnMeterStatus, but also
            // shows the next and continue labels and turns on the second and third flags.
            mainForm.pictureBoxMeterDetected.Image = ResourceForDM100OOB.LargeCheck;
            mainForm.pictureBoxMeterDetected.Visible = true;
            mainForm.labelCom_CMC_3_MeterDetected.Visible = true;
            mainForm.labelCom_CMC_3_Next.Visible = true;
            mainForm.labelCom_CMC_3_Continue.Visible = true;
            buttonSetStatus(Resources.Status_False, Resources.Status_True, Resources.Status_True);
            mainForm.labelCom_CMC_3_Wait.Visible = false;
        }

        /// <summary>
        /// Wait for 10 seconds and check connection status of NCB device.
        /// </summary>
        private void WaitAndCheckNext()
        {
            try
            {
                // After a ten-second delay, runs AutoDisplayNext on the UI thread only if panel 3
                // has not been shown and the USB link is up.
                System.Threading.Thread.Sleep(new TimeSpan(0, 0, 10));
                if (!this.IsShown && K700Utilities.USBConnection && mainForm!=null && this!=null)
                {
                    safeThread gdel = new safeThread(AutoDisplayNext);
                    mainForm.Invoke(gdel, true);
                }
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage(e.StackTrace);
            }
        }


        private void AutoDisplayNext(object toggle)
        {
            // The object argument is ignored; this only moves on through this class's DisplayNext.
            DisplayNext();
        }

        /// <summary>
        /// fill available language into GUI
        /// </summary>
        /// <param name="tObject"></param>
        internal void K700Utilities_EventLanguageList(ELDALIA.K700.MeterInterface.LanguageList tObject)
        {
            // Clears the old radio buttons so a repeated list replaces rather than adds. The first
            // language is preselected, and an empty list leaves no buttons and no selection.
            mainForm.bCanGobacktoChooseLanguage = true;
            mainForm.OptionPanel.Controls.Clear();
            bool bFirst = true;
            foreach (ELDALIA.K700.MeterInterface.LanguageItem item in tObject.languages)
            {
                RadioButton rad = new RadioButton();
                rad.Text = item.Name;
                rad.Tag = item;
                if (bFirst)
                {
                    bFirst = false;
                    rad.Select();
                    rad.Checked = true;
                }
                mainForm.OptionPanel.Controls.Add(rad);
            }
        }

        /// <summary>
        /// 根据选择的语言过滤结果显示下一步
        /// </summary>
        /// <param name="tObject"></param>
        internal void K700Utilities_EventSelectScreenLanguage(ELDALIA.K700.MeterInterface.LanguageStatus tObject)
        {
            // Only LANGUAGE_OK advances, and it uses base.DisplayNext so this class's panel-4
            // branch does not send the selection again; other results leave the language panel in
            // place.
            if (tObject == LanguageStatus.LANGUAGE_OK)
            {
                base.DisplayNext();
            }
        }

        /// <summary>
        /// 确认调整时间
        /// </summary>
        /// <param name="toggle"></param>
        internal void OnConfirmTimeOK(bool toggle)
        {
            if (toggle)
            {
                // A confirmation sends key "1" and a rejection sends "2"; OnSetOOBTimeResp also
                // sends "2" after each rejected time.
                K700Utilities.RemoteKeyPress("1");
            }
            else
            {
                K700Utilities.RemoteKeyPress("2");
            }
        }
        internal void SetOOBTime()
        {
            try
            {
                // Builds the HH:MM string for the meter. In 12-hour format 12 becomes 0 and PM
                // adds 12: "12" AM gives 00, "12" PM gives 12, and "7" PM gives 19. The AM/PM box
                // must equal the PM resource text exactly to count as PM. In 24-hour format the
                // hour is sent as typed.
                string strConfimTimeAP = mainForm.textBoxAMorPM.Text;
                int iConfimTimeH = int.Parse(mainForm.textBoxHours.Text);

                if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.HOUR_12)
                {
                    if (iConfimTimeH == 12)
                    {
                        iConfimTimeH = 0;
                    }
                    if (strConfimTimeAP.Equals(Resources.DM100_SetOOBTime_PM))
                    {
                        iConfimTimeH = iConfimTimeH + 12;
                    }
                }
                int iConfimTimeM = int.Parse(mainForm.textBoxMinutes.Text);

                string sH = string.Empty;
                // Zero padding turns 7 hours and 5 minutes into "07:05"; values of 10 and above
                // are used as they are. No range check is made here; the meter's response reports
                // invalid hours or minutes.
                if (iConfimTimeH < 10)
                {
                    sH = "0" + iConfimTimeH.ToString();
                }
                else
                {
                    sH = iConfimTimeH.ToString();
                }

                string sM = string.Empty;
                if (iConfimTimeM < 10)
                {
                    sM = "0" + iConfimTimeM.ToString();
                }
                else
                {
                    sM = iConfimTimeM.ToString();
                }
                string strConfimTime = sH + ":" + sM;
                K700Utilities.SetOOBTime(strConfimTime);

            }
            catch (Exception ex)
            {
                // A non-numeric hour or minute throws in int.Parse; the trace is logged and no
                // time is sent.
                K700Utilities.WriteMessage(ex.StackTrace);
            }

        }

        internal void OnSetOOBTimeResp(ELDALIA.K700.MeterInterface.SetOOBTimeRsp tObject)
        {
            try
            {
                BuziMessageBox msgBox;
                // Each invalid response shows a modal message, disposes it and sends key "2". OK
                // advances through base.DisplayNext. Any other status does nothing.
                switch (tObject.status)
                {
                    case SetOOBTimeRspStatus.SET_OOB_TIME_RSP_INVALID_PARAM:
                        msgBox = new BuziMessageBox(Resources.DM100_SetOOBTime_Fail);
                        msgBox.ShowDialog();
                        msgBox.Dispose();
                        msgBox = null;
                        K700Utilities.RemoteKeyPress("2");
                        break;
                    case SetOOBTimeRspStatus.SET_OOB_TIME_RSP_OK:
                        base.DisplayNext();
                        break;
                    case SetOOBTimeRspStatus.SET_OOB_TIME_RSP_INVALID_HOURS:
                        msgBox = new BuziMessageBox(Resources.DM100_SeyOOBTime_InvalidHours);
                        msgBox.ShowDialog();
                        msgBox.Dispose();
                        msgBox = null;
                        K700Utilities.RemoteKeyPress("2");
                        break;
                    case SetOOBTimeRspStatus.SET_OOB_TIME_RSP_INVALID_MINUTS:
                        msgBox = new BuziMessageBox(Resources.DM100_SeyOOBTime_InvalidMinutes);
                        msgBox.ShowDialog();
                        msgBox.Dispose();
                        msgBox = null;
                        K700Utilities.RemoteKeyPress("2");
                        break;
                }
            }
            catch (Exception e)
            {
                K700Utilities.WriteMessage(e.StackTrace);
            }
        }

        /// <summary>
        /// 显示确认时间界面
        /// </summary>
        /// <param name="tObject"></param>
        internal void OnConfirmTime(string tObject)
        {
            //e.g.16:20(24hour)
            //e.g.4:20 PM(12hour)
            //分别为Label用于显示“x:xx"和"x:xx am" string.

            try
            {
                // Example: "16:20" gives minutes "20" and PM, and in 12-hour format hour 4 with
                // label "4" + separator + "20 PM". "0:15" gives AM and hour 12. AM/PM is set from
                // the 24-hour value whatever the format.
                string[] timeValue = tObject.Split(':');
                mainForm.textBoxMinutes.Text = timeValue[1];

                int iConfimTimeH = int.Parse(timeValue[0]);
                if (iConfimTimeH < 12)
                {
                    mainForm.textBoxAMorPM.Text = Resources.DM100_SetOOBTime_AM;
                }
                else
                {
                    mainForm.textBoxAMorPM.Text = Resources.DM100_SetOOBTime_PM;
                }

                if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.HOUR_12)
                {
                    if (iConfimTimeH == 0)
                    {
                        iConfimTimeH = 12;
                    }
                    else if (iConfimTimeH > 12)
                    {
                        iConfimTimeH = iConfimTimeH - 12;
                    }
                }
                mainForm.textBoxHours.Text = iConfimTimeH.ToString();
                //设置标签的值，满足： 4pm ,22:20,04:15 这样的格式。
                if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.HOUR_12)
                {
                    mainForm.labelConfirmTime.Text = iConfimTimeH.ToString() + K700Utilities.configInfo.MeterInfo.timeSeparator + timeValue[1] + " " + mainForm.textBoxAMorPM.Text;
                }

                else if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.HOUR_24)
                {
                    // In 24-hour format the hour is shown unchanged; any other format value leaves
                    // the label as it was.
                    mainForm.labelConfirmTime.Text = iConfimTimeH.ToString() + K700Utilities.configInfo.MeterInfo.timeSeparator + timeValue[1];
                }

            }
            catch (Exception ex)
            {
                // Input without a colon or with a non-numeric hour throws, and the exception is
                // caught and logged; text boxes set before the failure keep their new values.
                K700Utilities.WriteMessage(ex.StackTrace);
            }

        }

        internal void OnUpdateTime(ELDALIA.K700.MeterInterface.UpdatedTimeFromMeter tObject)
        {
            // An update that arrives before panel 5 is shown opens it first, so the text boxes
            // written below belong to the visible panel.
            try
            {
                //如果已经进入调整时间界面则不存在该问题
                if (currPanel != 5)
                {
                    //还没有来得及显示设置界面就进入到在线阶段
                    this.DisplayPanel(5);
                }

                // The meter reports one time part per call. A 12-hour hour of "0" shows as "12", a
                // one-digit minute gets a leading zero ("5" becomes "05"), and AM/PM values "0"
                // and "1" map to the AM and PM resources; other values leave the box unchanged.
                switch (tObject.timePart)
                {
                    case UpdatedTimePart.PART_HEAR:

                        string strPartValue = tObject.partValue;
                        if (K700Utilities.configInfo.MeterInfo.timeFormat == TimeFormat.HOUR_12 && strPartValue.Equals("0"))
                        {
                            strPartValue = "12";
                        }
                        mainForm.textBoxHours.Text = strPartValue;
                        break;
                    case UpdatedTimePart.PART_MINUTE:
                        if (tObject.partValue.Length == 1)
                        {
                            mainForm.textBoxMinutes.Text = "0" + tObject.partValue;
                        }
                        else
                        {
                            mainForm.textBoxMinutes.Text = tObject.partValue;
                        }
                        break;
                    case UpdatedTimePart.PART_AM_PM:
                        if (tObject.partValue.Equals("0"))
                        {
                            mainForm.textBoxAMorPM.Text = Resources.DM100_SetOOBTime_AM;
                        }
                        else if (tObject.partValue.Equals("1"))
                        {
                            mainForm.textBoxAMorPM.Text = Resources.DM100_SetOOBTime_PM;
                        }
                        break;
                }




            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }
        #endregion
 

        #endregion
    }
}
