using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ELDALIA.K700.UI.K700PCGateway;
using ELDALIA.K700.UI.Properties;
using K700PCGateway;

namespace UpdatesPanel
{
    /// <summary>
    /// The Updates tab: the updates the meter reports as available, and the meter inspection link.
    /// </summary>
    public class UpdatesPanel : UserControl
    {
        private Label labelUpdates;
        private ListBox listBoxUpdates;
        private K700Label.k700Label k700LabelPerformMeterInspection;

        public UpdatesPanel()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelUpdates = new System.Windows.Forms.Label();
            this.listBoxUpdates = new System.Windows.Forms.ListBox();
            this.k700LabelPerformMeterInspection = new K700Label.k700Label();
            this.SuspendLayout();
            // 
            // labelUpdates
            // 
            this.labelUpdates.Location = new System.Drawing.Point(20, 15);
            this.labelUpdates.Size = new System.Drawing.Size(400, 20);
            this.labelUpdates.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.labelUpdates.Name = "labelUpdates";
            // 
            // listBoxUpdates
            // 
            this.listBoxUpdates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBoxUpdates.Location = new System.Drawing.Point(20, 40);
            this.listBoxUpdates.Size = new System.Drawing.Size(400, 80);
            this.listBoxUpdates.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxUpdates.TabStop = false;
            this.listBoxUpdates.Name = "listBoxUpdates";
            // 
            // k700LabelPerformMeterInspection
            // 
            this.k700LabelPerformMeterInspection.AutoSize = true;
            this.k700LabelPerformMeterInspection.Location = new System.Drawing.Point(20, 130);
            this.k700LabelPerformMeterInspection.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Underline);
            this.k700LabelPerformMeterInspection.ForeColor = System.Drawing.Color.Navy;
            this.k700LabelPerformMeterInspection.Name = "k700LabelPerformMeterInspection";
            this.k700LabelPerformMeterInspection.LabelClick += new System.EventHandler(this.k700LabelPerformMeterInspection_Click);
            // 
            // UpdatesPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelUpdates);
            this.Controls.Add(this.listBoxUpdates);
            this.Controls.Add(this.k700LabelPerformMeterInspection);
            this.Name = "UpdatesPanel";
            this.Size = new System.Drawing.Size(440, 180);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shows the updates the meter reported last.
        /// </summary>
        public void Init()
        {
            labelUpdates.Text = Resources.Infor_Updates;
            k700LabelPerformMeterInspection.Text = Resources.Infor_PerformMeterInspection;
            listBoxUpdates.Items.Clear();

            ArrayList updates = K700Utilities.K700MeterUpdates.availableUpdates;
            if (updates != null && updates.Count > 0)
                listBoxUpdates.Items.AddRange(K700Utilities.GetUpdatesAvailableText(updates).ToArray());
            else
                listBoxUpdates.Items.Add(Resources.Error_NoMeterUpdatesFound);
        }

        /// <summary>
        /// After a restart that finished a PC software update.
        /// </summary>
        public void ShowUpdateSuccessfulOnStartup()
        {
            BuziMessageBox message = new BuziMessageBox(Resources.Infor_SoftwareUpdateSuccessful);
            message.ShowDialog(this.FindForm());
            message.Dispose();
        }

        /// <summary>
        /// The meter has updates waiting at start: show them on this tab.
        /// </summary>
        public void PerformUpdateOnStartup()
        {
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
        }

        /// <summary>
        /// PC software updates are waiting at start: show this tab.
        /// </summary>
        public void PerformPCUpdateOnStartup()
        {
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
        }

        /// <summary>
        /// A meter inspection is the meter's call to the data centre: show this tab and have the meter
        /// check in, which also reports its updates.
        /// </summary>
        internal void k700LabelPerformMeterInspection_Click(object sender, EventArgs e)
        {
            K700Utilities.gotoTab(tabButton.enumUpdatesTab);
            K700Utilities.CheckForUpdates();
        }
    }
}
