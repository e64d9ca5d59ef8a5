using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Windows.Forms;
using K700PCGateway;
using ELDALIA.K700.UI.K700PCGateway;

namespace MyMeterPanel
{
    /// <summary>
    /// Shows the refill history as it will be printed (meter and account number, then the rows of
    /// the panel's list, header row included) and prints it on the printer chosen in the print
    /// dialog.
    /// </summary>
    public partial class PrintRefillHistory : Form
    {
        private string[] lines;
        private int nextLine;

        public PrintRefillHistory(ListView listView, string account)
        {
            InitializeComponent();
            StringBuilder report = new StringBuilder();
            report.AppendLine(this.Text);
            report.AppendLine("Meter No.:   " + K700Utilities.K700MeterInfo.meterSerialNumber);
            report.AppendLine("Account No.: " + account);
            report.AppendLine();
            foreach (ListViewItem item in listView.Items)
            {
                // The first column of every row is empty; the report starts at the second.
                for (int i = 1; i < item.SubItems.Count; i++)
                {
                    report.Append(item.SubItems[i].Text.PadRight(18));
                }
                report.AppendLine();
            }
            this.textBoxReport.Text = report.ToString();
        }

        private void k700ButtonPrint_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                PrintDocument printDocument = new PrintDocument();
                printDocument.PrintPage += new PrintPageEventHandler(this.printDocument_PrintPage);
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = printDocument;
                if (printDialog.ShowDialog(this) == DialogResult.OK)
                {
                    lines = this.textBoxReport.Lines;
                    nextLine = 0;
                    printDocument.Print();
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                K700Utilities.WriteMessage(ex.StackTrace);
                BuziMessageBox message = new BuziMessageBox(this.Text, ex.Message);
                message.ShowDialog(this);
                message.Dispose();
            }
        }

        /// <summary>
        /// Prints as many lines as fit between the page margins and asks for another page while
        /// lines are left.
        /// </summary>
        private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            using (Font font = new Font("Courier New", 10f, FontStyle.Regular))
            {
                float y = e.MarginBounds.Top;
                float lineHeight = font.GetHeight(e.Graphics);
                while (nextLine < lines.Length && y + lineHeight <= e.MarginBounds.Bottom)
                {
                    e.Graphics.DrawString(lines[nextLine++], font, Brushes.Black, e.MarginBounds.Left, y);
                    y += lineHeight;
                }
            }
            e.HasMorePages = nextLine < lines.Length;
        }

        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
