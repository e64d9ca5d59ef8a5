/*
 * Fills a two-pane viewer from two meter replies. On load the form asks for the preset list and
 * fills the left list from the reply. Selecting the first row then triggers a request for that
 * preset's details, and that reply fills the labels on the right. Each reply handler is attached
 * just before its request and detaches itself when the reply arrives, so each request is handled
 * once. The preset ID travels from the list reply, through the row's Tag, into the detail request.
 */
using System;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;

namespace MyMeterPanel
{
    /// <summary>
    /// Lists the presets stored in the meter and shows the settings of the one selected. The list
    /// comes from the meter's preset list, each preset's settings from its preset info.
    /// </summary>
    public partial class ViewPresetSet : Form
    {
        public ViewPresetSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Also removes handlers whose replies never came, for example when the form closes while a
        /// request is pending. Removing a handler that is not attached does nothing, so this also
        /// works after the replies have arrived.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                K700Utilities.PresetListEvent -= new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
                K700Utilities.PresetInfoEvent -= new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
            }
            base.Dispose(disposing);
        }

        private void ViewPresetSet_Load(object sender, EventArgs e)
        {
            // Subscribe before the request so the reply cannot be missed.
            K700Utilities.PresetListEvent += new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
            K700Utilities.GetMeterPreset();
        }

        private void K700Utilities_PresetListEvent(K700PresetLst presetList)
        {
            // Detaching first means a list reply that arrives later does not clear and refill this
            // form.
            K700Utilities.PresetListEvent -= new OverallEventHandler<K700PresetLst>(K700Utilities_PresetListEvent);
            this.listViewPresets.Items.Clear();
            // A null pair list leaves the list empty, so no row is selected and no detail request
            // follows.
            if (presetList.PresetPairLst != null)
            {
                foreach (K700PresetPair preset in presetList.PresetPairLst)
                {
                    ListViewItem item = new ListViewItem(preset.ID.ToString());
                    item.SubItems.Add(preset.Name);
                    // The ID is kept in Tag so SelectedIndexChanged can send it back to the meter,
                    // as a string, in the detail request.
                    item.Tag = preset.ID;
                    this.listViewPresets.Items.Add(item);
                }
            }
            if (this.listViewPresets.Items.Count > 0)
            {
                // Selecting the row raises SelectedIndexChanged, which is what requests the first
                // preset's details.
                this.listViewPresets.Items[0].Selected = true;
            }
        }

        private void listViewPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This event also fires when the old row is deselected, with nothing selected yet;
            // returning here sends no request for that step.
            if (this.listViewPresets.SelectedItems.Count == 0)
            {
                return;
            }
            // Remove-then-add keeps a single subscription when the selection changes quickly.
            K700Utilities.PresetInfoEvent -= new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
            K700Utilities.PresetInfoEvent += new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
            K700Utilities.GetMeterPreset(this.listViewPresets.SelectedItems[0].Tag.ToString());
        }

        private void K700Utilities_PresetInfoEvent(K700PresetInfo presetInfo)
        {
            // Detaching here means each detail request is handled by at most one reply.
            K700Utilities.PresetInfoEvent -= new OverallEventHandler<K700PresetInfo>(K700Utilities_PresetInfoEvent);
            // Any status other than successful puts the failure text in the type label and blanks
            // the other five labels, so no values from the previously shown preset remain.
            bool read = presetInfo.presetStatus == K700PresetDetailStatus.K700PresetDetailStatusSuccessful;
            this.labelTypeofPresetValue.Text = read ? K700Utilities.GetPresetPrintModeDesc(presetInfo.PrintMode) : Resources.Infor_PresetFailed;
            this.labelClassValue.Text = read ? presetInfo.ClassName : string.Empty;
            this.labelPostageValue.Text = read ? K700Utilities.GetCurrencyString(presetInfo.Postage, K700Utilities.CurrencyStringFormat.All) : string.Empty;
            this.labelAccountValue.Text = read ? presetInfo.AccountName : string.Empty;
            this.labelAdValue.Text = read ? presetInfo.ADName : string.Empty;
            this.labelInscriptionValue.Text = read ? presetInfo.InscriptionName : string.Empty;
        }

        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
