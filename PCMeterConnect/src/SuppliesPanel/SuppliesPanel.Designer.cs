using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace SuppliesPanel
{
    partial class SuppliesPanel
    {
        System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelSupplies;
        private K700Label.k700Label k700LabelMeterSupplies;
        private K700Label.k700Label k700LabelLaserSupplies;
        private K700Label.k700Label k700LabelEnvelopes;
        private K700Label.k700Label k700LabelEnvelopeAds;
        private K700Label.k700Label k700LabelCleaningKit;
        private System.Windows.Forms.PictureBox picCleaningKit;
        private System.Windows.Forms.PictureBox picEnvelopeAds;
        private System.Windows.Forms.PictureBox picEnvelopes;
        private System.Windows.Forms.PictureBox picLaserSupplies;
        private System.Windows.Forms.PictureBox picMeterSupplies;
        private K700Label.k700Label selectedChoice;

        private bool disposed = false;
        private K700PCGateway.k700Form mainForm;
        private Point[,] pointPicCtrl = new Point[6, 1] { 
            { new Point(43, 16) }, 
            { new Point(43, 51) }, 
            { new Point(43, 86) },
            { new Point(43, 120) }, 
            { new Point(43, 159) }, 
            { new Point(43, 195) } };
        private Point[,] pointLabelCtrl = new Point[6, 1] { 
            { new Point(89, 25) }, 
            { new Point(89, 59) }, 
            { new Point(89, 93) },
            { new Point(89, 127) }, 
            { new Point(89, 163) }, 
            { new Point(89, 199) } };
        private Label label1;
        
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SuppliesPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.picCleaningKit = new System.Windows.Forms.PictureBox();
            this.picEnvelopeAds = new System.Windows.Forms.PictureBox();
            this.picEnvelopes = new System.Windows.Forms.PictureBox();
            this.picLaserSupplies = new System.Windows.Forms.PictureBox();
            this.picMeterSupplies = new System.Windows.Forms.PictureBox();
            this.k700LabelCleaningKit = new K700Label.k700Label();
            this.k700LabelEnvelopeAds = new K700Label.k700Label();
            this.k700LabelEnvelopes = new K700Label.k700Label();
            this.k700LabelLaserSupplies = new K700Label.k700Label();
            this.k700LabelMeterSupplies = new K700Label.k700Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelSupplies = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCleaningKit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEnvelopeAds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEnvelopes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLaserSupplies)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMeterSupplies)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picCleaningKit);
            this.panel1.Controls.Add(this.picEnvelopeAds);
            this.panel1.Controls.Add(this.picEnvelopes);
            this.panel1.Controls.Add(this.picLaserSupplies);
            this.panel1.Controls.Add(this.picMeterSupplies);
            this.panel1.Controls.Add(this.k700LabelCleaningKit);
            this.panel1.Controls.Add(this.k700LabelEnvelopeAds);
            this.panel1.Controls.Add(this.k700LabelEnvelopes);
            this.panel1.Controls.Add(this.k700LabelLaserSupplies);
            this.panel1.Controls.Add(this.k700LabelMeterSupplies);
            this.panel1.Controls.Add(this.label2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new PaintEventHandler(panel1_Paint);
            // 
            // picCleaningKit
            // 
            this.picCleaningKit.Image = ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picCleaningKit, "picCleaningKit");
            this.picCleaningKit.Name = "picCleaningKit";
            this.picCleaningKit.TabStop = false;
            this.picCleaningKit.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.picCleaningKit.Click += new EventHandler(OnLabelClick);
            this.picCleaningKit.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // picEnvelopeAds
            // 
            this.picEnvelopeAds.Image = ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picEnvelopeAds, "picEnvelopeAds");
            this.picEnvelopeAds.Name = "picEnvelopeAds";
            this.picEnvelopeAds.TabStop = false;
            this.picEnvelopeAds.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.picEnvelopeAds.Click += new EventHandler(OnLabelClick);
            this.picEnvelopeAds.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // picEnvelopes
            // 
            this.picEnvelopes.Image = ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picEnvelopes, "picEnvelopes");
            this.picEnvelopes.Name = "picEnvelopes";
            this.picEnvelopes.TabStop = false;
            this.picEnvelopes.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.picEnvelopes.Click += new EventHandler(OnLabelClick);
            this.picEnvelopes.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // picLaserSupplies
            // 
            this.picLaserSupplies.Image = ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picLaserSupplies, "picLaserSupplies");
            this.picLaserSupplies.Name = "picLaserSupplies";
            this.picLaserSupplies.TabStop = false;
            this.picLaserSupplies.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.picLaserSupplies.Click += new EventHandler(OnLabelClick);
            this.picLaserSupplies.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // picMeterSupplies
            // 
            this.picMeterSupplies.Image = ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picMeterSupplies, "picMeterSupplies");
            this.picMeterSupplies.Name = "picMeterSupplies";
            this.picMeterSupplies.TabStop = false;
            this.picMeterSupplies.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.picMeterSupplies.Click += new EventHandler(OnLabelClick);
            this.picMeterSupplies.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // k700LabelCleaningKit
            // 
            resources.ApplyResources(this.k700LabelCleaningKit, "k700LabelCleaningKit");
            this.k700LabelCleaningKit.Name = "k700LabelCleaningKit";
            this.k700LabelCleaningKit.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelCleaningKit.Leave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelCleaningKit.LabelClick += new EventHandler(OnLabelClick);
            this.k700LabelCleaningKit.Enter += new System.EventHandler(OnEnterChoice);
            this.k700LabelCleaningKit.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // k700LabelEnvelopeAds
            // 
            resources.ApplyResources(this.k700LabelEnvelopeAds, "k700LabelEnvelopeAds");
            this.k700LabelEnvelopeAds.Name = "k700LabelEnvelopeAds";
            this.k700LabelEnvelopeAds.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelEnvelopeAds.Leave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelEnvelopeAds.LabelClick += new EventHandler(OnLabelClick);
            this.k700LabelEnvelopeAds.Enter += new System.EventHandler(OnEnterChoice);
            this.k700LabelEnvelopeAds.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // k700LabelEnvelopes
            // 
            resources.ApplyResources(this.k700LabelEnvelopes, "k700LabelEnvelopes");
            this.k700LabelEnvelopes.Name = "k700LabelEnvelopes";
            this.k700LabelEnvelopes.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelEnvelopes.Leave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelEnvelopes.LabelClick += new EventHandler(OnLabelClick);
            this.k700LabelEnvelopes.Enter += new System.EventHandler(OnEnterChoice);
            this.k700LabelEnvelopes.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // k700LabelLaserSupplies
            // 
            resources.ApplyResources(this.k700LabelLaserSupplies, "k700LabelLaserSupplies");
            this.k700LabelLaserSupplies.Name = "k700LabelLaserSupplies";
            this.k700LabelLaserSupplies.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelLaserSupplies.Leave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelLaserSupplies.LabelClick += new EventHandler(OnLabelClick);
            this.k700LabelLaserSupplies.Enter += new System.EventHandler(OnEnterChoice);
            this.k700LabelLaserSupplies.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // k700LabelMeterSupplies
            // 
            resources.ApplyResources(this.k700LabelMeterSupplies, "k700LabelMeterSupplies");
            this.k700LabelMeterSupplies.Name = "k700LabelMeterSupplies";
            this.k700LabelMeterSupplies.MouseLeave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelMeterSupplies.Leave += new System.EventHandler(OnLeaveChoice);
            this.k700LabelMeterSupplies.LabelClick += new EventHandler(OnLabelClick);
            this.k700LabelMeterSupplies.Enter += new System.EventHandler(OnEnterChoice);
            this.k700LabelMeterSupplies.MouseEnter += new System.EventHandler(OnEnterChoice);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panelSupplies
            // 
            resources.ApplyResources(this.panelSupplies, "panelSupplies");
            this.panelSupplies.Name = "panelSupplies";
            // 
            // SuppliesPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelSupplies);
            this.Controls.Add(this.panel1);
            this.Name = "SuppliesPanel";
            resources.ApplyResources(this, "$this");
            this.Load += new EventHandler(SuppliesPanel_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picCleaningKit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEnvelopeAds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picEnvelopes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLaserSupplies)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMeterSupplies)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
