/*
 * The constructor builds the receipt text once from K700Utilities.K700OOBMeterBalances into
 * labelReceipt. Print renders that label and the title through a PrintDocument whose PrintPage
 * handler draws them. A successful print closes the dialog with OK; Close closes it with Cancel. A
 * print failure is logged and shown, and the dialog stays open.
 */
using System;
using System.Windows.Forms;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.Properties;
using ELDALIA.K700.UI.K700PCGateway;
using System.Drawing;
using System.Drawing.Printing;

namespace K700PCGateway
{
    /// <summary>
    /// The receipt of the last refill, from the meter's refill receipt: shown, and printed on the PC's default printer.
    /// </summary>
    public class PrintReceipt : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelReceipt;
        private K700Button.k700Button k700ButtonPrint;
        private K700Button.k700Button k700ButtonClose;
        private System.ComponentModel.IContainer components = null;

        public PrintReceipt()
        {
            InitializeComponent();
            // The balances are read once, so the text is a snapshot taken when the dialog is built
            // and does not follow later meter updates.
            MeterBalances balances = K700Utilities.K700OOBMeterBalances;
            // Six lines: date and time, then serial number, account, refill amount, postage in
            // meter and account balance. Each line fills one resource format with one value, and
            // the three amounts pass through GetCurrencyString with the All format.
            labelReceipt.Text = balances.date + " " + balances.time + Environment.NewLine +
                                K700Utilities.GetResource(Resources.Infor_RefillReceiptMeterSerialNumber, balances.meterSerialNumber) + Environment.NewLine +
                                K700Utilities.GetResource(Resources.Infor_RefillReceiptAccount, balances.accountNumber) + Environment.NewLine +
                                K700Utilities.GetResource(Resources.Infor_RefillReceiptRefillAmount, K700Utilities.GetCurrencyString(balances.refillPostageAmount, K700Utilities.CurrencyStringFormat.All)) + Environment.NewLine +
                                K700Utilities.GetResource(Resources.Infor_RefillReceiptPostageInMeter, K700Utilities.GetCurrencyString(balances.postage, K700Utilities.CurrencyStringFormat.All)) + Environment.NewLine +
                                K700Utilities.GetResource(Resources.Infor_RefillReceiptAccountBalance, K700Utilities.GetCurrencyString(balances.accountBalance, K700Utilities.CurrencyStringFormat.All));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelReceipt = new System.Windows.Forms.Label();
            this.k700ButtonPrint = new K700Button.k700Button();
            this.k700ButtonClose = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(20, 20);
            this.labelTitle.Size = new System.Drawing.Size(360, 22);
            this.labelTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Text = Resources.Infor_RefillReceipt;
            // 
            // labelReceipt
            // 
            this.labelReceipt.Location = new System.Drawing.Point(20, 50);
            this.labelReceipt.Size = new System.Drawing.Size(360, 120);
            this.labelReceipt.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.labelReceipt.Name = "labelReceipt";
            // 
            // k700ButtonPrint
            // 
            this.k700ButtonPrint.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonPrint.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonPrint.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonPrint.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonPrint.ForeColor = System.Drawing.Color.White;
            this.k700ButtonPrint.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonPrint.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonPrint.Location = new System.Drawing.Point(190, 180);
            this.k700ButtonPrint.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonPrint.Name = "k700ButtonPrint";
            this.k700ButtonPrint.Text = Resources.Infor_RefillReceiptPrint;
            this.k700ButtonPrint.ButtonClick += new System.EventHandler(this.k700ButtonPrint_ButtonClick);
            // 
            // k700ButtonClose
            // 
            this.k700ButtonClose.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonClose.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonClose.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonClose.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonClose.ForeColor = System.Drawing.Color.White;
            this.k700ButtonClose.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonClose.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonClose.Location = new System.Drawing.Point(290, 180);
            this.k700ButtonClose.Size = new System.Drawing.Size(90, 30);
            this.k700ButtonClose.Name = "k700ButtonClose";
            this.k700ButtonClose.Text = Resources.Infor_RefillReceiptClose;
            this.k700ButtonClose.ButtonClick += new System.EventHandler(this.k700ButtonClose_ButtonClick);
            // 
            // PrintReceipt
            // 
            this.ClientSize = new System.Drawing.Size(400, 225);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelReceipt);
            this.Controls.Add(this.k700ButtonPrint);
            this.Controls.Add(this.k700ButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Name = "PrintReceipt";
            this.Text = Resources.Info_ProductName;
            this.ResumeLayout(false);
        }
        #endregion

        private void k700ButtonPrint_ButtonClick(object sender, EventArgs e)
        {
            try
            {
                // Print runs the whole job and raises PrintPage before it returns.
                // document_PrintPage never sets HasMorePages, so exactly one page is printed. The
                // using block disposes the document.
                using (PrintDocument document = new PrintDocument())
                {
                    document.DocumentName = labelTitle.Text;
                    document.PrintPage += new PrintPageEventHandler(document_PrintPage);
                    document.Print();
                }
                // Reached only when Print returns without throwing, so a failed print never closes
                // the dialog.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception ex)
            {
                // The exception is logged and shown, and DialogResult stays unset, so the user can
                // retry or press Close.
                K700Utilities.WriteMessage(ex.Message);
                MessageBox.Show(ex.Message, labelTitle.Text);
            }
        }

        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // The title goes at the top margin and the receipt text starts two title line heights
            // lower. For example, a line height of 16 puts the receipt at Top + 32.
            float y = e.MarginBounds.Top;
            e.Graphics.DrawString(labelTitle.Text, labelTitle.Font, Brushes.Black, e.MarginBounds.Left, y);
            y += labelTitle.Font.GetHeight(e.Graphics) * 2;
            e.Graphics.DrawString(labelReceipt.Text, labelReceipt.Font, Brushes.Black, e.MarginBounds.Left, y);
        }

        /// <summary>
        /// Cancel tells the caller the dialog ended without a successful print.
        /// </summary>
        private void k700ButtonClose_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
    }
}
