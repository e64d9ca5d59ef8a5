/*
 * A Yes/No dialog that reports the user's choice through DialogResult and, while open, reapplies
 * its localized resources each time the program raises its language-change event.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;

namespace K700OutofBox
{
    public partial class InstallNotComplete : Form
    {
        public InstallNotComplete()
        {
            InitializeComponent();

            // register our language change event so we can update our UI
            Program.ChangeLanguageEvent += Program_ChangeLanguageEvent;
        }

        /// <summary>
        /// The event is reached through Program rather than this form, so removing the handler on
        /// close stops a closed form from being kept and re-localized on later language changes.
        /// </summary>
        private void InstallNotComplete_FormClosing( object sender, FormClosingEventArgs e )
        {
            // unregister the language change event
            Program.ChangeLanguageEvent -= Program_ChangeLanguageEvent;
        }

        void Program_ChangeLanguageEvent()
        {
            K700Utilities.ApplyResource( this );
        }

        private void k700ButtonYes_ButtonClick( object sender, EventArgs e )
        {
            DialogResult = DialogResult.Yes;
        }

        private void k700ButtonNo_ButtonClick( object sender, EventArgs e )
        {
            DialogResult = DialogResult.No;
        }
    }
}
