/*
 * Three fixed-size modal dialogs for the meter settings screens. FormEditSettingResp lists reply
 * messages one per line, InvalidValue shows a single message, and MissingPresetData offers the
 * ADSlogan graphics of a CGraphics and reports the chosen one's ImageID. Each button sets
 * DialogResult before Close, so the caller reads that result, and SelectID, once the dialog has
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MyMeterPanel
{
    /// <summary>
    /// Shows the messages EditMeterSettings collected from the meter's replies; OK closes it with
    /// DialogResult.OK.
    /// </summary>
    public class FormEditSettingResp : Form
    {
        private TextBox textBoxMessage;
        private K700Button.k700Button k700ButtonOK;

        /// <summary>
        /// Removing every '\r' and then splitting on '\n' without empty entries turns "A\n\rB\n\r"
        /// into the two lines A and B, and drops blank lines.
        /// </summary>
        public FormEditSettingResp(string message)
        {
            InitializeComponent();
            // The collected messages are separated by "\n\r".
            this.textBoxMessage.Lines = message.Replace("\r", "").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The OK button's Location is computed from its own Width, so its right edge sits at 348,
        /// 12 pixels inside the 360-wide client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxMessage = new TextBox();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            this.textBoxMessage.BorderStyle = BorderStyle.None;
            this.textBoxMessage.Location = new Point(12, 12);
            this.textBoxMessage.Multiline = true;
            this.textBoxMessage.Name = "textBoxMessage";
            this.textBoxMessage.ReadOnly = true;
            this.textBoxMessage.ScrollBars = ScrollBars.Vertical;
            this.textBoxMessage.Size = new Size(336, 110);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.Location = new Point(348 - this.k700ButtonOK.Width, 132);
            this.k700ButtonOK.ButtonClick += new EventHandler(this.k700ButtonOK_ButtonClick);
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(360, 170);
            this.Controls.Add(this.textBoxMessage);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditSettingResp";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Meter Settings";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Tells the user that a typed value is not valid.
    /// </summary>
    public class InvalidValue : Form
    {
        private Label labelMessage;
        private K700Button.k700Button k700ButtonOK;

        public InvalidValue(string message)
        {
            InitializeComponent();
            this.labelMessage.Text = message;
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(296, 50);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.Location = new Point(308 - this.k700ButtonOK.Width, 70);
            this.k700ButtonOK.ButtonClick += new EventHandler(this.k700ButtonOK_ButtonClick);
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(320, 108);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.k700ButtonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InvalidValue";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Invalid Value";
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The chosen ad has no graphic on this PC: lets the user pick one of the ads the graphics file
    /// holds. OK returns its ID in SelectID with DialogResult.OK.
    /// </summary>
    public class MissingPresetData : Form
    {
        private Label labelMessage;
        private ListBox listBoxAds;
        private K700Button.k700Button k700ButtonOK;
        private K700Button.k700Button k700ButtonCancel;
        private int selectID;

        public int SelectID
        {
            get { return selectID; }
        }

        public MissingPresetData(CGraphics graphics)
        {
            InitializeComponent();
            // With a null graphics object or no ADSlogan entries the list stays empty, so OK never
            // enables.
            if (graphics != null)
            {
                foreach (CGraphicsComponent component in graphics.graphicsList.Values)
                {
                    if (component.GraphicsType == GraphicsTypeEnum.ADSlogan)
                    {
                        this.listBoxAds.Items.Add(new AdItem(component));
                    }
                }
            }
            // OK stays disabled until an item is selected, which keeps the cast of SelectedItem in
            // the OK handler from meeting null.
            this.k700ButtonOK.Enabled = false;
        }

        private void listBoxAds_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.k700ButtonOK.Enabled = this.listBoxAds.SelectedItem != null;
        }

        private void k700ButtonOK_ButtonClick(object sender, EventArgs e)
        {
            // selectID keeps its default of 0 unless OK was clicked.
            selectID = ((AdItem)this.listBoxAds.SelectedItem).Component.ImageID;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void k700ButtonCancel_ButtonClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// List entry showing the ad's name.
        /// </summary>
        private sealed class AdItem
        {
            public readonly CGraphicsComponent Component;

            public AdItem(CGraphicsComponent component)
            {
                Component = component;
            }

            public override string ToString()
            {
                // Trimming strips NUL characters and spaces at both ends, so a name stored as
                // "Sale\0\0" shows as "Sale".
                return Component.GraphicsName.Trim('\0', ' ');
            }
        }

        /// <summary>
        /// Cancel is placed before OK because OK's Location is taken from Cancel.Left, leaving a
        /// 10-pixel gap between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.listBoxAds = new ListBox();
            this.k700ButtonOK = new K700Button.k700Button();
            this.k700ButtonCancel = new K700Button.k700Button();
            this.SuspendLayout();
            this.labelMessage.Location = new Point(12, 12);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new Size(296, 34);
            this.labelMessage.Text = "The selected ad is not available on this PC. Choose an ad to send to the meter.";
            this.listBoxAds.Location = new Point(12, 50);
            this.listBoxAds.Name = "listBoxAds";
            this.listBoxAds.Size = new Size(296, 120);
            this.listBoxAds.SelectedIndexChanged += new EventHandler(this.listBoxAds_SelectedIndexChanged);
            this.k700ButtonCancel.Name = "k700ButtonCancel";
            this.k700ButtonCancel.Text = "Cancel";
            this.k700ButtonCancel.Location = new Point(308 - this.k700ButtonCancel.Width, 180);
            this.k700ButtonCancel.ButtonClick += new EventHandler(this.k700ButtonCancel_ButtonClick);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.Text = "OK";
            this.k700ButtonOK.Location = new Point(this.k700ButtonCancel.Left - 10 - this.k700ButtonOK.Width, 180);
            this.k700ButtonOK.ButtonClick += new EventHandler(this.k700ButtonOK_ButtonClick);
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(320, 218);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.listBoxAds);
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.k700ButtonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MissingPresetData";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Envelope Ad";
            this.ResumeLayout(false);
        }
    }
}
