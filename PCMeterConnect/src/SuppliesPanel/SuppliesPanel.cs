/*
 * Presents a panel of supply categories, each a label paired with an arrow picture, that preview
 * an image on hover and open a configured web page on click. The constructor links each picture
 * and its label through their Tag properties so that either control can stand for its choice.
 * Hovering or focusing sets selectedChoice and loads a preview into panelSupplies; leaving clears
 * both, and each change invalidates panel1. Every paint of panel1 then hides categories without a
 * URL, repacks the rest upward, fills the phone-number text and highlights the selected label.
 * Clicking reads selectedChoice to pick the URL, so it relies on the hover handler having run
 * first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using K700PCGateway;

namespace SuppliesPanel
{
    public partial class SuppliesPanel : System.Windows.Forms.UserControl
    {
        public SuppliesPanel()
        {
            InitializeComponent();

            // Tags are set both ways; OnEnterChoice uses a picture's Tag to find its label.
            picMeterSupplies.Tag = k700LabelMeterSupplies;
            k700LabelMeterSupplies.Tag = picMeterSupplies;
            picLaserSupplies.Tag = k700LabelLaserSupplies;
            k700LabelLaserSupplies.Tag = picLaserSupplies;
            picEnvelopes.Tag = k700LabelEnvelopes;
            k700LabelEnvelopes.Tag = picEnvelopes;
            picEnvelopeAds.Tag = k700LabelEnvelopeAds;
            k700LabelEnvelopeAds.Tag = picEnvelopeAds;
            picCleaningKit.Tag = k700LabelCleaningKit;
            k700LabelCleaningKit.Tag = picCleaningKit;
            // Removed again in Dispose.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new K700PCGateway.ChangeLanguageDelegate(Program_ChangeLanguageEvent);
        }

        private void SuppliesPanel_Load(object sender, EventArgs e)
        {
            if( !DesignMode )
            {
                // Outside the designer the parent must be a k700Form, otherwise the cast throws.
                mainForm = (k700Form)Parent;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The unsubscription runs on every call, while the disposed flag lets the base cleanup
            // run only once.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new K700PCGateway.ChangeLanguageDelegate(Program_ChangeLanguageEvent);

            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            disposed = true;
        }

        private void Program_ChangeLanguageEvent()
        {
            K700PCGateway.K700Utilities.ApplyResource(this);
        }

        /// <summary>
        /// Hides categories whose locale-specific URL is null or blank and moves the remaining ones
        /// into consecutive slots of the point tables. Each row holds the URL, the label, the
        /// picture, then the label slot and picture slot, starting at the row's own position.
        /// </summary>
        private void AdjustItemLocation()
        {
            if (K700Utilities.objSetting != null)
            {
                object[,] examValue = new object[,]
                { 
                    { K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterSuppliesURL), 
                        k700LabelMeterSupplies, picMeterSupplies, 0, 0 }, 
                    { K700Utilities.GetContentPerLocale(K700Utilities.objSetting.CleaningKitsURL), 
                        k700LabelCleaningKit, picCleaningKit, 1, 1 },
                    { K700Utilities.GetContentPerLocale(K700Utilities.objSetting.EnvelopesURL), 
                        k700LabelEnvelopes, picEnvelopes, 2, 2 }, 
                    { K700Utilities.GetContentPerLocale(K700Utilities.objSetting.EnvelopeAdsURL), 
                        k700LabelEnvelopeAds, picEnvelopeAds, 3, 3 },
                    { K700Utilities.GetContentPerLocale(K700Utilities.objSetting.PrintingSuppliesURL), 
                        k700LabelLaserSupplies, picLaserSupplies, 4, 4 } };

                // For every hidden row, that row and all later rows shift up one slot. Example:
                // with an empty cleaning-kit URL (row 1), rows 1 to 4 drop to slots 0 to 3, so
                // meter supplies stays in slot 0 and envelopes move to slot 1 directly below it.
                for (int i = 0; i < examValue.GetLength(1); i++)
                {
                    if (examValue[i, 0] == null || examValue[i, 0].ToString().Trim().Length == 0)
                    {
                        K700Label.k700Label control = examValue[i, 1] as K700Label.k700Label;
                        PictureBox pic = examValue[i, 2] as PictureBox;

                        control.Visible = false;
                        pic.Visible = false;
                        //adjust position
                        for (int j = i; j < examValue.GetLength(1); j++)
                        {
                            examValue[j, 3] = int.Parse(examValue[j, 3].ToString()) - 1;
                            examValue[j, 4] = int.Parse(examValue[j, 4].ToString()) - 1;
                        }
                    }
                }
                for (int i = 0; i < examValue.GetLength(1); i++)
                {
                    K700Label.k700Label control = examValue[i, 1] as K700Label.k700Label;
                    PictureBox pic = examValue[i, 2] as PictureBox;

                    if (control.Visible == true)
                    {
                        // A hidden first row ends at slot -1; this guard keeps negative slots from
                        // indexing the point tables.
                        if(Convert.ToInt32(examValue[i,3] ) >= 0 && Convert.ToInt32(examValue[i,4]) >= 0)
                        {
                            control.Location = pointLabelCtrl[Convert.ToInt32(examValue[i, 3]), 0];
                            pic.Location = pointPicCtrl[Convert.ToInt32(examValue[i, 4]), 0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each repaint of panel1 first re-runs the layout, so changes to the settings take effect
        /// on the next paint.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            AdjustItemLocation();
            if (K700Utilities.objSetting != null)
            {
                // label2 text serves as a format string: its first argument is the supplies phone
                // number and its second is the locale-specific supply-line text.
                if (!K700Utilities.objSetting.pbSuppliesPhoneNumber.Equals(""))
                {
                    label2.Text = string.Format(label2.Text, K700Utilities.objSetting.pbSuppliesPhoneNumber, K700Utilities.GetContentPerLocale(K700Utilities.objSetting.SupplyLine));
                }
                else
                {
                    //if there is no number in the settings, use the default number.
                    label2.Text = string.Format(label2.Text, "1-800-555-0100", K700Utilities.GetContentPerLocale(K700Utilities.objSetting.SupplyLine));
                }
            }

            // Only the label equal to selectedChoice is highlighted; all other labels are reset,
            // so a null selection clears every highlight.
            foreach (Control ctrl in panel1.Controls)
            {
                if (ctrl is K700Label.k700Label)
                {
                    if (ctrl == selectedChoice)
                    {
                        K700Utilities.HighlightChoice((K700Label.k700Label)ctrl, Highlight.highlighted);
                    }
                    else
                    {
                        K700Utilities.HighlightChoice((K700Label.k700Label)ctrl, Highlight.notHighlighted);
                    }
                }
            }
        }

        /// <summary>
        /// Handles both mouse entry and focus entry for labels and pictures, so the sender is
        /// either the label itself or a picture whose Tag points to the label.
        /// </summary>
        private void OnEnterChoice(object sender, EventArgs e)
        {
            try
            {
                Image oldImage = panelSupplies.BackgroundImage;
                if (sender is K700Label.k700Label)
                {
                    selectedChoice = (K700Label.k700Label)sender;
                }
                else
                {
                    selectedChoice = (K700Label.k700Label)((PictureBox)sender).Tag;
                }

                // Each category first tries a settings-named image under the application data
                // image folder, then falls back to a default path from the application settings;
                // the final branch covers laser supplies.
                if (selectedChoice == k700LabelMeterSupplies)
                {
                    if (K700PCGateway.K700Utilities.objSetting != null && System.IO.File.Exists(K700PCGateway.K700Utilities.ApplicationDataFolder +
                        ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageSupplies))
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageSupplies);
                    }
                    else
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageSupplies);
                    }
                }
                else if (selectedChoice == k700LabelCleaningKit)
                {
                    if (K700PCGateway.K700Utilities.objSetting != null && System.IO.File.Exists(K700PCGateway.K700Utilities.ApplicationDataFolder +
                        ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageCleaningKit))
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageCleaningKit);
                    }
                    else
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageCleaningKit);
                    }
                }
                else if (selectedChoice == k700LabelEnvelopes)
                {
                    if (K700PCGateway.K700Utilities.objSetting != null && System.IO.File.Exists(K700PCGateway.K700Utilities.ApplicationDataFolder +
                        ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageEnvelope))
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageEnvelope);
                    }
                    else
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageEnvelope);
                    }
                }
                else if (selectedChoice == k700LabelEnvelopeAds)
                {
                    if (K700PCGateway.K700Utilities.objSetting != null && System.IO.File.Exists(K700PCGateway.K700Utilities.ApplicationDataFolder +
                        ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageEnvAds))
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageEnvAds);
                    }
                    else
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageEnvAds);
                    }
                }
                else
                {
                    if (K700PCGateway.K700Utilities.objSetting != null && System.IO.File.Exists(K700PCGateway.K700Utilities.ApplicationDataFolder +
                        ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageInkToner))
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageFileFolder + K700Utilities.objSetting.ImageInkToner);
                    }
                    else
                    {
                        panelSupplies.BackgroundImage = Image.FromFile(K700PCGateway.K700Utilities.ApplicationDataFolder +
                            ELDALIA.K700.UI.Properties.Settings.Default.ImageInkToner);
                    }
                }
                // The previous preview is disposed only when a different image replaced it, since
                // the same object might still be displayed.
                if (oldImage != null && oldImage != panelSupplies.BackgroundImage)
                {
                    oldImage.Dispose();
                }
                // Triggers panel1_Paint so the new selection is highlighted.
                panel1.Invalidate();
            }
            catch (Exception err)
            {
                // Any failure, such as a missing fallback image, is only written as a message and
                // the preview keeps its previous state.
                K700Utilities.WriteMessage(err.Message);
            }
        }

        private void OnLeaveChoice(object sender, EventArgs e)
        {
            // Clearing the selection makes the next paint remove every highlight.
            selectedChoice = null;
            Image oldImage = panelSupplies.BackgroundImage;
            // The image is detached from the panel before it is disposed.
            panelSupplies.BackgroundImage = null;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
            panel1.Invalidate();
        }

        //Launch in URL
        private void OnLabelClick(Object sender, EventArgs e)
        {
            string url;

            // Without settings there are no URLs, so the click does nothing.
            if (K700Utilities.objSetting == null)
            {
                return;
            }

            // The URL follows selectedChoice rather than the sender; with no current selection the
            // last branch applies and the cleaning-kit URL is used.
            if (selectedChoice == k700LabelMeterSupplies)
            {
                url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MeterSuppliesURL);
            }
            else if(selectedChoice == k700LabelLaserSupplies)
            {
                url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.PrintingSuppliesURL);
            }
            else if (selectedChoice == k700LabelEnvelopes)
            {
                url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.EnvelopesURL);
            }
            else if(selectedChoice == k700LabelEnvelopeAds)
            {
                url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.EnvelopeAdsURL);
            }
            else
            {
                url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.CleaningKitsURL);
            }

            // When InternetConnected is false the click is ignored without any message.
            if (K700Utilities.InternetConnected)
            {
                try
                {
                    // Process.Start hands the URL to the shell; any error is shown in a message
                    // box with the buy-supplies caption.
                    System.Diagnostics.Process.Start(url);
                }
               catch(Exception ex)
               {
                   MessageBox.Show(ex.Message, ELDALIA.K700.UI.Properties.Resources.Infor_BuySupplies);
               }
            }
        }
    }
}
