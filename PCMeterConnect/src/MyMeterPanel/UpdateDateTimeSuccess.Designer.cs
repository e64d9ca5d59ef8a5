using System.Drawing;
using System.Windows.Forms;

namespace MyMeterPanel
{
    partial class UpdateDateTimeSuccess
    {
        private Label labelMessage;
        private Label labelDate;
        private Label labelDateValue;
        private Label labelTime;
        private Label labelTimeValue;
        private K700Button.k700Button k700ButtonOK;

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.labelDate = new Label();
            this.labelDateValue = new Label();
            this.labelTime = new Label();
            this.labelTimeValue = new Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(320, 20);
            this.labelMessage.Text = "The meter's date and time have been updated.";
            // 
            // labelDate
            // 
            this.labelDate.Location = new Point(12, 42);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new Size(130, 20);
            this.labelDate.Text = "Printed date:";
            // 
            // labelDateValue
            // 
            this.labelDateValue.Location = new Point(145, 42);
            this.labelDateValue.Name = "labelDateValue";
            this.labelDateValue.Size = new Size(190, 20);
            // 
            // labelTime
            // 
            this.labelTime.Location = new Point(12, 66);
            this.labelTime.Name = "labelTime";
            this.labelTime.Size = new Size(130, 20);
            this.labelTime.Text = "Meter date and time:";
            // 
            // labelTimeValue
            // 
            this.labelTimeValue.Location = new Point(145, 66);
            this.labelTimeValue.Name = "labelTimeValue";
            this.labelTimeValue.Size = new Size(190, 20);
            // 
            // k700ButtonOK
            // 
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.State = K700Button.K700ButtonState.normal;
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.Location = new Point(260, 100);
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // UpdateDateTimeSuccess
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(350, 140);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.labelDateValue);
            this.Controls.Add(this.labelTime);
            this.Controls.Add(this.labelTimeValue);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateDateTimeSuccess";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Date and Time";
            this.ResumeLayout(false);
        }
    }
}
