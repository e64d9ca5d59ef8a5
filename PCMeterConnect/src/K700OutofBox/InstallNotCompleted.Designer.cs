using System.Windows.Forms;
using K700Button;

namespace K700OutofBox
{
    partial class InstallNotComplete
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private K700Button.k700Button k700ButtonYes;
        private K700Button.k700Button k700ButtonNo;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( InstallNotComplete ) );
            this.label1 = new System.Windows.Forms.Label();
            this.k700ButtonNo = new K700Button.k700Button();
            this.k700ButtonYes = new K700Button.k700Button();
            this.label5 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // k700ButtonNo
            // 
            this.k700ButtonNo.AccessibleDescription = null;
            this.k700ButtonNo.AccessibleName = null;
            resources.ApplyResources( this.k700ButtonNo, "k700ButtonNo" );
            this.k700ButtonNo.BackgroundImage = null;
            this.k700ButtonNo.BorderColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 14 ) ) ) ), ( ( int )( ( ( byte )( 57 ) ) ) ), ( ( int )( ( ( byte )( 149 ) ) ) ) );
            this.k700ButtonNo.DashColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 153 ) ) ) ), ( ( int )( ( ( byte )( 204 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ) );
            this.k700ButtonNo.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonNo.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonNo.ForeColor = System.Drawing.Color.White;
            this.k700ButtonNo.GhostColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 204 ) ) ) ), ( ( int )( ( ( byte )( 227 ) ) ) ), ( ( int )( ( ( byte )( 245 ) ) ) ) );
            this.k700ButtonNo.Name = "k700ButtonNo";
            this.k700ButtonNo.NormalColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 115 ) ) ) ), ( ( int )( ( ( byte )( 203 ) ) ) ) );
            this.k700ButtonNo.ButtonClick += new System.EventHandler( this.k700ButtonNo_ButtonClick );
            // 
            // k700ButtonYes
            // 
            this.k700ButtonYes.AccessibleDescription = null;
            this.k700ButtonYes.AccessibleName = null;
            resources.ApplyResources( this.k700ButtonYes, "k700ButtonYes" );
            this.k700ButtonYes.BackgroundImage = null;
            this.k700ButtonYes.BorderColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 14 ) ) ) ), ( ( int )( ( ( byte )( 57 ) ) ) ), ( ( int )( ( ( byte )( 149 ) ) ) ) );
            this.k700ButtonYes.DashColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 153 ) ) ) ), ( ( int )( ( ( byte )( 204 ) ) ) ), ( ( int )( ( ( byte )( 255 ) ) ) ) );
            this.k700ButtonYes.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonYes.FocusColor = System.Drawing.Color.RoyalBlue;
            this.k700ButtonYes.ForeColor = System.Drawing.Color.White;
            this.k700ButtonYes.GhostColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 204 ) ) ) ), ( ( int )( ( ( byte )( 227 ) ) ) ), ( ( int )( ( ( byte )( 245 ) ) ) ) );
            this.k700ButtonYes.Name = "k700ButtonYes";
            this.k700ButtonYes.NormalColor = System.Drawing.Color.FromArgb( ( ( int )( ( ( byte )( 0 ) ) ) ), ( ( int )( ( ( byte )( 115 ) ) ) ), ( ( int )( ( ( byte )( 203 ) ) ) ) );
            this.k700ButtonYes.ButtonClick += new System.EventHandler( this.k700ButtonYes_ButtonClick );
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources( this.label5, "label5" );
            this.label5.Name = "label5";
            // 
            // InstallNotComplete
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = null;
            this.ControlBox = false;
            this.Controls.Add( this.label5 );
            this.Controls.Add( this.k700ButtonNo );
            this.Controls.Add( this.k700ButtonYes );
            this.Controls.Add( this.label1 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InstallNotComplete";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.InstallNotComplete_FormClosing );
            this.ResumeLayout( false );

        }
        #endregion
    }
}
