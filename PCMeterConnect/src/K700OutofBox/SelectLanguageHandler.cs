using System.Collections.Generic;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using K700PCGateway;
using Properties = ELDALIA.K700.UI.Properties;

namespace K700OutofBox
{
    /// <summary>
    /// Language step, entered on status LanguageButton while the meter shows its language screen.
    /// It asks the meter for its languages, lists them in OptionPanel and sends the one checked on
    /// Next. Once the meter has taken it, its next status picks the next step.
    /// </summary>
    internal class SelectLanguageHandler : SetupHandler
    {
        #region Data Members

        //events
        protected internal override event ButtonStatus buttonStatus;

        #endregion

        #region Inherited Methods

        internal override void Init(OutofBoxMain aForm)
        {
            mainForm = aForm;
            panels = new List<Panel> { mainForm.panelSelectLanguage };
            numPanels = panels.Count;

            // The step has no entry in the list of steps.
            myPictureBox = null;
            myLabel = null;
        }

        internal override void Enter()
        {
            // The controller subscribes no language events, so this step listens while it is current.
            K700Utilities.EventLanguageList -= OnLanguageList;
            K700Utilities.EventSelectScreenLanguage -= OnSelectScreenLanguage;
            K700Utilities.EventLanguageList += OnLanguageList;
            K700Utilities.EventSelectScreenLanguage += OnSelectScreenLanguage;
            base.Enter();
        }

        internal override void Leave()
        {
            K700Utilities.EventLanguageList -= OnLanguageList;
            K700Utilities.EventSelectScreenLanguage -= OnSelectScreenLanguage;
            base.Leave();
        }

        internal override void Reset()
        {
            K700Utilities.EventLanguageList -= OnLanguageList;
            K700Utilities.EventSelectScreenLanguage -= OnSelectScreenLanguage;
            base.Reset();
        }

        internal override void DisplayPanel(int panelNumber)
        {
            currPanel = panelNumber;
            mainForm.DisplayPanel(panels[currPanel]);
            mainForm.OptionPanel.Controls.Clear();

            // Next stays off until the meter's list has arrived.
            buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
            K700Utilities.GetLanguageList();
        }

        /// <summary>
        /// Sends the checked language and stays on the panel; the meter's answer moves on.
        /// </summary>
        internal override bool DisplayNext()
        {
            foreach (Control con in mainForm.OptionPanel.Controls)
            {
                RadioButton rad = con as RadioButton;
                if (rad != null && rad.Checked)
                {
                    buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_False, Properties.Resources.Status_True);
                    K700Utilities.SelectLanguage(((LanguageItem)rad.Tag).ID);
                }
            }
            return true;
        }

        internal override bool OnMeterStatus(MeterStatus meterStatus)
        {
            return false;
        }

        #endregion

        private void OnLanguageList(LanguageList languageList)
        {
            // A list means the user has chosen a language here, so the ink step may offer Back to it.
            mainForm.bCanGobacktoChooseLanguage = true;
            mainForm.OptionPanel.Controls.Clear();
            foreach (LanguageItem item in languageList.languages)
            {
                RadioButton rad = new RadioButton();
                rad.Text = item.Name;
                rad.Tag = item;
                rad.AutoSize = true;
                // The first language is checked so Next always has a choice.
                rad.Checked = mainForm.OptionPanel.Controls.Count == 0;
                mainForm.OptionPanel.Controls.Add(rad);
            }

            string next = mainForm.OptionPanel.Controls.Count > 0 ? Properties.Resources.Status_True : Properties.Resources.Status_False;
            buttonStatus(Properties.Resources.Status_False, next, Properties.Resources.Status_True);
        }

        private void OnSelectScreenLanguage(LanguageStatus languageStatus)
        {
            // A refused language lets the user choose again.
            if (languageStatus != LanguageStatus.LANGUAGE_OK)
            {
                buttonStatus(Properties.Resources.Status_False, Properties.Resources.Status_True, Properties.Resources.Status_True);
            }
        }
    }
}
