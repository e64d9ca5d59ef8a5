/*
 * Checks internet access and then the connection to PB services as a single-panel G900 setup step,
 * running the whole check synchronously inside DisplayPanel. Two pictures track progress: the
 * first changes from arrow to check once the internet is up, and the second covers the proxy and
 * service connection. Short sleeps after Application.DoEvents let each image repaint and stay
 * visible on the UI thread. On success the step leaves itself and calls the base DisplayNext. On
 * any failure, StopProgress sets error images and the form shows the matching message. The proxy
 * credential prompt counter is reset on Enter, Leave and Reset.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using ELDALIA.K700.UI;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.MeterInterface;

using K700PCGateway;
using ELDALIA.K700.UI.OutOfBoxSetupForG900;

namespace G900OutOfBox
{
    class CheckInternetConnectionHandlerNew : SetupHandlerForG900
    {
        protected internal override event ButtonStatus buttonStatus;

        #region Base Setup Handler Override Members
        internal override void Init(OutofBoxMainForG900 aForm)
        {
            mainForm = aForm;
            panels = new List<Panel>(new Panel[] { mainForm.panelCheckInternetConnection1 });
            numPanels = panels.Count;
            myPictureBox = mainForm.pictureBoxCheckInternetConnection;
            myLabel = mainForm.labelCom_CheckInternetConnection;
        }
        internal override void Leave()
        {
            K700Utilities.iOOBICInputUserNamePasswordCount = 0;
            base.Leave();
        }
        internal override void Reset()
        {
            mainForm.ShowProgress(false);
            K700Utilities.iOOBICInputUserNamePasswordCount = 0;
            base.Reset();

        }
        internal override void Enter()
        {
            base.Enter();

            // The prompt counter restarts at zero on each visit.
            K700Utilities.iOOBICInputUserNamePasswordCount = 0;

            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(500);

            // StopProgress later compares this first image against the check bitmap, so it must be
            // set before any failure is reported.
            mainForm.pictureBoxCIC_CIC.Image = ResourceForG900OOB.LargeArrow;
            mainForm.pictureBoxCIC_CPBS.Image = null;
        }

        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);

            Application.DoEvents();
            // All three button states stay false while the check runs.
            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            if (K700Utilities.CheckInternetConnectedState())
            {
                Application.DoEvents();
                Thread.Sleep(1500);
                mainForm.pictureBoxCIC_CIC.Image = ResourceForG900OOB.LargeCheck;
                mainForm.pictureBoxCIC_CPBS.Image = ResourceForG900OOB.LargeArrow;

                Application.DoEvents();
                Thread.Sleep(1000);
                // Proxy settings are applied before connecting, and a failure here is reported the
                // same way as a failed server connection.
                if (K700Utilities.ApplyIEProxySettings())
                {
                    if (K700Utilities.ConnectPBServices())
                    {
                        mainForm.pictureBoxCIC_CIC.Image = ResourceForG900OOB.LargeCheck;
                        mainForm.pictureBoxCIC_CPBS.Image = ResourceForG900OOB.LargeCheck;
                        Application.DoEvents();
                        Thread.Sleep(2000);

                        // base.Leave marks this step's side-list entry as done before moving on.
                        base.Leave();
                        base.DisplayNext();
                    }
                    else
                    {
                        // When the failed connection flagged proxy authentication, the flag is
                        // cleared before asking for credentials and the prompt counter is raised,
                        // so each request is counted once.
                        if (K700Utilities.bProxyAuthenticationRequired)
                        {
                            K700Utilities.bProxyAuthenticationRequired = false;
                            StopProgress();
                            ++K700Utilities.iOOBICInputUserNamePasswordCount;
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
        }
        internal override void StopProgress()
        {
            mainForm.ShowProgress(false);
            // If the internet check did not pass, both pictures show errors; otherwise only the
            // service step does.
            if (!mainForm.pictureBoxCIC_CIC.Image.Equals(ResourceForG900OOB.LargeCheck))
            {
                mainForm.pictureBoxCIC_CIC.Image = mainForm.pictureBoxCIC_CIC.ErrorImage;
                mainForm.pictureBoxCIC_CPBS.Image = mainForm.pictureBoxCIC_CPBS.ErrorImage;
            }
            else
            {
                mainForm.pictureBoxCIC_CPBS.Image = mainForm.pictureBoxCIC_CPBS.ErrorImage;
            }

            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
            Application.DoEvents();
        }  
        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Status reports are not used here: the indicator is hidden and false marks the status
            // as unhandled.
            mainForm.ShowProgress(false);
            

            return false;
        }
        #endregion
    }
}
