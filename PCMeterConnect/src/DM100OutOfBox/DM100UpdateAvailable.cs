/*
 * A modal dialog with no control box that asks whether to get an update now or skip it, and closes
 * with DialogResult.Yes or No.
 */
using System;
using System.Windows.Forms;

namespace DM100OutOfBox
{
    public partial class DM100UpdateAvailable : Form
    {  
        public DM100UpdateAvailable(bool bToggle)
        { 
            InitializeComponent();
            // When bToggle is true, rbSkip is hidden and rbGetNow is checked by the designer, so
            // the only result the dialog can give is Yes.
            if (bToggle)
            {
                this.rbSkip.Visible = false;
            }
            else
            {
                this.rbSkip.Visible = true;
            }                
        }

        private void k700Button1_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                if (this.rbGetNow.Checked)
                {
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    this.DialogResult = DialogResult.No;
                }

                this.Close();
            }
            catch (Exception)
            { }
        }
    }
}
