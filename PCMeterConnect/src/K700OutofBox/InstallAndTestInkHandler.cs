/*
 * Drives the ink-install and test-print step of the setup wizard across fourteen panels, indices 0
 * to 13. Meter status reports steer most of the navigation: OnMeterStatus maps each status it
 * knows to a panel and shows it, and returns false for the rest. DisplayPanel shows a panel and
 * sets its three button flags. For some panels it also starts ink install, focuses a confirm
 * button or changes the progress indicator. The user's answers about the cartridge and the test
 * print go back through OnButtonClickInk and OnTestPatternOK. Pressing Next on the first panel
 * while the meter is busy only greys out two buttons and stays put.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using Properties = ELDALIA.K700.UI.Properties;

namespace K700OutofBox
{
	internal class InstallAndTestInkHandler: SetupHandler
	{
        #region Data Members

        //events
        protected internal override event ButtonStatus buttonStatus;
        
        #endregion

        #region Inherited Methods

        internal override void Init(OutofBoxMain aForm)
		{
			mainForm = aForm;
            // Index 1 is the extra panel, so from index 2 on, index n shows panelInstallInk(n-1);
            // for example, case 9 shows panelInstallInk8 and case 13 shows panelInstallInk12.
            panels = new List<Panel> {
                mainForm.panelInstallInk0,
                mainForm.panelInkExtra,
                mainForm.panelInstallInk1,
                mainForm.panelInstallInk2,
                mainForm.panelInstallInk3,
                mainForm.panelInstallInk4,
                mainForm.panelInstallInk5,
                mainForm.panelInstallInk6,
                mainForm.panelInstallInk7,
                mainForm.panelInstallInk8,
                mainForm.panelInstallInk9,
                mainForm.panelInstallInk10,
                mainForm.panelInstallInk11,
                mainForm.panelInstallInk12
            };
            numPanels = panels.Count;

			myPictureBox = mainForm.pictureBoxInstallInk;
			myLabel = mainForm.labelCom_InstallandTestInk;
		}

        /// <summary>
        /// Adds nothing to the base behaviour.
        /// </summary>
        internal override bool DisplayPrevious()
        {
            return base.DisplayPrevious();
        }

        internal override bool DisplayNext()
		{
            // Next on panel 0 while the meter reports STAT_BUSY keeps the panel, turns the first
            // two flags off and returns true; in every other case the base advances.
            if ((currPanel == 0) && (K700Utilities.K700MeterStatus.status == K700StatusEnum.STAT_BUSY))
            {
                buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
                return true;
            }
            else
            {
                return base.DisplayNext();
            }

		}

		internal override void DisplayPanel(int panelNumber)
		{
			try
			{
				currPanel = panelNumber;
				mainForm.DisplayPanel(panels[currPanel]);

				// Indices 4, 5, 6 and 12 have no case, so those panels only appear and keep
				// whatever button flags were set before.
				switch(currPanel)
				{
                        //installink 0 screen
                    case 0:
                        {
                            string backStatus = Properties.Resources.Status_False;
                            // The first flag is true only when the form allows going back to the
                            // language choice.
                            if (mainForm.bCanGobacktoChooseLanguage)
                                backStatus = Properties.Resources.Status_True;                                

                            buttonStatus(backStatus, Properties.Resources.Status_True, Properties.Resources.Status_True);
                            break;
                        }

                        //installink 1 screen
                    case 1:
                        
                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);
                        // Ink install is started only if the meter is in the PressButtonToEnter
                        // state when panel 1 appears; otherwise the panel shows without a request.
                        if (K700Utilities.K700MeterStatus.status == K700StatusEnum.vcdc_WARN_Q7_PressButtonToEnter)
                            K700Utilities.StartInkInstall();

                        break;

                        //installink 2 screen
                    case 2:

                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);

                        break;

                        //installink 3 screen
                    case 3:


                        buttonStatus(Properties.Resources.Status_True, Properties.Resources.Status_True, Properties.Resources.Status_True);

                        break;

                        //installink 7 screen
                    case 7:

                        buttonStatus(Properties.Resources.Status_True, Properties.Resources.Status_True, Properties.Resources.Status_True);

                        break;

                        //installink 8 screen - new ink is installed
                    case 8:

                        buttonStatus(Properties.Resources.Status_True, Properties.Resources.Status_False, Properties.Resources.Status_True);

                        break;


                        //installink 9 screen 'Is ink installed confirm'
                    case 9:

                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
                        // Gives focus to the confirm button so the user can answer the meter's
                        // yes/no prompt straight away.
                        mainForm.k700ButtonInkYes.Select();
                        break;

                        //installink 10 screen 'Now Testing Meter. Please wait.'
                    case 10:

                        // Progress is shown at (268, 191) with both flags true and all three
                        // buttons off while the meter prints; case 11 calls it again at the same
                        // point with both flags false.
                        mainForm.ShowProgress(new Point(268, 191), true, true);
                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_False);

                        break;

                        //installink 11 screen 'Meter Printed Sample. Next screen'
                    case 11:

                        mainForm.ShowProgress(new Point(268, 191), false, false);

                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);

                        break;

                        //installink 13 screen 'Meter may not have been initialized'
                    case 13:
                        buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
                        mainForm.k700ButtonYes2.Select();
                        break;
				}

			}
			catch (Exception ex)
			{
				// Unlike the connection step, a failure here is shown to the user in a message box
				// rather than only logged.
				System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.Infor_InstallAndTestInkDisplayPanel);
			}
		}

        /// <summary>
        /// Pumps messages after hiding the progress indicator so the change paints at once.
        /// </summary>
        internal override void StopProgress()
        {
            mainForm.ShowProgress(false);
            Application.DoEvents();
        }

		/// <summary>
		/// Passes the user's answer on whether the cartridge is installed to the meter.
		/// </summary>
		internal void OnButtonClickInk(bool toggle)
		{
			K700Utilities.ConfirmInkCartridgeInstalled(toggle);
		}

        internal void OnTestPatternOK(bool toggle)
        {
            // Passes the user's verdict on the printed test pattern to the meter.
            K700Utilities.TestPatternOK(toggle);
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Each known status selects a panel. For example, vcdc_PrintTestPage shows panel 10
            // with progress and every button disabled, and vcdc_TestImageComplete then shows panel
            // 11. STAT_BUSY is handled without any change, and unknown statuses return false.
            switch (meterStatus.status) 
            {
                case K700StatusEnum.STAT_BUSY:
                    return true;

                case K700StatusEnum.vcdc_PromptForUserYesNo:
                    DisplayPanel(9);
                    return true;

                case K700StatusEnum.vcdc_WARN_Q7_PressButtonToEnter:
                    DisplayPanel(0);
                    return true;

                case K700StatusEnum.vcdc_WARN_Q7_UserMustPressYesOrNo:
                    DisplayPanel(2);
                    return true;

                case K700StatusEnum.vcdc_PrintTestPage:
                    DisplayPanel(10);
                    return true;

                case K700StatusEnum.vcdc_TestImageComplete:
                    DisplayPanel(11);
                    return true;

                case K700StatusEnum.vcdc_ManuallyInit:
                    DisplayPanel(13);
                    return true;

                default:
                    return false;
            }
        }
        
		#endregion
	}
}
