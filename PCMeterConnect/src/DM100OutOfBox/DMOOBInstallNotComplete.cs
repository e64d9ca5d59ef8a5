/*
 * A dialog with no control box that offers three choices. Each radio button's CheckedChanged
 * stores its choice as 1–3 in iSelectItem, and the OK button turns that number into DialogResult
 * Retry, Yes or No.
 */
using System;
using System.Windows.Forms;

namespace DM100OutOfBox
{
    public partial class DMOOBInstallNotComplete : System.Windows.Forms.Form
    {
        /// <summary>
        /// Stays 0 until a CheckedChanged event fires. Checking radioButtonGotoPrevStep in the
        /// constructor fires one, so it starts at 1.
        /// </summary>
        int iSelectItem;
        public DMOOBInstallNotComplete()
        {
            InitializeComponent();
            radioButtonGotoPrevStep.Checked = true;
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            // When iSelectItem is 0, no DialogResult is set and the form stays open. Setting
            // DialogResult on a modal form closes it.
            if (iSelectItem > 0)
            {
                switch (iSelectItem)
                {
                    case 1: // goto previous step
                        this.DialogResult = DialogResult.Retry;
                        break;
                    case 2: // return start
                        this.DialogResult = DialogResult.Yes;                     
                        break;
                    case 3: //quit install
                        this.DialogResult = DialogResult.No; 
                        break;
                    default:
                        break;
                }
            }
        }    

        private void onRadioButtonClick(object sender, EventArgs e)
        {
            if (sender.Equals(radioButtonGotoPrevStep))
            {
                iSelectItem = 1;
            }
            else if (sender.Equals(radioButtonReturnStart))
            {
                iSelectItem = 2;
            }
            else if (sender.Equals(radioButtonQuiteInstall))
            {
                iSelectItem = 3;
            }
        }
    }
}
