namespace DM100OutOfBox
{
    partial class DM100UpdateAvailable
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DM100UpdateAvailable));
            this.rbGetNow = new System.Windows.Forms.RadioButton();
            this.rbSkip = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.k700Button1 = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // rbGetNow
            // 
            this.rbGetNow.AccessibleDescription = null;
            this.rbGetNow.AccessibleName = null;
            resources.ApplyResources(this.rbGetNow, "rbGetNow");
            this.rbGetNow.BackgroundImage = null;
            this.rbGetNow.Checked = true;
            this.rbGetNow.Name = "rbGetNow";
            this.rbGetNow.TabStop = true;
            this.rbGetNow.UseVisualStyleBackColor = true;
            // 
            // rbSkip
            // 
            this.rbSkip.AccessibleDescription = null;
            this.rbSkip.AccessibleName = null;
            resources.ApplyResources(this.rbSkip, "rbSkip");
            this.rbSkip.BackgroundImage = null;
            this.rbSkip.Name = "rbSkip";
            this.rbSkip.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label1.Name = "label1";
            // 
            // k700Button1
            // 
            this.k700Button1.AccessibleDescription = null;
            this.k700Button1.AccessibleName = null;
            resources.ApplyResources(this.k700Button1, "k700Button1");
            this.k700Button1.BackgroundImage = null;
            this.k700Button1.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700Button1.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700Button1.DownColor = System.Drawing.Color.Blue;
            this.k700Button1.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700Button1.ForeColor = System.Drawing.Color.White;
            this.k700Button1.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700Button1.Name = "k700Button1";
            this.k700Button1.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700Button1.ButtonClick += new System.EventHandler(this.k700Button1_ButtonClick);
            // 
            // DM100UpdateAvailable
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.k700Button1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbSkip);
            this.Controls.Add(this.rbGetNow);
            this.Font = null;
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.Name = "DM100UpdateAvailable";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RadioButton rbGetNow;
        private System.Windows.Forms.RadioButton rbSkip;
        private System.Windows.Forms.Label label1;
        private K700Button.k700Button k700Button1;
    }
}
