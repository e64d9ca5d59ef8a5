/*
 * Lets the user pick a postage refill amount and a scale location code, and shows the
 * install-not-complete and yes/no dialogs; meter events are passed on to the cdc, tpm, iic and sa
 * handler objects. The refill amount comes either from three preset radio buttons or from a
 * digits-only text box, and each path writes refillPostageAmount and turns k700ButtonNext on or
 * off. The scale code comes either from a support location list or, when that list can't be
 * fetched, from a plain 0 to 31 picker. Every scale path ends by writing scaleLocationCode. Dialog
 * answers are turned into key strings for K700Utilities.RemoteKeyPress.
 */
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.Properties;
using K700Button;
using mailstationAssistant;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace DM100OutOfBox
{
    public partial class OutofBoxMainForDM100 : Form
    {
        #region Selected Form

        #region get account balances
        internal void OnAccountBalances(MeterBalances meterBalances)
        {
            // The same balances object goes to both handlers, cdcHandler first and tpmHandler
            // second.
            cdcHandler.OnAccountBalances(meterBalances);
            tpmHandler.OnAccountBalances(meterBalances);

        }
        #endregion

        #region Select Amount

        private void lblEnterAmountCents_Click(object sender, EventArgs e)
        {
            // Clicking the label next to the box moves focus into the box, so the label works as
            // part of the input field.
            textBoxEnterAmountAnotherAmount.Select();

        }

        private void textBoxEnterAmountAnotherAmount_Click(object sender, EventArgs e)
        {
            textBoxEnterAmountAnotherAmount.Select();
        }

        private void textBoxEnterAmountAnotherAmount_KeyPress(object sender, KeyPressEventArgs e)
        
        {

            // Only digits and backspace (char 8) get through; every other typed key is dropped. A
            // sign or decimal point therefore can't be typed, so the amount is always a whole
            // non-negative number.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void textBoxEnterAmountAnotherAmount_TextChanged(object sender, EventArgs e)
        {
            // A box inside a hidden panel reports Visible as false. Clearing the text while the
            // panel is hidden therefore does not touch the Next button or the colours.
            if (textBoxEnterAmountAnotherAmount.Visible == false)
            {
                return;
            }
            if (textBoxEnterAmountAnotherAmount.Text != "")
            {
                int newAmount;
                // The result of TryParse is not checked. Text that fails to parse, such as a
                // string of digits too long for an Int32, leaves newAmount at 0, and that value
                // falls into the invalid branch below.
                Int32.TryParse(textBoxEnterAmountAnotherAmount.Text, out newAmount);
                refillPostageAmount = newAmount;


                // The amount must be in the range 1 to refillMaxAmount. For example, with a
                // maximum of 5000, typing 6000 turns the fields pink, beeps and disables Next,
                // while 250 restores the window colour and enables Next.
                if ((newAmount <= 0) || (newAmount > K700PCGateway.K700Utilities.configInfo.MeterInfo.refillMaxAmount))
                {
                    panelTransferPostageToMeterEnterAmount.BackColor = Color.Pink;
                    textBoxEnterAmountAnotherAmount.BackColor = Color.Pink;
                    lblEnterAmountCents.BackColor = Color.Pink;
                    Console.Beep();
                    k700ButtonNext.Enabled = false;

                }
                else
                {
                    panelTransferPostageToMeterEnterAmount.BackColor = SystemColors.Window;
                    textBoxEnterAmountAnotherAmount.BackColor = SystemColors.Window;
                    lblEnterAmountCents.BackColor = SystemColors.Window;
                    k700ButtonNext.Enabled = true;
                }
            }
            else
            {
                // An empty box is not an error, so it is not coloured pink, but Next stays
                // disabled until an amount is typed.
                panelTransferPostageToMeterEnterAmount.BackColor = SystemColors.Window;
                textBoxEnterAmountAnotherAmount.BackColor = SystemColors.Window;
                lblEnterAmountCents.BackColor = SystemColors.Window;
                k700ButtonNext.Enabled = false;
            }

        }
        #endregion



        #region Transfer postage processes


        /// <summary>
        /// The first three buttons load preset amounts from objSetting. The fourth button sets the
        /// amount to 0 and leaves Next disabled until TextChanged accepts a typed value.
        /// </summary>
        internal void OnAmountRadioButtonClicked(object sender, EventArgs e)
        {
            if (sender == radioButtonTransferPostageToMeter1)
            {
                k700ButtonNext.Enabled = true;
                // The panel is hidden before the text is cleared. Because of this order, the
                // TextChanged event raised by the clear returns early and cannot disable the Next
                // button that was just enabled.
                panelTransferPostageToMeterEnterAmount.Visible = false;
                textBoxEnterAmountAnotherAmount.Text = "";

                refillPostageAmount = K700PCGateway.K700Utilities.objSetting.PostageFirstItem;

            }
            else if (sender == radioButtonTransferPostageToMeter2)
            {
                k700ButtonNext.Enabled = true;
                panelTransferPostageToMeterEnterAmount.Visible = false;
                textBoxEnterAmountAnotherAmount.Text = "";
                refillPostageAmount = K700PCGateway.K700Utilities.objSetting.PostageSecondItem;

            }
            else if (sender == radioButtonTransferPostageToMeter3)
            {
                k700ButtonNext.Enabled = true;
                panelTransferPostageToMeterEnterAmount.Visible = false;
                textBoxEnterAmountAnotherAmount.Text = "";
                refillPostageAmount = K700PCGateway.K700Utilities.objSetting.PostageThirdItem;
            }
            else if (sender == radioButtonTransferPostageToMeter4)
            {
                refillPostageAmount = 0;
                k700ButtonNext.Enabled = false;
                // The typing panel is only shown and focused while this button is actually
                // checked.
                if (radioButtonTransferPostageToMeter4.Checked == true)
                {
                    // The text is cleared while the panel may still be hidden, so the TextChanged
                    // it raises does nothing, and Next stays disabled from the line above.
                    textBoxEnterAmountAnotherAmount.Text = "";
                    panelTransferPostageToMeterEnterAmount.Visible = true;
                    textBoxEnterAmountAnotherAmount.Select();
                }
            }

        }




        internal void K700Utilities_EventCurrentRefillAmount(string tObject)
        {
            tpmHandler.K700Utilities_EventCurrentRefillAmount(tObject);
        }


        private void OnPrintReceiptClick(Object sender, EventArgs e)
        {
            if (sender.Equals(this.k700ButtonPrintReceipt))
            {
                // Only a click on k700ButtonPrintReceipt passes true; any other control wired to
                // this handler passes false.
                tpmHandler.OnPrintReceiptClick(true);
            }
            else
            {
                tpmHandler.OnPrintReceiptClick(false);
            }
        }
        #endregion

        #region set ScaleCode Request
        internal void OnEventSetScaleCodeRsp_iic(SetScaleCodeRespStatus tObject)
        {
            iicHandler.OnEventSetScaleCodeRsp(tObject);
        }
        internal void OnEventSetScaleCodeRsp_sa(SetScaleCodeRespStatus tObject)
        {
            saHandler.OnEventSetScaleCodeRsp(tObject);
        }
        private void comboBoxSCScaleLocatonCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Entries holding "-" (code plus picture) or "," (several codes) are not plain
            // integers. Those entries are handled by the support-location handler instead, so
            // scaleLocationCode is left alone here.
            if (!comboBoxSCScaleLocatonCode.Text.Contains("-")&&!comboBoxSCScaleLocatonCode.Text.Contains(","))
            {
                this.scaleLocationCode = Int32.Parse(comboBoxSCScaleLocatonCode.Text);
                
            }
        }
        private void comboBoxSCScaleLocatonCodeOther_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.scaleLocationCode = Int32.Parse(comboBoxSCScaleLocatonCodeOther.Text);
        }

        /// <summary>
        /// Requires the scale panels to exist. It picks between the location-based view and the
        /// manual 0 to 31 picker, depending on whether the support list was loaded.
        /// </summary>
        internal void InitScaleCodeForLocations()
        {
            bool iRet = false;
            iRet = K700PCGateway.K700Utilities.GetSupportLocationList();

            if (iRet == true)
            {
                panelSCDetailSelect.Visible = true;
                panelSCInputValue.Visible = false;
                comboBoxSCScaleLocatonCode.Visible = true;
                comboBoxSCScaleLocatonCodeOther.Visible = false;

                // The two combo boxes are filled in step, one item each per location. Index i of
                // the location list therefore always matches index i of the scale-code list, and
                // the selection handler relies on this.
                comboBoxSCSupportLocations.Items.Clear();
                comboBoxSCScaleLocatonCode.Items.Clear();
                if ((K700PCGateway.K700Utilities.SupportLocationList != null)
                    && (K700PCGateway.K700Utilities.SupportLocationList.Count > 0))
                {
                    foreach (K700PCGateway.SupportLocation supportLocation in K700PCGateway.K700Utilities.SupportLocationList)
                    {
                        if (supportLocation.ZoneDescription == null || supportLocation.ZoneDescription == string.Empty)
                            comboBoxSCSupportLocations.Items.Add(supportLocation.StateDescription);
                        else
                            comboBoxSCSupportLocations.Items.Add(
                                supportLocation.StateDescription + "-" + supportLocation.ZoneDescription);
                        if (supportLocation.PictureFileName == null || supportLocation.PictureFileName == string.Empty)
                            comboBoxSCScaleLocatonCode.Items.Add(supportLocation.ScaleCode);
                        else
                            comboBoxSCScaleLocatonCode.Items.Add(
                                supportLocation.ScaleCode + "-" + supportLocation.PictureFileName);

                    }
                    // Items.Clear reset the index to -1, so setting 0 is a change. This raises
                    // comboBoxSCSupportLocations_SelectedIndexChanged for the first location.
                    comboBoxSCSupportLocations.SelectedIndex = 0;
                }
                else
                {
                    BuziMessageBox msg = new BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.DM100_SetScaleCode_CodeInfoError);
                    msg.ShowDialog();
                    msg.Dispose();
                    msg = null;
                }
                
            }
            else
            {
                panelSCDetailSelect.Visible = false;
                panelSCInputValue.Visible = true;

                comboBoxSCInputValue.Items.Clear();
                for (int i = 0; i < 32; i++)
                {
                    comboBoxSCInputValue.Items.Add(i);
                }
                // Items are the integers 0 to 31. Selecting index 15 raises
                // comboBoxSCInputValue_SelectedIndexChanged, which sets scaleLocationCode to 15 as
                // the default.
                comboBoxSCInputValue.SelectedIndex = 15;
            }
        }

        private void comboBoxSCSupportLocations_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBoxSCScaleLocatonCode.Visible = false;
            //Find Support Location Item
            comboBoxSCScaleLocatonCode.SelectedIndex = comboBoxSCSupportLocations.SelectedIndex;

            string total = comboBoxSCScaleLocatonCode.Text;
            string[] arrayTotal = total.Split(new Char[] { '-' });
            // A single part means the item has no picture, so only the plain code combo is shown.
            if (arrayTotal.Length == 1)
            {
                comboBoxSCScaleLocatonCode.Visible = true;
                comboBoxSCScaleLocatonCodeOther.Visible = false;
                pictureBoxSCPicture.Visible = false;
            }
            else if (arrayTotal.Length > 1)
            {
                string pictureFilename = arrayTotal[1];
                // The part before "-" may hold several codes separated by commas. For example,
                // "12,13-map.png" gives the codes 12 and 13 and the picture map.png.
                string[] arrayCodeItems = arrayTotal[0].Split(new Char[] { ',' });
                if (arrayCodeItems.Length < 1)
                {
                    BuziMessageBox msg = new BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.DM100_SetScaleCode_CodeInfoError);
                    msg.ShowDialog();
                    msg.Dispose();
                    msg = null;
                    return;
                }
                else
                {
                    if (arrayCodeItems.Length == 1)
                    {
                        comboBoxSCScaleLocatonCode.Visible = true;
                        comboBoxSCScaleLocatonCodeOther.Visible = false;
                        pictureBoxSCPicture.Visible = false;
                        // With a single code and a picture, such as "7-pic.png", the code 7 is
                        // stored directly and the picture stays hidden.
                        this.scaleLocationCode = Int32.Parse(arrayCodeItems[0]);
                        return;
                    }
                    else if (arrayCodeItems.Length > 1)
                    {
                        comboBoxSCScaleLocatonCode.Visible = false;
                        comboBoxSCScaleLocatonCodeOther.Items.Clear();
                        foreach (string code in arrayCodeItems)
                        {
                            comboBoxSCScaleLocatonCodeOther.Items.Add(code);
                        }
                        // The picture is loaded from ApplicationDataFolder, then the
                        // FolderName_Images setting, then the file name, joined with the
                        // platform's path separator.
                        pictureBoxSCPicture.Image
                            = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder
                                                       + Path.DirectorySeparatorChar
                                                       + ELDALIA.K700.UI.Properties.Settings.Default.FolderName_Images
                                                       + Path.DirectorySeparatorChar
                                                       + pictureFilename);
                        comboBoxSCScaleLocatonCodeOther.Visible = true;
                        pictureBoxSCPicture.Visible = true;
                        // The code sub-list was just cleared, so selecting 0 raises its handler,
                        // which stores the first code. In the "12,13" example, that stores 12.
                        comboBoxSCScaleLocatonCodeOther.SelectedIndex = 0;
                    }
                   
                }

            }

        }

        private void comboBoxSCInputValue_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Text is always one of the integers 0 to 31 added by InitScaleCodeForLocations.
            this.scaleLocationCode = Int32.Parse(comboBoxSCInputValue.Text);
        }


        #endregion

        internal void ShowInstallNotComplete()
        {
            try
            {
                // The flag covers a single call: it is reset at once and sends "0" without showing
                // the dialog.
                if (ClickBackToPrevious)
                {
                    ClickBackToPrevious = false;
                    K700PCGateway.K700Utilities.RemoteKeyPress("0");
                }
                else
                {
                    // The null check stops a second copy of the dialog while one is already open.
                    if (dlgInstallNotComplete == null)
                    {
                        dlgInstallNotComplete = new DMOOBInstallNotComplete();
                        dlgInstallNotComplete.ShowDialog(this);
                        // The result is read before the dialog is disposed, because the dialog is
                        // not used after that.
                        DialogResult dialogResult = dlgInstallNotComplete.DialogResult;

                        dlgInstallNotComplete.Close();
                        dlgInstallNotComplete.Dispose();
                        dlgInstallNotComplete = null;

                        //********** L400-806 begin *******
                        if (dialogResult == DialogResult.Retry) //back
                        {
                            K700PCGateway.K700Utilities.RemoteKeyPress("0");
                        }
                        else if (dialogResult == DialogResult.Yes)
                        {
                            //Close and Other
                            K700PCGateway.K700Utilities.RemoteKeyPress("1");
                        }
                        else if (dialogResult == DialogResult.No) // no
                        {
                            //only Close
                            K700PCGateway.K700Utilities.RemoteKeyPress("2");
                        }
                        //********** L400-806 end *********
                    }
                }
            }
            catch
            {
            }
        }
        internal void AskUserYesNo(K700StatusEnum status)
        {
            try
            {
                // Like ShowInstallNotComplete, a non-null dlgYesNo means a prompt is already open,
                // and the call does nothing.
                if (dlgYesNo == null)
                {
                    dlgYesNo = new AskUserYesNo();
                    dlgYesNo.Status = status;
                    dlgYesNo.Owner = this;
                    dlgYesNo.ShowDialog();
                    DialogResult dialogResult = dlgYesNo.DialogResult;
                   
                    dlgYesNo.Dispose();
                    dlgYesNo = null;
                    //************ L400-798 begin
                    if (dialogResult == DialogResult.Yes)
                    {
                        // Only when the status is MeterIsRunning does a Yes answer also close this
                        // form, with ErrorClose set first.
                        K700PCGateway.K700Utilities.RemoteKeyPress("101");
                        if (status == K700StatusEnum.MeterIsRunning)
                        {
                            ErrorClose = true;
                            this.Close();
                        }
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        // When the meter is running, a No answer swaps Close for Cancel, so the
                        // user stays in the flow.
                        K700PCGateway.K700Utilities.RemoteKeyPress("69");
                        if (status == K700StatusEnum.MeterIsRunning)
                        {
                            k700ButtonCancel.Visible = true;
                            k700ButtonClose.Visible = false;
                        }
                    }
                    //************************end
                }
            }
            catch
            {
            }
        }


        internal void ReInit(bool isOldVersion)
        {
            IsOldVersion = isOldVersion;
            // On an old version, the step pictures and labels below are hidden; otherwise they are
            // all shown.
            bool visable = !isOldVersion;
            this.pictureBoxInstallInkCartridge.Visible = visable;
            this.pictureBoxContactDataCenter.Visible = visable;
            this.pictureBoxTransferPostageToMeter.Visible = visable;
            this.pictureBoxFinalizeInstallation.Visible = visable;
            this.pictureBoxSetupAccessories.Visible = visable;

            this.labelCom_InstallInkCartridge.Visible = visable;
            this.labelCom_ContactDataCenter.Visible = visable;
            this.labelCom_TransferPostageToMeter.Visible = visable;
            this.labelCom_FinalizeInstallation.Visible = visable;
            this.labelCom_SetupAccessories.Visible = visable;

            this.labelCom_InstallPrintHead.Visible = visable;
            this.pictureBoxInstallPrintHead.Visible = visable;


        }

        private void checkBoxFinalizeInstallationUserGuide_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox tempCheckbox = (CheckBox)sender;
            // The value is kept in a shared static flag on K700Utilities instead of on this form.
            K700PCGateway.K700Utilities.bUserGuideShortcutOnDesktop = tempCheckbox.Checked;
        }
        #endregion
        #region For making the form Dispose completely
        //To make the form dispose completely (Avoiding the Memory link problem)

        protected override void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Dispose managed resources.
                    foreach (Control c in this.Controls)
                    {
                        // Only k700Button controls placed directly on the form are disposed here;
                        // other children are left to base.Dispose.
                        if (c is k700Button)
                        {
                            c.Dispose();
                        }
                    }
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Because of the disposed check, base.Dispose runs only on the first call.
                base.Dispose(disposing);
            }
            disposed = true;

            // Note that this is not thread safe.
            // Another thread could start disposing the object
            // after the managed resources are disposed,
            // but before the disposed flag is set to true.
            // If thread safety is necessary, it must be
            // implemented by the client.
        }
        #endregion
    }
}
