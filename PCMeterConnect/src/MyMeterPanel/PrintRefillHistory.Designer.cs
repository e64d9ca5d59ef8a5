using System.Drawing;
using System.Windows.Forms;

namespace MyMeterPanel
{
    partial class PrintRefillHistory
    {
        private TextBox textBoxReport;
        private K700Button.k700Button k700ButtonPrint;
        private K700Button.k700Button k700ButtonClose;

        private void InitializeComponent()
        {
            this.textBoxReport = new TextBox();
            this.k700ButtonPrint = new K700Button.k700Button();
            this.k700ButtonClose = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // textBoxReport
            // 
            this.textBoxReport.Font = new Font("Courier New", 9f);
            this.textBoxReport.Location = new Point(12, 12);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ReadOnly = true;
            this.textBoxReport.ScrollBars = ScrollBars.Both;
            this.textBoxReport.Size = new Size(476, 260);
            this.textBoxReport.WordWrap = false;
            // 
            // k700ButtonClose
            // 
            this.k700ButtonClose.Name = "k700ButtonClose";
            this.k700ButtonClose.State = K700Button.K700ButtonState.normal;
            this.k700ButtonClose.Text = "Close";
            this.k700ButtonClose.Location = new Point(488 - this.k700ButtonClose.Width, 284);
            this.k700ButtonClose.ButtonClick += new System.EventHandler(this.k700ButtonClose_ButtonClick);
            // 
            // k700ButtonPrint
            // 
            this.k700ButtonPrint.Name = "k700ButtonPrint";
            this.k700ButtonPrint.State = K700Button.K700ButtonState.normal;
            this.k700ButtonPrint.Text = "Print";
            this.k700ButtonPrint.Location = new Point(this.k700ButtonClose.Left - 10 - this.k700ButtonPrint.Width, 284);
            this.k700ButtonPrint.ButtonClick += new System.EventHandler(this.k700ButtonPrint_ButtonClick);
            // 
            // PrintRefillHistory
            // 
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(500, 320);
            this.Controls.Add(this.textBoxReport);
            this.Controls.Add(this.k700ButtonPrint);
            this.Controls.Add(this.k700ButtonClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrintRefillHistory";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Refill History";
            this.ResumeLayout(false);
        }
    }
}
