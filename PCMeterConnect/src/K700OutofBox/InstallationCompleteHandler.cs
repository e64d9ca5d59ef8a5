using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace K700OutofBox
{
    /// <summary>
    /// Drives the installation-complete step of the out-of-box wizard on mainForm, choosing one of
    /// five finish panels and setting the buttons around it. Init stores the form, lists the panels
    /// in a fixed order whose indices the selection code relies on, and writes the localized
    /// product name into each panel's label. Enter resets the user-guide choices, then either
    /// subscribes to the meter's configured-features event and starts the meter query, or, when the
    /// protocol check fails, shows panel 0 at once. The event handler picks the UK panel for meters
    /// on a configured PCN list, otherwise a panel by the Demos setting and the configured
    /// features. Leave clears the finishing flags and unsubscribes, so Enter and Leave must come in
    /// pairs.
    /// </summary>
    class InstallationCompleteHandler : SetupHandler
    {
        #region PRIVATE VARIABLES
        //
        // Customer Configured Features
        //
        private ELDALIA.K700.MeterInterface.ConfiguredFeatures configuredFeatures;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Called to update the main form's buttons
        /// </summary>
        protected internal override event ButtonStatus buttonStatus;
        #endregion

        internal override void Init( OutofBoxMain aForm )
        {
            mainForm = aForm;

            // Order matters: index 0 full UI, 1 proxy only, 2 full UI without demos, 3 proxy only
            // without demos, 4 UK; the currPanel values chosen later are positions in this list.
            panels = new List<Panel>( new Panel[] {
                mainForm.panelInstallationCompleteFullUI,
                mainForm.panelInstallationCompleteProxyOnly,
                mainForm.panelInstallationCompleteFullUINoDemos,
                mainForm.panelInstallationCompleteProxyOnlyNoDemos,
                mainForm.panelInstallationCompleteForUK
            } );

            numPanels = panels.Count;

            // With no settings object the labels keep their designer text and configuredFeatures
            // keeps its default value until a later refresh reads it.
            if ( K700PCGateway.K700Utilities.objSetting != null )
            {
                // proxy only product name
                string productNameProxyOnly = K700PCGateway.K700Utilities.GetContentPerLocale( K700PCGateway.K700Utilities.objSetting.MeterName );
                // Each panel has its own name label, so the same formatted name is written to all
                // five; the same block is repeated in both panel-display methods to pick up a name
                // the gateway may have changed since Init.
                mainForm.labelProductNameProxyOnly.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // full UI product name
                mainForm.labelProductNameFullUI.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // proxy only No Demos product name
                mainForm.labelProductNameProxyOnlyNoDemos.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // full UI No Demos product name
                mainForm.labelProductNameFullUINoDemos.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // product name for United Kingdom
                mainForm.labelProductNameForUK.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // save the configured feature info
                configuredFeatures = K700PCGateway.K700Utilities.configInfo.ConfiguredMeterFeatures;
            }
        }

        /// <summary>
        /// The features passed in are ignored; the display method reads them again from configInfo,
        /// and its panel number argument is not used.
        /// </summary>
        void K700Utilities_MeterConfiguredFeatures( ELDALIA.K700.MeterInterface.ConfiguredFeatures ConfiguredMeterFeatures )
        {
            DisplayPanel_MeterConfiguredFeatures( 0 );
        }

        internal override void Enter()
        {
            //
            // Set the user guide defaults
            //
            if ( K700PCGateway.K700Utilities.objSetting != null )
            {
                // Every visit starts with the desktop shortcut off and all four user-guide boxes
                // unchecked but visible, whatever was chosen on an earlier pass.
                K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;
                mainForm.checkBoxICFullUIUserGuide.Checked = false;
                mainForm.checkBoxICProxyOnlyUserGuide.Checked = false;
                mainForm.checkBoxICFullUINoDemosUserGuide.Checked = false;
                mainForm.checkBoxICProxyOnlyNoDemosUserGuide.Checked = false;

                mainForm.checkBoxICFullUIUserGuide.Visible = true;
                mainForm.labelICFullUIUserGuide.Visible = true;
                mainForm.checkBoxICProxyOnlyUserGuide.Visible = true;
                mainForm.labelICProxyOnlyUserGuide.Visible = true;
                mainForm.checkBoxICFullUINoDemosUserGuide.Visible = true;
                mainForm.labelICFullUINoDemosUserGuide.Visible = true;
                mainForm.checkBoxICProxyOnlyNoDemosUserGuide.Visible = true;
                mainForm.labelICProxyOnlyNoDemosUserGuide.Visible = true;

                if (K700PCGateway.K700Utilities.objSetting != null)
                {
                    bool temp1 = K700PCGateway.K700Utilities.objSetting.LocalUserGuide;
                }
                bool temp = K700PCGateway.K700Utilities.objSetting.LocalUserGuide;
            }

            //
            // We are on the first panel, hook-up the event handler to update the button panel
            // when the meter's configured features have been read.
            //
            if ( K700PCGateway.K700Utilities.CheckProtocolVersion() )
            {
                // Each call adds one more subscription; if Enter runs twice without Leave, the
                // handler runs twice per event and the panel is chosen twice.
                K700PCGateway.K700Utilities.MeterConfiguredFeatures +=
                    new K700PCGateway.MeterConfiguredFeaturesEventHandler( K700Utilities_MeterConfiguredFeatures );
                K700PCGateway.K700Utilities.QueryMeter( K700PCGateway.QueryMeterOnStartupStep.queryMeterGetInfo );
                K700PCGateway.K700Utilities.GetMeterFeatureCode();
                base.Enter();
            }
            else
            {
                base.Enter();
                // On a protocol mismatch no features event is awaited and the default full UI
                // panel is shown straight away, after base.Enter rather than before it.
                DisplayPanel_ProtocolNotCompatable();
            }
        }

        internal override void Reset()
        {
            // Clears the shortcut choice before the base reset so a restarted wizard does not
            // carry it over.
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;

            base.Reset();
        }

        internal override void Leave()
        {
            // disable desktop shortcut ( a little redundent )
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = false;

            // added to fix "icon on desktop when reset"
            mainForm.finishingUp = false;
            // Together with finishingUp these flags are cleared so leaving this step, including on
            // reset, does not go on to the finishing actions.
            mainForm.launchAdobe = false;
            mainForm.launchMailstation = false;

            // unhook the event handler
            K700PCGateway.K700Utilities.MeterConfiguredFeatures -=
                new K700PCGateway.MeterConfiguredFeaturesEventHandler( K700Utilities_MeterConfiguredFeatures );
            // Removal works with a new delegate instance because delegates compare equal when
            // target and method match.
            base.Leave();
        }

        internal override bool DisplayNext()
        {
            // This step never advances by itself, whatever currPanel holds.
            return false;
        }

        internal override bool DisplayPrevious()
        {
            // Likewise it never steps back to an earlier panel.
            return false;
        }

        /// <summary>
        /// Panel choice happens instead in the two private display methods, driven by Enter and the
        /// features event.
        /// </summary>
        internal override void DisplayPanel( int panelNumber )
        {
        }

        /// <summary>
        /// Fallback display when the meter protocol is not compatible: no features are consulted
        /// and panel 0 is always used.
        /// </summary>
        private void DisplayPanel_ProtocolNotCompatable()
        {
            if ( K700PCGateway.K700Utilities.objSetting != null )
            {
                // proxy only product name
                string productNameProxyOnly = K700PCGateway.K700Utilities.GetContentPerLocale( K700PCGateway.K700Utilities.objSetting.MeterName );
                mainForm.labelProductNameProxyOnly.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // full UI product name
                mainForm.labelProductNameFullUI.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // proxy only No Demos product name
                mainForm.labelProductNameProxyOnlyNoDemos.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // full UI No Demos product name
                mainForm.labelProductNameFullUINoDemos.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // product name in United Kingdom
                mainForm.labelProductNameForUK.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // save the configured feature info
                configuredFeatures = K700PCGateway.K700Utilities.configInfo.ConfiguredMeterFeatures;
            }

            // At this last step the cancel button takes the close button's text.
            mainForm.k700ButtonCancel.Text = mainForm.k700ButtonClose.Text;

            mainForm.ShowProgress( false );

            currPanel = 0; // Default configuration

            mainForm.DisplayPanel( panels[ currPanel ] );

            // The event is invoked without a null check, so mainForm must have subscribed to
            // buttonStatus before this step is entered.
            buttonStatus( ELDALIA.K700.UI.Properties.Resources.Status_False, ELDALIA.K700.UI.Properties.Resources.Status_Hide, ELDALIA.K700.UI.Properties.Resources.Status_True );
            // Processes queued window messages so the panel switch and button updates are handled
            // before the Finished button is placed.
            Application.DoEvents();
            // The Finished button is placed at a fixed pixel position and shown disabled, with all
            // four radio choices cleared below.
            mainForm.k700ButtonFinished.Location = new Point( 334, 360 );
            mainForm.k700ButtonFinished.Visible = true;
            mainForm.k700ButtonFinished.Enabled = false;

            mainForm.radioButtonUseFullUI.Checked = false;
            mainForm.radioButtonViewProxyOnly.Checked = false;
            mainForm.radioButtonLearnFullUI.Checked = false;
            mainForm.radioButtonLearnProxyOnly.Checked = false;
        }

        /// <summary>
        /// Chosen when the meter reports its configured features; the UK check wins first, then the
        /// Demos setting splits panels 0 and 1 from 2 and 3.
        /// </summary>
        private void DisplayPanel_MeterConfiguredFeatures( int panelNumber )
        {
            //
            //  Refresh the product name label if the K700PCGateway has changed it
            //
            if ( K700PCGateway.K700Utilities.objSetting != null )
            {
                string productNameProxyOnly = K700PCGateway.K700Utilities.GetContentPerLocale( K700PCGateway.K700Utilities.objSetting.MeterName );
                mainForm.labelProductNameProxyOnly.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // full UI product name
                mainForm.labelProductNameFullUI.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // proxy only No Demos product name
                mainForm.labelProductNameProxyOnlyNoDemos.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // full UI No Demos product name
                mainForm.labelProductNameFullUINoDemos.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                // product name for United Kingdom
                mainForm.labelProductNameForUK.Text = String.Format(
                    ELDALIA.K700.UI.Properties.Resources.OOBProductName,
                    productNameProxyOnly );

                //save the configured feature info
                configuredFeatures = K700PCGateway.K700Utilities.configInfo.ConfiguredMeterFeatures;
            }

            mainForm.k700ButtonCancel.Text = mainForm.k700ButtonClose.Text;

            mainForm.ShowProgress( false );

            // The setting is a comma-separated PCN list.
            string dm50UKCN = ELDALIA.K700.UI.Properties.Settings.Default.UK_DM50_PCN_List;
            // DM 50 UK CN
            string[] dm50UKCNArray = dm50UKCN.Split( new char[] { ',' } );
            string meterCN = K700PCGateway.K700Utilities.configInfo.MeterInfo.meterPcn;
            foreach ( string s in dm50UKCNArray )
            {
                // Matching ignores case and surrounding spaces on both sides, and empty entries
                // from ",," or a trailing comma are skipped; for example, a list "A1, b2" and a
                // meter PCN "B2 " match on the second entry.
                if ( s != null && s.Length > 0 && s.Trim().ToUpper().Equals( meterCN.ToUpper().Trim() ) )
                {
                    // get the UK InstallationComplete URL
                    mainForm.linkLabelLandingToPB.Text = ELDALIA.K700.UI.Properties.Settings.Default.UK_InstallationComplete_URL;

                    // Index 4 is the UK panel in the Init list; unlike the other paths the third
                    // button status here is Status_False.
                    currPanel = 4; // configurations for UK market
                    mainForm.DisplayPanel( panels[ currPanel ] );

                    buttonStatus( ELDALIA.K700.UI.Properties.Resources.Status_False, ELDALIA.K700.UI.Properties.Resources.Status_Hide, ELDALIA.K700.UI.Properties.Resources.Status_False );
                    Application.DoEvents();
                    mainForm.k700ButtonFinished.Location = new Point( 334, 360 );
                    mainForm.k700ButtonFinished.Visible = true;
                    mainForm.k700ButtonFinished.Enabled = false;

                    mainForm.radioButtonViewProxyOnly.Checked = false;
                    mainForm.radioButtonUseFullUI.Checked = false;
                    mainForm.radioButtonLearnFullUI.Checked = false;
                    mainForm.radioButtonLearnProxyOnly.Checked = false;
                    // Returning here skips the Demos and feature checks entirely.
                    return;
                }
            }

            // Unlike the label refresh above, this reads objSetting without a null check, so the
            // settings object must exist when the features event fires.
            if ( K700PCGateway.K700Utilities.objSetting.Demos )
            {
                // If the features are neither AllFeatures nor ProxyOnly, currPanel is left at
                // whatever value it already held and that panel is shown.
                if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.AllFeatures )
                    currPanel = 0; // Full UI configuration with Demos
                if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.ProxyOnly )
                    currPanel = 1; // Proxy only configuration with Demos

                mainForm.DisplayPanel( panels[ currPanel ] );

                buttonStatus( ELDALIA.K700.UI.Properties.Resources.Status_False, ELDALIA.K700.UI.Properties.Resources.Status_Hide, ELDALIA.K700.UI.Properties.Resources.Status_True );

                Application.DoEvents();
                mainForm.k700ButtonFinished.Location = new Point( 334, 360 );
                mainForm.k700ButtonFinished.Visible = true;
                mainForm.k700ButtonFinished.Enabled = false;

                if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.AllFeatures )
                {
                    mainForm.radioButtonUseFullUI.Checked = false;
                    mainForm.radioButtonViewProxyOnly.Checked = false;
                    mainForm.radioButtonLearnFullUI.Checked = false;
                    mainForm.radioButtonLearnProxyOnly.Checked = false;
                }
                else if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.ProxyOnly )
                {
                    mainForm.radioButtonViewProxyOnly.Checked = false;
                    mainForm.radioButtonUseFullUI.Checked = false;
                    mainForm.radioButtonLearnFullUI.Checked = false;
                    mainForm.radioButtonLearnProxyOnly.Checked = false;
                }
            }
            else
            {
                // Without demos an unrecognized feature value returns with no panel change, after
                // only the button text and progress updates above.
                if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.AllFeatures )
                    currPanel = 2; // Display the panel for only accomplishing the installation
                else if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.ProxyOnly )
                    currPanel = 3; // Display the panel for only accomplishing the installation
                else
                    return;

                mainForm.DisplayPanel( panels[ currPanel ] );

                buttonStatus( ELDALIA.K700.UI.Properties.Resources.Status_False, ELDALIA.K700.UI.Properties.Resources.Status_Hide, ELDALIA.K700.UI.Properties.Resources.Status_True );

                Application.DoEvents();
                if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.AllFeatures )
                {
                    // Full UI uses the Finished button at the shared position, while proxy only
                    // puts the Overview button there instead; both are shown disabled.
                    mainForm.k700ButtonFinished.Location = new Point( 334, 360 );
                    mainForm.k700ButtonFinished.Visible = true;
                    mainForm.k700ButtonFinished.Enabled = false;

                    mainForm.radioButtonUseFullUI.Checked = false;
                    mainForm.radioButtonViewProxyOnly.Checked = false;
                    mainForm.radioButtonLearnFullUI.Checked = false;
                    mainForm.radioButtonLearnProxyOnly.Checked = false;
                }
                else if ( configuredFeatures == ELDALIA.K700.MeterInterface.ConfiguredFeatures.ProxyOnly )
                {
                    mainForm.k700ButtonOverview.Location = new Point( 334, 360 );
                    mainForm.k700ButtonOverview.Visible = true;
                    mainForm.k700ButtonOverview.Enabled = false;

                    mainForm.radioButtonViewProxyOnly.Checked = false;
                    mainForm.radioButtonUseFullUI.Checked = false;
                    mainForm.radioButtonLearnFullUI.Checked = false;
                    mainForm.radioButtonLearnProxyOnly.Checked = false;
                }
            }
        }

        /// <summary>
        /// Returns true for meterAlreadyInTargetMode, invalidTargetMode, or any status whose enum
        /// value is below invalid; every other status, including invalid itself, gives false.
        /// </summary>
        internal override Boolean OnMeterStatus( ELDALIA.K700.MeterInterface.MeterStatus meterStatus )
        {
            if ( meterStatus.status == ELDALIA.K700.MeterInterface.MeterStatusValue.meterAlreadyInTargetMode )
            {
                return true;
            }
            if ( meterStatus.status == ELDALIA.K700.MeterInterface.MeterStatusValue.invalidTargetMode )
            {
                return true;
            }
            else if ( meterStatus.status < ELDALIA.K700.MeterInterface.MeterStatusValue.invalid )
            {
                return true;
            }
            else
                return false;
        }
    }
}
