using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.OutofBoxSetup;
using System.Drawing;
using ELDALIA.K700.UI.OutOfBoxSetupForG900;
using K700OutofBox;
using ELDALIA.K700.UI.Properties;
using OutofBoxResources = ELDALIA.K700.UI.OutofBoxSetup.Properties.Resources;

namespace K700OutofBox
{
    //====================================================
    // Setup Handler
    // Abstract base class for handlers.
    //====================================================
    internal abstract class SetupHandler
    {
        protected OutofBoxMain mainForm;
        protected List<Panel> panels;
        protected int numPanels;
        protected PictureBox myPictureBox;
        protected Label myLabel;
        /// <summary>
        /// Raised with three status resources that are passed to the main form's buttons.
        /// </summary>
        protected internal abstract event ButtonStatus buttonStatus;
        /// <summary>
        /// -1 means no panel shown, so DisplayNext moves to panel 0.
        /// </summary>
        protected int currPanel = -1;
        protected Bitmap arrowBitmap = OutofBoxResources.ListArrow;
        protected Bitmap checkBitmap = OutofBoxResources.ListCheck;

        //====================================================
        // Init
        //====================================================
        internal abstract void Init(OutofBoxMain mainForm);

        //====================================================
        // DisplayPanel
        //====================================================
        internal abstract void DisplayPanel(int panelNumber);

        //====================================================
        // OnMeterStatus
        // Overload this if you care about a change in status.
        //====================================================
        internal abstract bool OnMeterStatus(MeterStatus meterStatus);

        //====================================================
        // Enter
        // Overload, if you want to init the handler, set the graphics
        // for the list and display the first panel etc.
        //====================================================
        internal virtual void Enter()
        {
            // myPictureBox and myLabel are either both set or both null. Handlers with no list
            // entry leave them null.
            if (myPictureBox != null)
            {
                myPictureBox.Image = (Image)(arrowBitmap);
                myLabel.ForeColor = SystemColors.ControlText;
                Font tempFont = myLabel.Font;
                // A new Font is made because a Font's style cannot be changed in place.
                myLabel.Font = new Font(tempFont, FontStyle.Bold);
            }
        }//End Enter

        //====================================================
        // Leave
        // Overload, if you want to perform some cleanup.
        // Probably a good idea to close out the panel if it
        // still displayed.  Change out the graphics in the 
        // list.
        //====================================================
        internal virtual void Leave()
        {
            if (myPictureBox != null)
            {
                myPictureBox.Image = (Image)(checkBitmap);
                Font tempFont = myLabel.Font;
                myLabel.ForeColor = SystemColors.ControlText;
                myLabel.Font = new Font(tempFont, FontStyle.Regular);
            }
        }//End Leave

        //====================================================
        // Reset
        // Clear the gui, set the current page to -1 so that
        // a Next goes to the first page.
        //====================================================
        internal virtual void Reset()
        {
            // Setting -1 makes the next DisplayNext show the first panel again.
            currPanel = -1;
            if (myPictureBox != null)
            {
                myPictureBox.Image = null;
                myLabel.ForeColor = SystemColors.ButtonShadow;
                Font tempFont = myLabel.Font;
                myLabel.Font = new Font(tempFont, FontStyle.Regular);
            }
        }//End Reset


        //====================================================
        // StopProgress
        // Overload, if something needs to stop it.
        //====================================================
        internal virtual void StopProgress()
        {
        }//End StopProgress

        //====================================================
        // DisplayNext
        // Overload, if needing to with some complicated logic
        // Returns true,  If the next page to display is the
        //                next in this handler.
        //         false, If the next page should be part of the
        //                next handler. (Handled by Controller
        //====================================================
        internal virtual Boolean DisplayNext()
        {
            // For example, with one panel and currPanel 0, 0+1 is not less than 1, so the call
            // returns false and the controller moves on.
            if (currPanel + 1 < panels.Count)
            {
                int newIndex = currPanel + 1;
                DisplayPanel(newIndex);
                return true;
            }
            else
            {
                return false;
            }
        }//End DisplayNext

        //====================================================
        // DisplayPrevious
        // Overload, if needing to with some complicated logic
        // Returns true,  If the prev page to display is the
        //                prev in this handler.
        //         false, If the prev page should be part of the
        //                prev handler. (Handled by Controller
        //====================================================
        internal virtual Boolean DisplayPrevious()
        {
            if (currPanel - 1 >= 0)
            {
                int newIndex = currPanel - 1;
                DisplayPanel(newIndex);
                return true;
            }
            else
            {

                return false;
            }
        }// End DisplayPrevVious
    }//End SetupHandler

    /// <summary>
    /// This handler has one panel that checks the internet connection, applies the proxy and
    /// connects to the online services, all synchronously on the UI thread.
    /// </summary>
    internal class CheckInternetConnectionHandler : SetupHandler
    {

        //====================================================
        // Member Variables
        //====================================================

        //Events
        protected internal override event ButtonStatus buttonStatus;

        //====================================================
        // Init
        //====================================================
        internal override void Init(OutofBoxMain aForm)
        {
            // This must run before Enter or DisplayPanel, which use mainForm and panels.
            mainForm = aForm;
            //Grab the panels.
            panels = new List<Panel>(new Panel[] { mainForm.panelCheckInternetConnection1 });
            numPanels = panels.Count;

            myPictureBox = mainForm.pictureBoxCheckInternetConnection;
            myLabel = mainForm.labelCom_CheckInternetConnection;
        }//End init

        //====================================================
        // Leave
        //====================================================
        internal override void Leave()
        {
            // Leaving, resetting or re-entering this step starts the proxy sign-in attempt count
            // from zero.
            K700PCGateway.K700Utilities.iOOBICInputUserNamePasswordCount = 0;
            base.Leave();
        }//End Leave

        //====================================================
        // Reset
        //====================================================
        internal override void Reset()
        {
            mainForm.ShowProgress(false);

            K700PCGateway.K700Utilities.iOOBICInputUserNamePasswordCount = 0;

            base.Reset();
        }//End Reset

        //====================================================
        // Enter
        // Overload, if you want to init the handler, set the graphics
        // for the list and display the first panel etc.
        //====================================================
        internal override void Enter()
        {
            base.Enter();

            K700PCGateway.K700Utilities.iOOBICInputUserNamePasswordCount = 0;

            // DoEvents lets the list graphics repaint before the UI thread sleeps.
            Application.DoEvents();
            System.Threading.Thread.Sleep(500);
            mainForm.pictureBoxCIC_CIC.Image = OutofBoxResources.LargeArrow;
            mainForm.pictureBoxCIC_CPBS.Image = null;
        }//End Enter

        //====================================================
        // DisplayPanel
        //====================================================
        internal override void DisplayPanel(int panelNumber)
        {

            // Every display runs the whole check again, so going back to this panel repeats the
            // connection test.
            currPanel = panelNumber;

            mainForm.DisplayPanel(panels[currPanel]);

            Application.DoEvents();
            // Raising buttonStatus with no subscriber throws a NullReferenceException. All buttons
            // stay disabled while the check runs.
            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);

            // The sleeps are there so each stage's icon stays visible; they block the UI thread
            // for the time given.
            if (K700PCGateway.K700Utilities.CheckInternetConnectedState())
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1500);
                mainForm.pictureBoxCIC_CIC.Image = OutofBoxResources.LargeCheck;
                mainForm.pictureBoxCIC_CPBS.Image = OutofBoxResources.LargeArrow;

                Application.DoEvents();
                System.Threading.Thread.Sleep(1000);

                //if set proxy server successful
                if (K700PCGateway.K700Utilities.ApplyIEProxySettings())
                {
                    if (K700PCGateway.K700Utilities.ConnectPBServices())
                    {
                        mainForm.pictureBoxCIC_CIC.Image = OutofBoxResources.LargeCheck;
                        mainForm.pictureBoxCIC_CPBS.Image = OutofBoxResources.LargeCheck;

                        Application.DoEvents();
                        System.Threading.Thread.Sleep(2000);

                        // base.Leave only updates the list graphics and skips resetting the count.
                        // The controller still calls Leave when it moves on.
                        base.Leave();
                        // base.DisplayNext only moves within this handler's panels. With a single
                        // panel it returns false and the page does not change.
                        base.DisplayNext();
                    }
                    else
                    {
                        if (K700PCGateway.K700Utilities.bProxyAuthenticationRequired)
                        {
                            // The flag is cleared before the prompt, so a later failure with no
                            // new authentication request shows the server error instead.
                            K700PCGateway.K700Utilities.bProxyAuthenticationRequired = false;
                            StopProgress();
                            // The count is raised on every proxy prompt and set back to zero in
                            // Enter, Leave and Reset.
                            K700PCGateway.K700Utilities.iOOBICInputUserNamePasswordCount++;

                            mainForm.DisplayProxyAuthenticationSetting();
                        }
                        else
                        {
                            StopProgress();
                            mainForm.DisplayUnableConnectToPBServer();
                        }
                    }
                }
                else
                {
                    StopProgress();
                    mainForm.DisplayUnableConnectToPBServer();
                }

            }
            else
            {
                StopProgress();
                mainForm.DisplayInternetException_ForChecking();
            }
        }//End DisplayPanel

        //====================================================
        // StopProgress
        // Stop the progress bar and display a big red x.
        //====================================================
        internal override void StopProgress()
        {
            mainForm.ShowProgress(false);
            // Image must not be null here; it was set in Enter. If the internet check had passed,
            // only the services icon gets the error image.
            if (!mainForm.pictureBoxCIC_CIC.Image.Equals(OutofBoxResources.LargeCheck))
            {
                mainForm.pictureBoxCIC_CIC.Image = mainForm.pictureBoxCIC_CIC.ErrorImage;
                mainForm.pictureBoxCIC_CPBS.Image = mainForm.pictureBoxCIC_CPBS.ErrorImage;
            }
            else
            {
                mainForm.pictureBoxCIC_CPBS.Image = mainForm.pictureBoxCIC_CPBS.ErrorImage;
            }
            // buttonStatus needs a subscriber; otherwise this throws.
            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);

            Application.DoEvents();
        }//End StopProgress

        //====================================================
        // OnMeterStatus
        // Handler for the meter status
        //
        // mostly overriden without doing anything since this
        // page stands alone and does not require information
        // from the meter.
        //====================================================
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Returning false makes the controller pick a step from the status, which can move
            // away from this page.
            mainForm.ShowProgress(false);

            return false;
        }//End OnMeterStatus
    }

    //====================================================
    //
    // InstallationCompleteHandler
    // 
    //====================================================
    internal class InstallationCompleteForSimpleHandler : SetupHandler
    {
        //====================================================
        // Member Variables
        //====================================================
        //Events
        protected internal override event ButtonStatus buttonStatus;

        //====================================================
        // Init
        //====================================================
        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            //Grab the panels.
            panels = new List<Panel>(new Panel[] { mainForm.panelInstallationCompleteForSimple });
            numPanels = panels.Count;

            //In this case, this handler uses no pictures or labels to indicate status or display when entered
            myPictureBox = null;
            myLabel = null;
        }//End Init

        //====================================================
        // Enter
        // Overload, if you want to init the handler, set the graphics
        // for the list and display the first panel etc.
        //====================================================
        internal override void Enter()
        {
            // The shortcut flag starts false on every entry, and the user guide row is shown
            // unless settings turn the local guide off.
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            //Display/Hide UserGuide shortcut
            mainForm.labelCom_ICForSimpleUserGuide.Visible = true;
            mainForm.checkBoxCom_ICForSimpleUserGuide.Visible = true;

            // With no settings object the guide row stays visible.
            if (K700PCGateway.K700Utilities.objSetting != null && !K700PCGateway.K700Utilities.objSetting.LocalUserGuide)
            {
                mainForm.labelCom_ICForSimpleUserGuide.Visible = false;
                mainForm.checkBoxCom_ICForSimpleUserGuide.Visible = false;
            }

            //Set the buttons
            this.buttonStatus(Resources.Status_False, Resources.Status_True, Resources.Status_False);

            //Call the base to set up the progress indicator
            base.Enter();
        }//End Enter

        //====================================================
        // Leave
        // Overload, if you want to perform some cleanup.
        // Probably a good idea to close out the panel if it
        // still displayed.  Change out the graphics in the 
        // list.
        //====================================================
        internal override void Leave()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            mainForm.finishingUp = false;
            mainForm.launchMailstation = false;
            base.Leave();
        }//End Leave

        //====================================================
        // Reset
        // overload if you have gui elements to deal with.
        //====================================================
        internal override void Reset()
        {
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
            base.Reset();
        }//End Reset

        //====================================================
        // DisplayNext
        //====================================================
        internal override bool DisplayNext()
        {
            // The shortcut is created only when Next is pressed, not when this handler is left.
            if (K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop)
            {
                K700PCGateway.K700Utilities.CreateShortcutForUserGuide();
            }

            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            Application.DoEvents();

            mainForm.k700ButtonFinished.Text = Resources.Infor_Exit;
            // The Exit button takes the Next button's place on the form.
            mainForm.k700ButtonFinished.Location = mainForm.k700ButtonNext.Location;

            mainForm.k700ButtonFinished.Visible = true;
            mainForm.k700ButtonFinished.Enabled = true;
            mainForm.labelCom_FI_3.Visible = false;
            mainForm.labelCom_FI_4.Visible = false;

            OOBIconMenuView frmView = new OOBIconMenuView();
            // The modal menu blocks here until it is closed. Returning true keeps the controller
            // from moving past this last handler.
            frmView.ShowDialog(mainForm);

            return true;
        }//End DisplayNext

        //====================================================
        // DisplayPanel
        //====================================================
        internal override void DisplayPanel(int panelNumber)
        {

            currPanel = panelNumber;

            mainForm.DisplayPanel(panels[currPanel]);
        }//End DisplayPanel

        //====================================================
        // StopProgress
        //====================================================
        internal override void StopProgress()
        {
        }//End StopProgress

        //====================================================
        // OnMeterStatus
        // Handler for the meter status
        //
        // mostly overriden without doing anything since this
        // page stands alone and does not require information
        // from the meter.
        //====================================================
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // For an old version the status is treated as handled, so the controller does not move
            // off this page.
            if (mainForm.IsOldVersion)
            {
                return true;
            }

            return false;
        }//End OnMeterStatus
    }//End InstallationCompleteHandler
}
