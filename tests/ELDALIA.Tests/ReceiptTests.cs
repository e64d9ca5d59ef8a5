using System;
using System.Linq;
using System.Windows.Forms;
using K700PCGateway;
using Xunit;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The refill receipt: after a refill on the Postage tab, "Print receipt" shows the meter's own
    /// refill receipt, with the balances after the refill.
    /// </summary>
    [Collection("data folder")]
    public class ReceiptTests
    {
        [Fact]
        public void ReceiptShowsTheRefillAndTheBalancesAfterIt()
        {
            using (PanelTests.Tabs tabs = new PanelTests.Tabs())
            {
                object postage = tabs.Panel("postagePanel");
                tabs.Press(tabs.Get<Control>(postage, "k700LabelAddPostage"));
                tabs.Get<TextBox>(postage, "textBoxAnotherAmount").Text = "10";
                tabs.Press(tabs.Get<Control>(postage, "k700ButtonEnter"));
                tabs.Press(tabs.Get<Control>(postage, "k700ButtonConfirm"));
                Control print = tabs.Get<Control>(postage, "k700ButtonPrintReceipt");
                Assert.True(tabs.Pump(() => tabs.Shows(print)));

                // The receipt is a dialog: read while it shows (the fixture closes it).
                string receipt = null;
                using (Timer reader = new Timer())
                {
                    reader.Interval = 50;
                    reader.Tick += delegate
                    {
                        Form shown = Application.OpenForms.OfType<PrintReceipt>().FirstOrDefault();
                        if (shown != null)
                            receipt = shown.Controls["labelReceipt"].Text;
                    };
                    reader.Start();
                    tabs.Press(print);
                }
                Assert.Equal(new[] { "Meter serial number: 0401234", "Account: 12345678", "Refill amount: $10.00",
                    "Postage in meter: $135.50", "Account balance: $490.00" },
                    receipt.Split(new[] { Environment.NewLine }, StringSplitOptions.None).Skip(1).ToArray());
            }
        }
    }
}
