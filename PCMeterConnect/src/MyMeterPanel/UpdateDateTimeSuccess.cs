using System;
using System.Windows.Forms;

namespace MyMeterPanel
{
    /// <summary>
    /// Confirms that the meter accepted a new date and time, showing both as the meter formats
    /// them.
    /// </summary>
    public partial class UpdateDateTimeSuccess : Form
    {
        public UpdateDateTimeSuccess(string date, string time)
        {
            InitializeComponent();
            this.labelDateValue.Text = date;
            this.labelTimeValue.Text = time;
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
