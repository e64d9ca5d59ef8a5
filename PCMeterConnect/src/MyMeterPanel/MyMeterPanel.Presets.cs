/*
 * Drives the preset screens of the meter panel and hides the panel's timed status labels. Each
 * meter request follows the same pattern: CheckMeterAvailable must pass, then the My Meter labels
 * are disabled, K700Utilities.OperationInProgress is set, a reply handler is subscribed, and the
 * request is sent. Every reply handler unsubscribes itself, clears or keeps the in-progress flag,
 * and re-enables the labels. The preset list reply, the enable reply and the store reply can each
 * chain into a detail request for preset "0", which lands in K700Utilities_PresetInfoEvent. The
 * shared OperationInProgress flag blocks a second request while one is still pending.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using System.Diagnostics;

namespace MyMeterPanel
{
    public partial class MyMeterPanel : UserControl,IContainerControl
    {
		#region General
		private void timer_Tick(object sender, EventArgs e)
		{
			// Each status label's Tag must hold the DateTime when it was shown, or the cast
			// throws. The code compares the Seconds component of the elapsed span (0 to 59) with
			// MyMeterMessageTimeout. For example, with a timeout of 3, an elapsed time of 3.4 s
			// gives 3 and the label is hidden.
			if (this.k700LabelSetWeightHolderSuccess.Visible)
			{
				DateTime timeLabeled = (DateTime)this.k700LabelSetWeightHolderSuccess.Tag;
				TimeSpan subTime = DateTime.Now.Subtract(timeLabeled);

				if (subTime.Seconds >= ELDALIA.K700.UI.Properties.Settings.Default.MyMeterMessageTimeout)
				{
					this.k700LabelSetWeightHolderSuccess.Visible = false;
				}
			}

			if (this.k700LabelSetFundsSuccess.Visible)
			{
				DateTime timeLabeled = (DateTime)this.k700LabelSetFundsSuccess.Tag;
				TimeSpan subTime = DateTime.Now.Subtract(timeLabeled);

				if (subTime.Seconds >= ELDALIA.K700.UI.Properties.Settings.Default.MyMeterMessageTimeout)
				{
					this.k700LabelSetFundsSuccess.Visible = false;
				}
			}
			if (this.labelAcceptDateTime.Visible)
			{
				DateTime timeLabeled = (DateTime)this.labelAcceptDateTime.Tag;
				TimeSpan subTime = DateTime.Now.Subtract(timeLabeled);

				if (subTime.Seconds >= ELDALIA.K700.UI.Properties.Settings.Default.MyMeterMessageTimeout)
				{
					this.labelAcceptDateTime.Visible = false;
				}
			}

			if (this.k700LabelADInscChangeAccepted.Visible)
			{
				DateTime timeLabeled = (DateTime)this.k700LabelADInscChangeAccepted.Tag;
				TimeSpan subTime = DateTime.Now.Subtract(timeLabeled);

				if (subTime.Seconds >= ELDALIA.K700.UI.Properties.Settings.Default.MyMeterMessageTimeout)
				{
					this.k700LabelADInscChangeAccepted.Visible = false;
				}
			}

			// Runs only when both flags are set, and clears both flags so that one trigger gives
			// one fetch. The list is reset to a single blank entry before the inscription list
			// request is sent, and K700Utilities_EventGetInscriptionList fills it when the reply
			// arrives.
			if (this.bInitAdInsc && this.bGettingImage)
			{
				_inscList = new InscriptionList();
				comboBoxInscriptionList.Items.Clear();
				comboBoxInscriptionList.Items.Add(" ");
				bInitAdInsc = false;
				this.bGettingImage = false;
				this.DisableOrEnableMyMeterLabels(false);
				K700Utilities.OperationInProgress = true;
				K700Utilities.EventGetInscriptionList += new OverallEventHandler<InscriptionList>(K700Utilities_EventGetInscriptionList);
				K700Utilities.GetIncList();
			}

		}

		private void k700LabelPreset_LabelClick(object sender, EventArgs e)
		{
			this.Focus();

			//update and show new screen
			try
			{
				// When the meter is unavailable, nothing is shown or sent, and the labels keep
				// their current state.
				if (CheckMeterAvailable())
				{
					this.DisableOrEnableMyMeterLabels(false);
					K700Utilities.OperationInProgress = true;					
					panelPreset.Visible = true;
					panelPreset.BringToFront();
					K700Utilities.tabLabel.Text = Resources.MyMeterTab_ChangePreset;
					// The handler is removed and then added again, so repeated clicks leave
					// exactly one subscription. Removing a handler that is not subscribed has no
					// effect.
					K700Utilities.PresetListEvent -= new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
					K700Utilities.PresetListEvent += new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
					K700Utilities.GetMeterPreset();
				}
			}
			catch (Exception exp)
			{
				K700Utilities.WriteMessage(exp.StackTrace);
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
			}
		}

		/// <summary>
		/// Fills the detail panel from the reply to GetMeterPreset("0"). It unsubscribes first,
		/// because the senders add this handler again before each detail request. The panel is made
		/// visible for every status, but its values are filled only on success.
		/// </summary>
		void K700Utilities_PresetInfoEvent(ELDALIA.K700.MeterInterface.K700PresetInfo presetInfo)
		{
			try
			{
				K700Utilities.PresetInfoEvent -= new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);	
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
				panelPresetDetails.Visible = true;
				if (presetInfo.presetStatus == ELDALIA.K700.MeterInterface.K700PresetDetailStatus.K700PresetDetailStatusSuccessful)
				{
					labelTypeofPresetValue.Text = K700Utilities.GetPresetPrintModeDesc(presetInfo.PrintMode);
					labelClassValue.Text = presetInfo.ClassName;
					// Postage is shown only for the manual print mode, which is detected by
					// comparing the mode description text with the manual resource string. In
					// every other mode, both postage labels are hidden.
					if (labelTypeofPresetValue.Text.Equals(Resources.Infor_PMODE_MANUAL)
						&& presetInfo.Postage.ToString(System.Globalization.CultureInfo.InvariantCulture).Trim().Length > 0)
					{
						labelPostage.Visible = true;
						labelPostageValue.Visible = true;
						labelPostageValue.Text = K700Utilities.GetCurrencyString(presetInfo.Postage, K700Utilities.CurrencyStringFormat.All);
					}
					else
					{
						labelPostage.Visible = false;
						labelPostageValue.Visible = false;
					}
				}
				else
					if (presetInfo.presetStatus == ELDALIA.K700.MeterInterface.K700PresetDetailStatus.K700PresetDetailStatusFailed)
					{
						BuziMessageBox desBuziMessageBox = new BuziMessageBox(Resources.Infor_PresetFailed);
						desBuziMessageBox.ShowDialog(mainForm);
						desBuziMessageBox.Dispose();
						desBuziMessageBox = null;
					}
			}
			catch (Exception exp)
			{
				K700Utilities.WriteMessage(exp.StackTrace);
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
			}
		}
	   

		/// <summary>
		/// Reply to GetMeterPreset(). It maps the meter's preset feature state onto the On/Off
		/// combo box and the Save button.
		/// </summary>
		internal void K700Utilities_PresetListEvent(ELDALIA.K700.MeterInterface.K700PresetLst presetList)
		{
			K700Utilities.PresetListEvent -= new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
			try
   			{
				if (presetList.presetStatus == ELDALIA.K700.MeterInterface.K700PresetStatus.K700PresetListEnabled)
				{
					comboBoxPresetValue.Text = Resources.FeatureOn;
					panelPresetDetails.Visible = true;
					// The combo text was just set to FeatureOn, so this branch runs whenever
					// presets are enabled. The labels stay disabled until the preset "0" details
					// arrive.
					if (comboBoxPresetValue.Text.Trim().ToUpper().Equals(Resources.FeatureOn.ToUpper()))
					{
						this.DisableOrEnableMyMeterLabels(false);
						K700Utilities.OperationInProgress = true;
						//update the details panel with the 0 preset
						K700Utilities.PresetInfoEvent += new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
						K700Utilities.OperationInProgress = true;
						K700Utilities.GetMeterPreset("0");
					}
					//update the other controls
					k700ButtonSavePreset.Enabled = true;					
				}
				else if (presetList.presetStatus == ELDALIA.K700.MeterInterface.K700PresetStatus.K700PresetlistNotEnabled)
				{
					K700Utilities.OperationInProgress = false;
					panelPresetDetails.Visible = false;
					// This check reads the combo text before it is overwritten. The labels are
					// re-enabled here only if the combo already showed Off; otherwise they keep
					// their current state.
					if (comboBoxPresetValue.Text.Trim().ToUpper().Equals(Resources.FeatureOff.ToUpper()))
					{
						this.DisableOrEnableMyMeterLabels(true);
					}
					comboBoxPresetValue.Text = Resources.FeatureOff;
					k700ButtonSavePreset.Enabled = false;
				}
				else
					if (presetList.presetStatus == ELDALIA.K700.MeterInterface.K700PresetStatus.K700PresetStatusNotApplicable)
					{
						K700Utilities.OperationInProgress = false;
						BuziMessageBox desBuziMessageBox = new BuziMessageBox(Resources.Info_AdFeatureNotSupport);
						desBuziMessageBox.ShowDialog(mainForm);
						desBuziMessageBox.Dispose();
						desBuziMessageBox = null;

						
						panelPresetDetails.Visible = false;
						DisableOrEnableMyMeterLabels(true);
						comboBoxPresetValue.Enabled = false;
						k700ButtonSavePreset.Enabled = false;
					}
			}
			catch (Exception exp)
			{
				DisableOrEnableMyMeterLabels(true);
				K700Utilities.WriteMessage(exp.StackTrace);
				K700Utilities.OperationInProgress = false;
			}
		}

		/// <summary>
		/// Maps the combo text to the value sent to the meter: FeatureOn gives 1 and FeatureOff
		/// gives 0. Any other text keeps the default of 0. The combo is disabled until
		/// K700Utilities_EnablePresetRespEvent re-enables it.
		/// </summary>
		private void comboBoxPresetValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				String value = comboBoxPresetValue.Text;
				int settingValue = 0;

				if (value.ToUpper().Trim().Equals(Resources.FeatureOn.Trim().ToUpper()))
				{
					settingValue = 1;
				}
				else
					if (value.ToUpper().Trim().Equals(Resources.FeatureOff.Trim().ToUpper()))
					{
						settingValue = 0;
					}

				if (CheckMeterAvailable())
				{
					this.DisableOrEnableMyMeterLabels(false);
					comboBoxPresetValue.Enabled = false;
					K700Utilities.OperationInProgress = true;
					K700Utilities.EnablePresetRespEvent -= new OverallEventHandler<K700EnablePresetStatus>(K700Utilities_EnablePresetRespEvent);
					K700Utilities.EnablePresetRespEvent += new OverallEventHandler<K700EnablePresetStatus>(K700Utilities_EnablePresetRespEvent);
					K700Utilities.EnablePrest((int)settingValue);
				}
			}
			catch (Exception exp)
			{
				K700Utilities.WriteMessage(exp.StackTrace);
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
				comboBoxPresetValue.Enabled = true;
			}
		}

		/// <summary>
		/// Reply to EnablePrest. The labels and the combo are re-enabled first, so every branch
		/// starts from a usable screen.
		/// </summary>
		void K700Utilities_EnablePresetRespEvent(ELDALIA.K700.MeterInterface.K700EnablePresetStatus tObject)
		{
			try
			{
					K700Utilities.EnablePresetRespEvent -= new OverallEventHandler<K700EnablePresetStatus>(K700Utilities_EnablePresetRespEvent);
					this.DisableOrEnableMyMeterLabels(true);
					comboBoxPresetValue.Enabled = true;

					if (tObject == ELDALIA.K700.MeterInterface.K700EnablePresetStatus.EnablePresetSuccess)
					{
						String value = comboBoxPresetValue.Text;

						// The combo text still holds the value that was sent. On is confirmed by
						// fetching the preset "0" details, which disables the labels again until
						// PresetInfoEvent arrives. Off hides the details panel and disables Save.
						if (value.ToUpper().Trim().Equals(Resources.FeatureOn.Trim().ToUpper()))
						{
							k700ButtonSavePreset.Enabled = true;
							this.DisableOrEnableMyMeterLabels(false);
							K700Utilities.OperationInProgress = true;							
							K700Utilities.PresetInfoEvent += new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
							K700Utilities.OperationInProgress = true;
							K700Utilities.GetMeterPreset("0");
						}
						else
							if (value.ToUpper().Trim().Equals(Resources.FeatureOff.ToUpper().Trim()))
							{
								K700Utilities.OperationInProgress = false;
								k700ButtonSavePreset.Enabled = false;							
								panelPresetDetails.Visible = false;						
							}
					}
					else
						if (tObject == ELDALIA.K700.MeterInterface.K700EnablePresetStatus.EnablePresetNotAllowed)
						{
							K700Utilities.OperationInProgress = false;
							BuziMessageBox designBuziMessageBox = new BuziMessageBox(Resources.Infor_EnablePresetStatusCannotDisable);
							designBuziMessageBox.ShowDialog(mainForm);
							designBuziMessageBox.Dispose();
							designBuziMessageBox = null;
							return;
						}
						else
							if (tObject == ELDALIA.K700.MeterInterface.K700EnablePresetStatus.EnablePresetFailed)
							{
								K700Utilities.OperationInProgress = false;
								BuziMessageBox designBuziMessageBox = new BuziMessageBox(Resources.Infor_EnablePresetStatusGeneralError);
								designBuziMessageBox.ShowDialog(mainForm);
								designBuziMessageBox.Dispose();
								designBuziMessageBox = null;
								return;
							}
			}
			catch (Exception exp)
			{
				K700Utilities.WriteMessage(exp.StackTrace);
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
				comboBoxPresetValue.Enabled = true;
			}

		}
		
		/// <summary>
		/// Save is disabled at once to block double clicks. It is re-enabled by the store reply, or
		/// at once when the meter cannot take the request.
		/// </summary>
		private void k700ButtonSavePreset_ButtonClick(object sender, EventArgs e)
		{
			try
			{
				k700ButtonSavePreset.Enabled = false;
				if (CheckMeterAvailable())
				{
					K700Utilities.OperationInProgress = true;
					this.DisableOrEnableMyMeterLabels(false);
					K700Utilities.StorePresetRespEvent += new OverallEventHandler<K700StorePresetStatus>(K700Utilities_StorePresetRespEvent);
					// Always stores into slot 0, which is the same preset whose details are read
					// back with GetMeterPreset("0").
					K700Utilities.StorePreset(0, Resources.InfoPresetName);
				}
				else
				{
					// No store request went out, so no reply will enable Save again.
					k700ButtonSavePreset.Enabled = true;
				}
			}
			catch (Exception exp)
			{
				K700Utilities.WriteMessage(exp.StackTrace);
				// On an exception, the labels are re-enabled but Save stays disabled.
				k700ButtonSavePreset.Enabled = false;
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
			}
		}

		/// <summary>
		/// Reply to StorePreset. It unsubscribes and restores Save and the labels before any
		/// message is shown, so the screen is usable again after the modal box closes.
		/// </summary>
		void K700Utilities_StorePresetRespEvent(ELDALIA.K700.MeterInterface.K700StorePresetStatus tObject)
		{
			K700Utilities.StorePresetRespEvent -= new OverallEventHandler<K700StorePresetStatus>(K700Utilities_StorePresetRespEvent);
			k700ButtonSavePreset.Enabled = true;
			this.DisableOrEnableMyMeterLabels(true);
			try
			{
				String msg = String.Empty;

				// On success, the details are read back through PresetInfoEvent. The
				// remove-then-add pattern keeps a single subscription. The success message box is
				// shown while that request is pending.
				if (tObject == ELDALIA.K700.MeterInterface.K700StorePresetStatus.StorePresetSuccess)
				{
					msg = Resources.Infor_StorePresetStatusSuccessful;
					this.DisableOrEnableMyMeterLabels(true);
					K700Utilities.PresetInfoEvent -= new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
					K700Utilities.PresetInfoEvent += new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
					K700Utilities.OperationInProgress = true;
					K700Utilities.GetMeterPreset("0");
				}
				else
					if (tObject == ELDALIA.K700.MeterInterface.K700StorePresetStatus.StorePresetFailed)
					{
						K700Utilities.OperationInProgress = false;
						msg = Resources.Infor_StorePresetStatusError;
					}
					else
						if (tObject == ELDALIA.K700.MeterInterface.K700StorePresetStatus.StorePresetNotAllowedInKeepInPostage)
						{
							K700Utilities.OperationInProgress = false;
							msg = Resources.Infor_StorePresetStatusKIPNotAllowed;
						}
						else
							if (tObject == ELDALIA.K700.MeterInterface.K700StorePresetStatus.StorePresetNotAllowedInManualWeighEntry)
							{
								K700Utilities.OperationInProgress = false;
								msg = Resources.Infor_StorePresetStatusMWENotAllowed;
							}
							else
								if (tObject == ELDALIA.K700.MeterInterface.K700StorePresetStatus.StorePresetNotAllowedInKIPNormalPrint)
								{
									K700Utilities.OperationInProgress = false;
									msg = Resources.Infor_StorePresetStatusKIPNotAllowedInNormal;
								}

				BuziMessageBox buziMB = new BuziMessageBox(msg);
				buziMB.ShowDialog(mainForm);
				buziMB.Dispose();
				buziMB = null;
			}
			catch (Exception exp)
			{
				K700Utilities.WriteMessage(exp.StackTrace);
				K700Utilities.OperationInProgress = false;
				this.DisableOrEnableMyMeterLabels(true);
				k700ButtonSavePreset.Enabled = true;
			}
		}

		
		#endregion
		#region Utilities
		/// <summary>
		/// Returns true only when no operation is in progress and CheckMeterReady succeeds. If an
		/// operation is already pending, it returns false without showing anything. A sleeping or
		/// locked meter shows its own display, but that does not change the result by itself.
		/// </summary>
		private bool CheckMeterAvailable()
		{
			Boolean result = false;

			try
			{
				String errorType = string.Empty;
				if (!K700Utilities.OperationInProgress)
				{
					mainForm.LabelError = "";
					if (K700Utilities.CheckMeterSleeping())
					{
						mainForm.DisplayMeterSleeping();
					}
					if (K700Utilities.CheckMeterLocked())
					{
						mainForm.DisplayMeterLocked();
					}
					if (K700Utilities.CheckMeterReady(out errorType))
					{
						result = true;
					}
					else
					{
						// A meter that is not detected shows the USB display. A busy message, or
						// an empty error type, shows the busy display. Any other error type fails
						// the check with no display.
						if (errorType == Resources.Error_MeterNotDetected)
						{
							mainForm.DisplayUSBException(true);
						}
						else if (errorType == Resources.Infor_MeterBusyMessage)
						{
							mainForm.DisplayMeterBusy();
						}
						else if (errorType == "")
						{
							mainForm.DisplayMeterBusy();
						}
					}
					// The flag is cleared after every check, which was made only while the flag
					// was already false. Callers set it to true themselves when they start a
					// request.
					K700Utilities.OperationInProgress = false;
				}
			}
			catch (Exception exp)
			{
				result = false;
				K700Utilities.WriteMessage(exp.StackTrace);
			}
			return result;
		}
		#endregion

		private void k700LabelInView_LabelClick(object sender, EventArgs e)
		{
			this.Focus();
			mainForm.LabelError = "";
			try
			{
				// Opens the locale-specific account address through the shell. Any failure to
				// start the process is reported in a message box rather than thrown.
				Process.Start(K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MyAccountURL));
			}
			catch (Exception ex)
			{
				BuziMessageBox msgBox = new BuziMessageBox("InView", ex.Message);
				msgBox.ShowDialog(mainForm);
				msgBox.Dispose();
				msgBox = null;
			}
		}

		/// <summary>
		/// Shows the preset view as a modal dialog after hiding every My Meter panel. It does not
		/// set the in-progress flag, and the dialog is disposed once it closes.
		/// </summary>
		private void k700LabelPresetView_LabelClick(object sender, EventArgs e)
		{
			this.Focus();
			if (CheckMeterAvailable())
			{
				K700Utilities.tabLabel.Text = Resources.MyMeterTab_ViewPreset;
				panelMeterSettings.Visible = false;
				panelRefillHistory.Visible = false;
				panelAccountReports.Visible = false;
				panelScale.Visible = false;
				panelPreset.Visible = false;				
				panelDateTime.Visible = false;
				panelWarning.Visible = false;
				panelAdInscription.Visible = false;
				panelWeightHold.Visible = false;

				ViewPresetSet viewPresetSet = new ViewPresetSet();
				viewPresetSet.ShowDialog(mainForm);
				viewPresetSet.Dispose();
				viewPresetSet = null;
			}
		}
		#region IContainerControl Members

		/// <summary>
		/// The passed control is not used. Focus goes to the stored activeControl, or else to the
		/// first child control. The method returns false only when neither of them exists.
		/// </summary>
		bool IContainerControl.ActivateControl(Control active)
		{
			bool result = false;
			if (activeControl != null)
			{
				activeControl.Focus();
				result = true;
			}
			else if (this.Controls.Count > 0)
			{
				this.Controls[0].Focus();
				result = true;
			}
			return result;
		}

		Control IContainerControl.ActiveControl
		{
			get
			{
				return activeControl;
			}
			set
			{
				// Only controls contained in this panel are accepted, which includes nested
				// children. Any other value is ignored, and the previous active control is kept.
				if (this.Contains(value))
					activeControl = value;
			}
		}

		#endregion
		#region IOperationInProgress Members

		private void onOperationInProgress(bool toggle)
		{
			// Processes pending window messages so the UI keeps responding while the in-progress
			// state changes.
			System.Windows.Forms.Application.DoEvents();

		}
		private void OnMeterInitiatedPCSoftwareUpdate(bool toggle)
		{
			// Disables the whole panel while the meter is running a PC software update, and
			// enables it again when toggle is false.
			this.Enabled = !toggle;
		}

		#endregion
    }
}
