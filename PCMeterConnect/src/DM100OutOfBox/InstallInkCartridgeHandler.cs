/*
 * Runs the ink cartridge step over seven panels: six cartridge panels at indexes 0–5 and a scale
 * code panel at index 6. OnMeterStatus maps meter states to panels and records whether the cover
 * is closed. DisplayPanel reads that flag on panel 3 to choose between a progress display and
 * waiting. On panels 5 and 6 Next, and on panels 4–6 Previous, send a meter command and return
 * true instead of calling the base class. OnEventSetScaleCodeRsp moves forward only when the scale
 * code is accepted.
 */
using System;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;
using System.Windows.Forms;

namespace DM100OutOfBox
{
    class InstallInkCartridgeHandler : SetupHandlerForDM100
    {
        protected internal override event ButtonStatus buttonStatus;

        /// <summary>
        /// Set to true by PillowClosed or InkPriming. Set to false by InstallInkCartridge,
        /// PillowOpen or Reset. It is read only when panel 3 is shown.
        /// </summary>
        private bool IsCoverClosed;

        internal override void Init(OutofBoxMainForDM100 aForm)
        {
            this.mainForm = aForm;
            this.panels = new System.Collections.Generic.List<System.Windows.Forms.Panel>(new System.Windows.Forms.Panel[]{ this.mainForm.panelInstallInkCartridge1,
                                                                                            this.mainForm.panelInstallInkCartridge2,
                                                                                            this.mainForm.panelInstallInkCartridge3,
                                                                                            this.mainForm.panelInstallInkCartridge4,
                                                                                            this.mainForm.panelInstallInkCartridge5,
                                                                                            this.mainForm.panelInstallInkCartridge6,
                                                                                            this.mainForm.panelSetupAccessories5
                                                                                            });

            this.numPanels = this.panels.Count;
            this.myPictureBox = this.mainForm.pictureBoxInstallInkCartridge;
            this.myLabel = this.mainForm.labelCom_InstallInkCartridge;
        }

        internal override void Leave()
        {
            this.mainForm.ShowProgress(false);
            base.Leave();
        }

        internal override void Reset()
        {
            this.IsCoverClosed = false;
            base.Reset();
        }

        internal override bool DisplayNext()
        {
            // Both intercepted cases return true without calling the base class and leave
            // currPanel unchanged here. On panel 5, TestPatternOK(true) is the Next answer and
            // TestPatternOK(false) in DisplayPrevious is the other answer.
            if (this.currPanel == 5) // panelInstallInkCartridge6
            {
                K700PCGateway.K700Utilities.TestPatternOK(true);
                return true;
            }
            else if (this.currPanel == 6) // panelSetupAccessories5
            {
                // Sends mainForm.scaleLocationCode. OnEventSetScaleCodeRsp handles the OK or NOK
                // result.
                K700PCGateway.K700Utilities.SetScaleCode(this.mainForm.scaleLocationCode);
                return true;
            }
            return base.DisplayNext();
        }

        internal override bool DisplayPrevious()
        {
            // Panels 0–3 fall through to the base class. Panels 4–6 each send a different meter
            // command instead of stepping back.
            if (this.currPanel == 4) // panelInstallInkCartridge5
            {
                K700PCGateway.K700Utilities.RemoteKeyPress("98");
                return true;
            }
            else if (this.currPanel == 5) // panelInstallInkCartridge6
            {
                K700PCGateway.K700Utilities.TestPatternOK(false);
                return true;
            }
            else if (this.currPanel == 6) // panelSetupAccessories5
            {
                K700PCGateway.K700Utilities.GetScreenInput();
                return true;
            }
            return base.DisplayPrevious();
        }

        internal override void DisplayPanel(int panelNumber)
        {
            // currPanel is set before panels[] is indexed. A panelNumber outside 0–6 therefore
            // leaves currPanel out of range, and the ArgumentOutOfRangeException is only logged as
            // a stack trace.
            try
            {
                this.currPanel = panelNumber;
                this.mainForm.DisplayPanel(panels[currPanel]);

                switch (this.currPanel)
                {
                    case 0: // panelInstallInkCartridge1
                    case 1: // panelInstallInkCartridge2
                    case 2: // panelInstallInkCartridge3
                        this.mainForm.ShowProgress(false);
                        buttonStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
                        break;

                    case 3: // panelInstallInkCartridge4
                        // With the cover closed, progress is shown at (395, 288) and all flags are
                        // Status_False. With it open, progress is hidden and only the middle flag
                        // is Status_False.
                        if (this.IsCoverClosed)
                        {
                            this.mainForm.ShowProgress(new System.Drawing.Point(395, 288), true, false, false);
                            buttonStatus(Resources.Status_False, Resources.Status_False, Resources.Status_False);
                        }
                        else
                        {
                            this.mainForm.ShowProgress(false);
                            buttonStatus(Resources.Status_True, Resources.Status_False, Resources.Status_True);
                        }
                        break;

                    case 4: // panelInstallInkCartridge5
                        this.mainForm.ShowProgress(false);
                        buttonStatus(Resources.Status_True, Resources.Status_False, Resources.Status_True);
                        break;

                    // Panel 5 neither shows nor hides progress, so whatever the previous panel
                    // left stays on screen.
                    case 5: // panelInstallInkCartridge6
                        buttonStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
                        break;

                    case 6: // panelSetupAccessories5
                        this.mainForm.IsEnterScaleCodeShown = true;
                        buttonStatus(Resources.Status_True, Resources.Status_True, Resources.Status_True);
                        break;
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
            }
        }

        internal override void StopProgress()
        {
            this.mainForm.ShowProgress(false);
            System.Windows.Forms.Application.DoEvents();
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            // Errored and any unlisted status return false, and Idle changes nothing. For example,
            // PillowClosed sets IsCoverClosed and shows panel 3 with progress. A later PillowOpen
            // clears the flag and returns to panel 0.
            switch (meterStatus.status)
            {
                case K700StatusEnum.Errored:
                    return false;

                case K700StatusEnum.Idle:
                    return true;

                case K700StatusEnum.InstallInkCartridge:
                case K700StatusEnum.PillowOpen:
                    this.IsCoverClosed = false;
                    this.DisplayPanel(0);
                    return true;

                case K700StatusEnum.PillowClosed:
                case K700StatusEnum.InkPriming:
                    this.IsCoverClosed = true;
                    this.DisplayPanel(3);
                    return true;

                case K700StatusEnum.TestPattern:
                    this.DisplayPanel(4);
                    return true;

                case K700StatusEnum.ConsumableEncoder:
                    this.DisplayPanel(5);
                    return true;

                case K700StatusEnum.ScaleCodeEntry:
                    this.DisplayPanel(6);
                    return true;
                default:
                    return false;
            }
        }

        internal void OnEventSetScaleCodeRsp(SetScaleCodeRespStatus tObject)
        {
            switch (tObject)
            {
                case SetScaleCodeRespStatus.NOK:
                    // On NOK the failure message is shown and the scale code panel stays, so the
                    // user can enter a new code and press Next again.
                    this.mainForm.ShowBuziMessageBox(Resources.DM100_SetScaleCode_Fail);
                    break;

                case SetScaleCodeRespStatus.OK:
                    // Calls base.DisplayNext directly. This class's own override would send the
                    // scale code again while currPanel is 6.
                    base.DisplayNext();
                    break;

                default:
                    break;
            }
        }
    }
}
