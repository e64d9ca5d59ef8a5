using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace K700PCGateway
{
    partial class MessageForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelWarningLine2;

        /// <summary>
        /// Clean up the used resource
        /// </summary>
        /// <param name="disposing">true: clean up the managed resource; false: only clean up the unmanaged resource</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Method that is required by the design component for supporting -- Do not use the code editor to modify
        /// this method
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
            this.labelWarningLine2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelWarningLine2
            // 
            this.labelWarningLine2.AccessibleDescription = null;
            this.labelWarningLine2.AccessibleName = null;
            resources.ApplyResources(this.labelWarningLine2, "labelWarningLine2");
            this.labelWarningLine2.Name = "labelWarningLine2";
            // 
            // MessageForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.Controls.Add(this.labelWarningLine2);
            this.Font = null;
            this.Icon = null;
            this.Name = "MessageForm";
            this.Load += new System.EventHandler(this.MessageForm_Load);
            this.ResumeLayout(false);
        }

        #endregion        
    }
     
}
