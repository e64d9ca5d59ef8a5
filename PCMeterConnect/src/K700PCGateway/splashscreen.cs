/*
 * A borderless splash stays open while the app fetches account balances and then checks for meter
 * updates, and it closes when that sequence ends or fails. When shown, it starts a 500 ms timer,
 * subscribes to driver events, replays the current status and, if the meter is ready, requests
 * balances. OnMeterStatus moves the state held in currentCommandToMeter forward. Once balances
 * have arrived and the meter reports idle or a money or transaction status, it switches to an
 * update check, and error or terminal statuses end the sequence. No handler closes the form
 * itself; each sets closeForm, and the next tick stops the timer and sets DialogResult.Cancel.
 * FormClosing removes every handler.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using Microsoft.Win32;
using Properties = ELDALIA.K700.UI.Properties;

namespace K700PCGateway
{
    public class splashscreen : Form
    {
        private const string tickString = "..................";
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timerProgress;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Ticks counted since the timer started; at 500 ms each, tick 6 is 3 s and tick 26 is 13
        /// s.
        /// </summary>
        private int timerTicks = 0;
        /// <summary>
        /// Set by any handler that wants the splash closed; read only by the timer tick.
        /// </summary>
        private bool closeForm = false;
        /// <summary>
        /// Which request the splash is waiting on; event handlers check it to decide whether a
        /// status or exception belongs to this splash.
        /// </summary>
        private K700DriverCommands currentCommandToMeter = K700DriverCommands.DRIVER_NONE;
        //may be none, GetAccountOptions, GetAccountBalances, GetConsumables or CheckForUpdates
        private System.Windows.Forms.Label label2;
        private AutoUpdateManager autoUpdateManager = null;
        /// <summary>
        /// Set when the balances event arrives and cleared once the update check starts.
        /// </summary>
        bool bAccoutBalance = false;
        /// <summary>
        /// Set by OnUpdatesAvailable; read when a later idle status arrives during the update
        /// phase.
        /// </summary>
        bool bUpdateAvailable = false;
        
        public splashscreen()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (autoUpdateManager != null)
            {
                autoUpdateManager.Dispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(splashscreen));
            this.label1 = new System.Windows.Forms.Label();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 500;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label2.Name = "label2";
            // 
            // splashscreen
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "splashscreen";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.splashscreen_Load);
            this.Shown += new System.EventHandler(this.splashscreen_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.splashscreen_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                // Each tick appends one symbol to the message, except tick 6 and every 26th tick.
                // Ticks 1 to 5 add dots, tick 6 replaces the text only in the balances phase,
                // ticks 7 to 25 add dots, and tick 26 rewrites the text, which drops the dots.
                timerTicks++;

                // Timer is stopped before closing so no further tick runs against a closing form. Its
                // DialogResult ends the splash's ShowDialog even while another dialog is open over it.
                if (closeForm) //meter is processing new commands or ok button was clicked
                {
                    timerProgress.Enabled = false;
                    this.DialogResult = DialogResult.Cancel;
                }
                else if (timerTicks == 6)
                {
                    if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_ACCOUNTBALANCES)
                    {
                        label1.Text = Properties.Resources.Infor_RetrievingBalances;
                    }
                }
                else if ((timerTicks % 26) == 0)
                {
                    // re-display the message again 
                    if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_ACCOUNTBALANCES)
                    {
                        label1.Text = Properties.Resources.Infor_RetrievingBalances;
                    }
                    else if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_METERUPDATE)
                    {
                        label1.Text = Properties.Resources.Infor_CheckingForUpdates;
                    }
                }
                else
                {
                    label1.Text = label1.Text + Properties.Resources.Symbol_Stop;
                }
                                
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        private void OnMeterStatus(MeterStatus meterStatus)
        {
            // Error, no-status and the two driver-internal statuses all end the sequence.
            if ((meterStatus.status == StatusCodes.GenericError) ||
                (meterStatus.status == StatusCodes.MechanicalError) ||
                (meterStatus.status == StatusCodes.ElectronicError) ||
                (meterStatus.status == StatusCodes.NetworkError) ||
                (meterStatus.status == K700StatusEnum.NoStatus) ||
                (meterStatus.status == K700StatusEnum.CopyingDassFile) ||
                (meterStatus.status == K700StatusEnum.DriverConnectionHandleCreated)
                )
            {
                // Only the update phase has an UpdatesAvailable subscription to remove.
                if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_METERUPDATE)
                    K700Utilities.UpdatesAvailable -= OnUpdatesAvailable;
                currentCommandToMeter = K700DriverCommands.DRIVER_NONE;
                closeForm = true;

                return;
            }
            else if ((meterStatus.status == K700StatusEnum.STAT_IDLE) || //meter is idle and ready to accept requests
                     ((int)meterStatus.status >= (int)K700StatusEnum.STAT_ACCEPTMONEY) && //meter is accepting money ready to print
                     ((int)meterStatus.status <= (int)K700StatusEnum.STAT_ACCTRAN_END)
                     )
            {
                // Reached for STAT_IDLE or any status from STAT_ACCEPTMONEY to STAT_ACCTRAN_END
                // inclusive; because && binds tighter than ||, the range test forms one
                // alternative.
                if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_ACCOUNTBALANCES)
                {
                    // After a PC-update restart, the update check is skipped: handlers are
                    // detached and the splash closes once the meter is ready.
                    if (!K700Utilities.restartAfterPCUpdate)
                    {
                        // Until the balances event has set the flag, a ready status does nothing
                        // and the next one is awaited.
                        if (bAccoutBalance)
                        {
                            // Subscribing before the request means an UpdatesAvailable raised
                            // during CheckForUpdates is still received.
                            K700Utilities.UpdatesAvailable += OnUpdatesAvailable;
                            currentCommandToMeter = K700DriverCommands.DRIVER_GET_METERUPDATE;
                            label1.Text = Properties.Resources.Infor_CheckingForUpdates;

                            K700Utilities.CheckForMailstationFolders();
                            K700Utilities.CheckForUpdates();

                            bAccoutBalance = false;
                        }
                    }
                    else
                    {
                        K700Utilities.MeterStatusForDialogsEvent -= OnMeterStatus;
                        K700Utilities.MeterExceptionEvent -= OnMeterException;
                        K700Utilities.AccountBalancesEvent -= K700Utilities_AccountBalancesEvent;
                        closeForm = true;
                    }

                }
                else if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_METERUPDATE)
                {
                    if (bUpdateAvailable)
                    {
                        bUpdateAvailable = false;
                        K700Utilities.UpdatesAvailable -= OnUpdatesAvailable;
                        currentCommandToMeter = K700DriverCommands.DRIVER_NONE;
                        closeForm = true;
                    }
                }
            }
        }

        private void OnMeterException(MeterCommandResult meterCommandResult)
        {
            // In the balances or update phase, the failure description is shown in a modal box
            // titled with that action before closing; in any other phase the splash just closes.
            if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_ACCOUNTBALANCES)
            {
                currentCommandToMeter = K700DriverCommands.DRIVER_NONE;
                BuziMessageBox dlg = new BuziMessageBox(Properties.Resources.Action_GetAccountBalances, meterCommandResult.description);
                dlg.ShowDialog();
                dlg.Dispose();
                dlg = null;
                closeForm = true;
                return;
            }
            else if (currentCommandToMeter == K700DriverCommands.DRIVER_GET_METERUPDATE)
            {
                currentCommandToMeter = K700DriverCommands.DRIVER_NONE;
                K700Utilities.UpdatesAvailable -= OnUpdatesAvailable;
                BuziMessageBox dlg = new BuziMessageBox(Properties.Resources.Action_CheckForUpdates, meterCommandResult.description);
                dlg.ShowDialog();
                dlg.Dispose();
                dlg = null;
                closeForm = true; 
                return;
            }
            currentCommandToMeter = K700DriverCommands.DRIVER_NONE;
            closeForm = true;
        }

        private void OnUpdatesAvailable(MeterUpdates meterUpdates)
        {
            bUpdateAvailable = true;
            // The handler removes itself so one splash reacts to a single updates report.
            K700Utilities.UpdatesAvailable -= OnUpdatesAvailable; //only want to execute this once in this instance of problemassistant
            currentCommandToMeter = K700DriverCommands.DRIVER_NONE;

            CheckForPCUpdates();
        }

        private void CheckForPCUpdates()
        {
            // Detaching status and exception handlers here means no later report can reopen the
            // sequence before the timer closes the form.
            K700Utilities.MeterStatusForDialogsEvent -= OnMeterStatus;
            K700Utilities.MeterExceptionEvent -= OnMeterException;
            closeForm = true;
        }

        private void OnAutoUpdaterEvent(object eventArg)
        {
            // The text is replaced only if it doesn't already begin with the update message, so
            // the dots added by the timer are kept.
            if (!label1.Text.StartsWith(Properties.Resources.Infor_CheckingForPCUpdates))
            {
                label1.Text = Properties.Resources.Infor_CheckingForPCUpdates;
            }
            Application.DoEvents();
        }
                
        /// <summary>
        /// Detaches every handler, so no meter or server event reaches the closed splash.
        /// </summary>
        private void splashscreen_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (timerProgress.Enabled)
                    timerProgress.Enabled = false;
                K700Utilities.MeterStatusForDialogsEvent -= OnMeterStatus;
                K700Utilities.MeterExceptionEvent -= OnMeterException;
                K700Utilities.AccountBalancesEvent -= K700Utilities_AccountBalancesEvent;
                K700Utilities.ServerExceptionEvent -= K700Utilities_ServerExceptionEvent;
                K700Utilities.UpdatesAvailable -= OnUpdatesAvailable;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        private void splashscreen_Shown(object sender, EventArgs e)
        {
            try
            {
                // The timer is started and the form painted before any request, so progress dots
                // run while the meter works.
                timerProgress.Enabled = true;
                Application.DoEvents();

                K700Utilities.MeterExceptionEvent += OnMeterException;
                K700Utilities.AccountBalancesEvent += K700Utilities_AccountBalancesEvent;
                K700Utilities.ServerExceptionEvent += K700Utilities_ServerExceptionEvent;
                

                if (K700Utilities.k700Driver != null)
                {
                    // Replays the current status once. If it is a cancel or terminal status this
                    // sets closeForm before any request is made. The driver's NoStatus (-1) before
                    // the meter's first status (the main window opens ahead of it) is no problem.
                    if (K700Utilities.K700MeterStatus.status != K700StatusEnum.NoStatus)
                        OnMeterStatus(K700Utilities.K700MeterStatus);
                    string warningMsg;
                    // A meter that isn't ready, or a missing driver, sets the flag to close at the
                    // next tick without any request being made.
                    if (K700Utilities.CheckMeterReady(out warningMsg))
                    {
                        currentCommandToMeter = K700DriverCommands.DRIVER_GET_ACCOUNTBALANCES;
                        K700Utilities.GetAccountBalances();
                        // The status handler is attached only after the balances request is sent,
                        // so only requests made here drive OnMeterStatus.
                        K700Utilities.MeterStatusForDialogsEvent += OnMeterStatus;
                    }
                    else
                        closeForm = true;
                }
                else
                    closeForm = true;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        private void K700Utilities_AccountBalancesEvent(MeterBalances meterBalances)
        {
            // Only records arrival; the switch to the update check waits for the next ready
            // status.
            bAccoutBalance = true;
        }

        void K700Utilities_ServerExceptionEvent(MeterCommandResult res)
        {
            try
            {
                // Removed before the dialog opens, so a second server exception while it is
                // showing does not open another.
                K700Utilities.ServerExceptionEvent -= K700Utilities_ServerExceptionEvent;
                ServerException exception = new ServerException(res);
                exception.ShowDialog();
                exception.Dispose();
                exception = null;
                closeForm = true;
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        private void splashscreen_Load(object sender, EventArgs e)
        {
            // The image path is the app-data folder joined with the configured file name; if that
            // file is missing, Image.FromFile throws during Load.
            this.BackgroundImage = Image.FromFile(K700Utilities.ApplicationDataFolder + ELDALIA.K700.UI.Properties.Settings.Default.SplashScreen);
        }
    }
}
