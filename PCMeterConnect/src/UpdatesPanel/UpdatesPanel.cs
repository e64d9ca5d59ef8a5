using System;
using System.Collections;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace UpdatesPanel
{
    /// <summary>
    /// The Updates tab: the meter's update check, the download and install of the updates it
    /// reports, and the meter inspection. Each job sends its command through K700Utilities and
    /// ends on the meter's answers (UpdatesAvailable, InstallComplete) and the ready status that
    /// follows them.
    /// </summary>
    public partial class UpdatesPanel : UserControl
    {
        private enum Job { None, Check, Download, Inspection }

        private Job job = Job.None;
        /// <summary>The meter has answered the running job; the next ready status ends it.</summary>
        private bool answered;
        private string result;

        public UpdatesPanel()
        {
            InitializeComponent();
            K700Utilities.UpdatesAvailable += new AvailableUpdatesEventHandler(OnUpdatesAvailable);
            K700Utilities.InstallCompleteEvent += new InstallCompleteEventHandler(OnInstallComplete);
            K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(OnMeterStatus);
            K700Utilities.MeterExceptionEvent += new MeterExceptionEventHandler(OnMeterException);
            Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                K700Utilities.UpdatesAvailable -= new AvailableUpdatesEventHandler(OnUpdatesAvailable);
                K700Utilities.InstallCompleteEvent -= new InstallCompleteEventHandler(OnInstallComplete);
                K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(OnMeterStatus);
                K700Utilities.MeterExceptionEvent -= new MeterExceptionEventHandler(OnMeterException);
                Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the updates the meter reported last.
        /// </summary>
        public void Init()
        {
            k700LabelPerformMeterInspection.Text = Resources.Infor_PerformMeterInspection + InspectionName;
            toolTip.SetToolTip(k700LabelUpdateMeter, Resources.Infor_UpdateMeterToolTipText);
            toolTip.SetToolTip(k700LabelPerformMeterInspection, Resources.Infor_PerformMeterInspectionToolTipText);
            ShowUpdates(K700Utilities.K700MeterUpdates.availableUpdates);
        }

        private static string InspectionName
        {
            get { return K700Utilities.objSetting == null ? "" : K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterInspectionString); }
        }

        private void ShowUpdates(ArrayList updates)
        {
            listBoxUpdates.Items.Clear();
            bool any = updates != null && updates.Count > 0;
            if (any)
                listBoxUpdates.Items.AddRange(K700Utilities.GetUpdatesAvailableText(updates).ToArray());
            else
                listBoxUpdates.Items.Add(Resources.Error_NoMeterUpdatesFound);
            k700LabelUpdateMeter.Visible = any;
        }

        /// <summary>
        /// After a restart that finished a PC software update.
        /// </summary>
        public void ShowUpdateSuccessfulOnStartup()
        {
            BuziMessageBox message = new BuziMessageBox(Resources.Infor_SoftwareUpdateSuccessful);
            message.ShowDialog(this.FindForm());
            message.Dispose();
        }

        /// <summary>
        /// The meter has updates waiting at start: show them on this tab.
        /// </summary>
        public void PerformUpdateOnStartup()
        {
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
        }

        /// <summary>
        /// PC software updates are waiting at start: show this tab.
        /// </summary>
        public void PerformPCUpdateOnStartup()
        {
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
        }

        private void k700LabelCheckForUpdates_Click(object sender, EventArgs e)
        {
            if (StartJob(Job.Check, Resources.Infor_CheckingForUpdates))
                K700Utilities.CheckForUpdates();
        }

        private void k700LabelUpdateMeter_Click(object sender, EventArgs e)
        {
            if (StartJob(Job.Download, Resources.Infor_DownloadingFiles))
                K700Utilities.GetUpdates(true);
        }

        /// <summary>
        /// A meter inspection is the meter's call to the data centre: show this tab and have the meter
        /// check in, which also reports its updates; the inspection dialog shows its progress.
        /// </summary>
        internal void k700LabelPerformMeterInspection_Click(object sender, EventArgs e)
        {
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
            if (!StartJob(Job.Inspection, Resources.Infor_PerformingMeterInspectionDotDot + InspectionName))
                return;
            K700Utilities.CheckForUpdates();
            PostagePanel.RetrieveBalance dialog = new PostagePanel.RetrieveBalance(true);
            dialog.ShowDialog(this.FindForm());
            dialog.Dispose();
        }

        /// <summary>
        /// Starts a job when the meter is ready and no other operation runs; otherwise the main
        /// window shows why not.
        /// </summary>
        private bool StartJob(Job newJob, string caption)
        {
            string errMsg = "";
            if (!K700Utilities.OperationInProgress && K700Utilities.CheckMeterReady(out errMsg))
            {
                K700Utilities.OperationInProgress = true;
                job = newJob;
                answered = false;
                labelStatus.Text = caption;
                return true;
            }
            k700Form mainForm = this.FindForm() as k700Form;
            if (mainForm != null)
            {
                if (errMsg == Resources.Error_MeterNotDetected)
                    mainForm.DisplayUSBException(true);
                else
                    mainForm.DisplayMeterBusy();
            }
            return false;
        }

        private void EndJob(string text)
        {
            job = Job.None;
            labelStatus.Text = text;
            K700Utilities.OperationInProgress = false;
        }

        private void OnUpdatesAvailable(MeterUpdates meterUpdates)
        {
            ShowUpdates(meterUpdates.availableUpdates);
            if (job == Job.Check)
            {
                answered = true;
                result = meterUpdates.availableUpdates.Count > 0 ? Resources.Infor_UpdateIsAvailable : Resources.Error_NoMeterUpdatesFound;
            }
            else if (job == Job.Inspection)
            {
                answered = true;
                result = InspectionName + Resources.Infor_MeterInspectionCompleted;
            }
        }

        private void OnInstallComplete(InstallComplete installComplete)
        {
            if (job != Job.Download)
                return;
            answered = true;
            if (installComplete.success)
            {
                // The meter has installed what it reported: nothing is left to download.
                listBoxUpdates.Items.Clear();
                k700LabelUpdateMeter.Visible = false;
                result = Resources.Infor_MeterUpdatedSuccessfully;
            }
            else
            {
                result = Resources.Error_UpdateMeterUnsuccessful;
            }
        }

        private void OnMeterStatus(MeterStatus meterStatus)
        {
            if (job == Job.None)
                return;
            if (meterStatus.status == K700StatusEnum.InstallingUpdates && job == Job.Download)
                labelStatus.Text = Resources.Infor_InstallingUpdates;
            else if (meterStatus.status == K700StatusEnum.SUCCESS && answered)
                EndJob(result);
        }

        private void OnMeterException(MeterCommandResult meterCommandResult)
        {
            if (job == Job.None)
                return;
            if (job == Job.Download)
                EndJob(Resources.Error_UpdateMeterUnsuccessful);
            else if (job == Job.Inspection)
                EndJob(Resources.Error_MeterInspectionUnsuccessful);
            else
                EndJob(meterCommandResult.description);
        }

        private void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource(this);
            Init();
        }
    }
}
