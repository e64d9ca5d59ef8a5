namespace DM100OutOfBox
{
    partial class DMOOBInstallNotComplete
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DMOOBInstallNotComplete));
            this.label1 = new System.Windows.Forms.Label();
            this.radioButtonGotoPrevStep = new System.Windows.Forms.RadioButton();
            this.radioButtonReturnStart = new System.Windows.Forms.RadioButton();
            this.radioButtonQuiteInstall = new System.Windows.Forms.RadioButton();
            this.k700ButtonOK = new K700Button.k700Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // radioButtonGotoPrevStep
            // 
            this.radioButtonGotoPrevStep.AccessibleDescription = null;
            this.radioButtonGotoPrevStep.AccessibleName = null;
            resources.ApplyResources(this.radioButtonGotoPrevStep, "radioButtonGotoPrevStep");
            this.radioButtonGotoPrevStep.BackgroundImage = null;
            this.radioButtonGotoPrevStep.Name = "radioButtonGotoPrevStep";
            this.radioButtonGotoPrevStep.TabStop = true;
            this.radioButtonGotoPrevStep.UseVisualStyleBackColor = true;
            this.radioButtonGotoPrevStep.CheckedChanged += new System.EventHandler(this.onRadioButtonClick);
            // 
            // radioButtonReturnStart
            // 
            this.radioButtonReturnStart.AccessibleDescription = null;
            this.radioButtonReturnStart.AccessibleName = null;
            resources.ApplyResources(this.radioButtonReturnStart, "radioButtonReturnStart");
            this.radioButtonReturnStart.BackgroundImage = null;
            this.radioButtonReturnStart.Name = "radioButtonReturnStart";
            this.radioButtonReturnStart.TabStop = true;
            this.radioButtonReturnStart.UseVisualStyleBackColor = true;
            this.radioButtonReturnStart.CheckedChanged += new System.EventHandler(this.onRadioButtonClick);
            // 
            // radioButtonQuiteInstall
            // 
            this.radioButtonQuiteInstall.AccessibleDescription = null;
            this.radioButtonQuiteInstall.AccessibleName = null;
            resources.ApplyResources(this.radioButtonQuiteInstall, "radioButtonQuiteInstall");
            this.radioButtonQuiteInstall.BackgroundImage = null;
            this.radioButtonQuiteInstall.Name = "radioButtonQuiteInstall";
            this.radioButtonQuiteInstall.TabStop = true;
            this.radioButtonQuiteInstall.UseVisualStyleBackColor = true;
            this.radioButtonQuiteInstall.CheckedChanged += new System.EventHandler(this.onRadioButtonClick);
            // 
            // k700ButtonOK
            // 
            this.k700ButtonOK.AccessibleDescription = null;
            this.k700ButtonOK.AccessibleName = null;
            resources.ApplyResources(this.k700ButtonOK, "k700ButtonOK");
            this.k700ButtonOK.BackgroundImage = null;
            this.k700ButtonOK.BorderColor = System.Drawing.Color.FromArgb(14, 57, 149);
            this.k700ButtonOK.DashColor = System.Drawing.Color.FromArgb(153, 204, 255);
            this.k700ButtonOK.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonOK.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonOK.ForeColor = System.Drawing.Color.White;
            this.k700ButtonOK.GhostColor = System.Drawing.Color.FromArgb(204, 227, 245);
            this.k700ButtonOK.Name = "k700ButtonOK";
            this.k700ButtonOK.NormalColor = System.Drawing.Color.FromArgb(0, 115, 203);
            this.k700ButtonOK.ButtonClick += new System.EventHandler(this.k700ButtonOK_ButtonClick);
            // 
            // DMOOBInstallNotComplete
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add(this.k700ButtonOK);
            this.Controls.Add(this.radioButtonQuiteInstall);
            this.Controls.Add(this.radioButtonReturnStart);
            this.Controls.Add(this.radioButtonGotoPrevStep);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = null;
            this.Name = "DMOOBInstallNotComplete";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioButtonGotoPrevStep;
        private System.Windows.Forms.RadioButton radioButtonReturnStart;
        private System.Windows.Forms.RadioButton radioButtonQuiteInstall;
        private K700Button.k700Button k700ButtonOK;
    }
}
