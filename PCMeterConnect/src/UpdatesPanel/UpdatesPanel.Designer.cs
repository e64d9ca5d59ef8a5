using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UpdatesPanel
{
    partial class UpdatesPanel
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelUpdates;
        private K700Label.k700Label k700LabelCheckForUpdates;
        private System.Windows.Forms.ListBox listBoxUpdates;
        private K700Label.k700Label k700LabelUpdateMeter;
        private System.Windows.Forms.Label labelStatus;
        private K700Label.k700Label k700LabelPerformMeterInspection;
        private System.Windows.Forms.ToolTip toolTip;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UpdatesPanel));
            this.labelUpdates = new System.Windows.Forms.Label();
            this.k700LabelCheckForUpdates = new K700Label.k700Label();
            this.listBoxUpdates = new System.Windows.Forms.ListBox();
            this.k700LabelUpdateMeter = new K700Label.k700Label();
            this.labelStatus = new System.Windows.Forms.Label();
            this.k700LabelPerformMeterInspection = new K700Label.k700Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // labelUpdates
            // 
            resources.ApplyResources(this.labelUpdates, "labelUpdates");
            this.labelUpdates.Name = "labelUpdates";
            // 
            // k700LabelCheckForUpdates
            // 
            resources.ApplyResources(this.k700LabelCheckForUpdates, "k700LabelCheckForUpdates");
            this.k700LabelCheckForUpdates.ForeColor = System.Drawing.Color.Navy;
            this.k700LabelCheckForUpdates.Name = "k700LabelCheckForUpdates";
            this.k700LabelCheckForUpdates.LabelClick += new System.EventHandler(this.k700LabelCheckForUpdates_Click);
            // 
            // listBoxUpdates
            // 
            this.listBoxUpdates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.listBoxUpdates, "listBoxUpdates");
            this.listBoxUpdates.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.listBoxUpdates.TabStop = false;
            this.listBoxUpdates.Name = "listBoxUpdates";
            // 
            // k700LabelUpdateMeter
            // 
            resources.ApplyResources(this.k700LabelUpdateMeter, "k700LabelUpdateMeter");
            this.k700LabelUpdateMeter.ForeColor = System.Drawing.Color.Navy;
            this.k700LabelUpdateMeter.Name = "k700LabelUpdateMeter";
            this.k700LabelUpdateMeter.Visible = false;
            this.k700LabelUpdateMeter.LabelClick += new System.EventHandler(this.k700LabelUpdateMeter_Click);
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.ForeColor = System.Drawing.Color.RoyalBlue;
            this.labelStatus.Name = "labelStatus";
            // 
            // k700LabelPerformMeterInspection
            // 
            resources.ApplyResources(this.k700LabelPerformMeterInspection, "k700LabelPerformMeterInspection");
            this.k700LabelPerformMeterInspection.ForeColor = System.Drawing.Color.Navy;
            this.k700LabelPerformMeterInspection.Name = "k700LabelPerformMeterInspection";
            this.k700LabelPerformMeterInspection.LabelClick += new System.EventHandler(this.k700LabelPerformMeterInspection_Click);
            // 
            // UpdatesPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelUpdates);
            this.Controls.Add(this.k700LabelCheckForUpdates);
            this.Controls.Add(this.listBoxUpdates);
            this.Controls.Add(this.k700LabelUpdateMeter);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.k700LabelPerformMeterInspection);
            this.Name = "UpdatesPanel";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);

        }
    }
}
