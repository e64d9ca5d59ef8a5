/*
 * Shows a support menu as a user control and turns each choice into an action: opening a
 * per-locale help, FAQ, account or shipping tool URL, or switching to a page of demos that start a
 * local file or fall back to a URL. Every choice is a picture and label pair that point at each
 * other through Tag, so the mouse and focus handlers can resolve either control to the label kept
 * in selectedChoice. The two panel Paint handlers read selectedChoice to highlight that label.
 * Init is the reset used by the meter status event and the Back button: it applies the My Account
 * setting, lays out the rows through SetLocation and returns to the main page. Click handlers
 * write to mainForm, which is assigned only on Load, so Load must run before any click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.K700PCGateway;
using K700PCGateway;
using K700Button;

namespace SupportPanel
{
	/// <summary>
	/// Support menu with two pages. panel1 is the main list, and panel2 is the demo submenu with a
	/// Back button. Each picture and its label share the same click, hover and highlight handlers.
	/// </summary>
	public class SupportPanel : UserControl
	{
        private Panel panel1;
        private PictureBox picUserGuide;
        private PictureBox picOnlineHelp;
        private PictureBox picDemos;
        private K700Label.k700Label k700LabelUserGuide;
        private K700Label.k700Label k700LabelDemos;
        private K700Label.k700Label k700LabelOnlineHelp;
        private K700Label.k700Label k700LabelFAQ;
        private PictureBox pictureBoxFAQ;
        private Panel panel2;
        private K700Label.k700Label k700LabelTour;
        private PictureBox picTour;
        private K700Label.k700Label k700LabelReplacing;
        private K700Label.k700Label k700LabelActivating;
        private PictureBox picReplacing;
        private PictureBox picActivating;
        private K700Button.k700Button k700ButtonBack;
        private K700Label.k700Label k700LabelWeighing;
        private PictureBox picWeighing;
        /// <summary>
        /// This is the label of the choice under the mouse or focus, or null. OnEnterChoice,
        /// OnLeaveChoice and k700ButtonBack_Enter write it, and both Paint handlers read it to
        /// decide which label is highlighted.
        /// </summary>
        private K700Label.k700Label selectedChoice;
        private K700Label.k700Label k700LabelSA;
        private PictureBox pictureBoxSA;
        /// <summary>
        /// These are six row slots for the main list. Pictures sit at x=43 and labels at x=89, with
        /// each label a few pixels lower than its picture. For example, slot 1 puts the picture at
        /// y=16 and the label at y=25.
        /// </summary>
        private Point pointPic1 = new Point(43,16),
                        pointK700Label1 = new Point(89,25),

                        pointPic2 = new Point(43, 51),
                        pointK700Label2 = new Point(89, 59),

                        pointPic3 = new Point(43, 86),
                        pointK700Label3 = new Point(89, 93),

                        pointPic4 = new Point(43, 120),
                        pointK700Label4 = new Point(89, 127),

                        pointPic5 = new Point(43, 159),
                        pointK700Label5 = new Point(89, 163),

                        pointPic6 = new Point(43, 195),
                        pointK700Label6 = new Point(89, 199);

        /// <summary>
        /// This area is set once in the constructor and passed to panel2.Invalidate by the hover
        /// handlers.
        /// </summary>
        private Rectangle panel2Rectangle;
        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private Label labelSA1;
        private Label labelSA2;
        /// <summary>
        /// Set at the end of Dispose, so a second call skips disposing components and the base
        /// control.
        /// </summary>
        private bool disposed = false;
        private K700Label.k700Label k700LabelMyAccount;
        private PictureBox picMyAccount;
        /// <summary>
        /// This stays null until SupportPanel_Load assigns the parent form.
        /// </summary>
        private k700Form mainForm;
        private Label label1;

		public SupportPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
            //Link Picture Ctrl and Label Control
            picUserGuide.Tag = k700LabelUserGuide;
            // OnEnterChoice casts a PictureBox's Tag to the label type. A picture whose Tag is not
            // set therefore selects nothing, and a new row needs both assignments to highlight
            // from either control.
            k700LabelUserGuide.Tag = picUserGuide;
            picDemos.Tag = k700LabelDemos;
            k700LabelDemos.Tag = picDemos;
            picOnlineHelp.Tag = k700LabelOnlineHelp;
            k700LabelOnlineHelp.Tag = picOnlineHelp;
            pictureBoxFAQ.Tag = k700LabelFAQ;
            k700LabelFAQ.Tag = pictureBoxFAQ;
            pictureBoxSA.Tag = k700LabelSA;
            k700LabelSA.Tag = pictureBoxSA;

            picWeighing.Tag = k700LabelWeighing;
            k700LabelWeighing.Tag = picWeighing;
            picReplacing.Tag = k700LabelReplacing;
            k700LabelReplacing.Tag = picReplacing;
            picActivating.Tag = k700LabelActivating;
            k700LabelActivating.Tag = picActivating;
            picTour.Tag = k700LabelTour;
            k700LabelTour.Tag = picTour;
            picMyAccount.Tag = k700LabelMyAccount;
            k700LabelMyAccount.Tag = picMyAccount;
            // This is the part of panel2 that holds the demo choices. Hover changes repaint only
            // this area, not the Back button.
            panel2Rectangle = new Rectangle(new Point(76, 20), new Size(224, 168));
            // The shipping tool title and intro text come from the meter settings and replace the
            // designer text. They keep the designer text when no settings are loaded.
            if (K700Utilities.objSetting != null)
            {
                // The title and intro go through GetContentPerLocale, like every settings text and
                // URL in this control.
                this.k700LabelSA.Text = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.ShippingToolName);
                this.labelSA2.Text = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.ShippingToolIntro);
            }
            
            // Both events are static, so they keep this control reachable until Dispose removes
            // the handlers.
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent += new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            K700Utilities.MeterStatusEvent += new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
		}

        /// <summary>
        /// Any meter status change resets the screen to the main list and re-applies the My Account
        /// layout.
        /// </summary>
        private void K700Utilities_MeterStatusEvent(ELDALIA.K700.MeterInterface.MeterStatus meterStatus)
        {
            // This runs the full reset, so a status change also leaves the demo page if it is
            // showing.
            Init();
        }

        /// <summary>
        /// The handlers are removed on every call, even a repeated one. Removing a delegate that is
        /// not subscribed has no effect, so this is harmless.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            ELDALIA.K700.UI.K700PCGateway.Program.ChangeLanguageEvent -= new ChangeLanguageDelegate(Program_ChangeLanguageEvent);
            K700Utilities.MeterStatusEvent -= new MeterStatusEventHandler(K700Utilities_MeterStatusEvent);
            // The disposed flag keeps components and the base control from being disposed twice.
            if (!disposed)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                // Base disposal also runs without disposing set, but at most once.
                base.Dispose( disposing );
            }

            disposed = true;
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportPanel));
            this.panel1 = new System.Windows.Forms.Panel();
            this.k700LabelMyAccount = new K700Label.k700Label();
            this.picMyAccount = new System.Windows.Forms.PictureBox();
            this.k700LabelSA = new K700Label.k700Label();
            this.pictureBoxSA = new System.Windows.Forms.PictureBox();
            this.k700LabelFAQ = new K700Label.k700Label();
            this.pictureBoxFAQ = new System.Windows.Forms.PictureBox();
            this.k700LabelOnlineHelp = new K700Label.k700Label();
            this.k700LabelDemos = new K700Label.k700Label();
            this.k700LabelUserGuide = new K700Label.k700Label();
            this.picOnlineHelp = new System.Windows.Forms.PictureBox();
            this.picDemos = new System.Windows.Forms.PictureBox();
            this.picUserGuide = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.k700LabelWeighing = new K700Label.k700Label();
            this.picWeighing = new System.Windows.Forms.PictureBox();
            this.k700ButtonBack = new K700Button.k700Button();
            this.k700LabelTour = new K700Label.k700Label();
            this.picTour = new System.Windows.Forms.PictureBox();
            this.k700LabelReplacing = new K700Label.k700Label();
            this.k700LabelActivating = new K700Label.k700Label();
            this.picReplacing = new System.Windows.Forms.PictureBox();
            this.picActivating = new System.Windows.Forms.PictureBox();
            this.labelSA1 = new System.Windows.Forms.Label();
            this.labelSA2 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picMyAccount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFAQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOnlineHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDemos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUserGuide)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWeighing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReplacing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picActivating)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.k700LabelMyAccount);
            this.panel1.Controls.Add(this.picMyAccount);
            this.panel1.Controls.Add(this.k700LabelSA);
            this.panel1.Controls.Add(this.pictureBoxSA);
            this.panel1.Controls.Add(this.k700LabelFAQ);
            this.panel1.Controls.Add(this.pictureBoxFAQ);
            this.panel1.Controls.Add(this.k700LabelOnlineHelp);
            this.panel1.Controls.Add(this.k700LabelDemos);
            this.panel1.Controls.Add(this.k700LabelUserGuide);
            this.panel1.Controls.Add(this.picOnlineHelp);
            this.panel1.Controls.Add(this.picDemos);
            this.panel1.Controls.Add(this.picUserGuide);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // k700LabelMyAccount
            // 
            resources.ApplyResources(this.k700LabelMyAccount, "k700LabelMyAccount");
            this.k700LabelMyAccount.Name = "k700LabelMyAccount";
            this.k700LabelMyAccount.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelMyAccount.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelMyAccount.LabelClick += new System.EventHandler(this.k700LabelMyAccount_LabelClick);
            this.k700LabelMyAccount.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelMyAccount.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picMyAccount
            // 
            this.picMyAccount.Image = global::ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picMyAccount, "picMyAccount");
            this.picMyAccount.Name = "picMyAccount";
            this.picMyAccount.TabStop = false;
            this.picMyAccount.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picMyAccount.Click += new System.EventHandler(this.k700LabelMyAccount_LabelClick);
            this.picMyAccount.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelSA
            // 
            resources.ApplyResources(this.k700LabelSA, "k700LabelSA");
            this.k700LabelSA.Name = "k700LabelSA";
            this.k700LabelSA.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelSA.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelSA.LabelClick += new System.EventHandler(this.k700LabelSA_LabelClick);
            this.k700LabelSA.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelSA.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // pictureBoxSA
            // 
            this.pictureBoxSA.Image = global::ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.pictureBoxSA, "pictureBoxSA");
            this.pictureBoxSA.Name = "pictureBoxSA";
            this.pictureBoxSA.TabStop = false;
            this.pictureBoxSA.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.pictureBoxSA.Click += new System.EventHandler(this.k700LabelSA_LabelClick);
            this.pictureBoxSA.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelFAQ
            // 
            resources.ApplyResources(this.k700LabelFAQ, "k700LabelFAQ");
            this.k700LabelFAQ.Name = "k700LabelFAQ";
            this.k700LabelFAQ.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelFAQ.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelFAQ.LabelClick += new System.EventHandler(this.K700LabelFAQ_Click);
            this.k700LabelFAQ.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelFAQ.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // pictureBoxFAQ
            // 
            this.pictureBoxFAQ.Image = global::ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.pictureBoxFAQ, "pictureBoxFAQ");
            this.pictureBoxFAQ.Name = "pictureBoxFAQ";
            this.pictureBoxFAQ.TabStop = false;
            this.pictureBoxFAQ.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.pictureBoxFAQ.Click += new System.EventHandler(this.K700LabelFAQ_Click);
            this.pictureBoxFAQ.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelOnlineHelp
            // 
            resources.ApplyResources(this.k700LabelOnlineHelp, "k700LabelOnlineHelp");
            this.k700LabelOnlineHelp.Name = "k700LabelOnlineHelp";
            this.k700LabelOnlineHelp.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelOnlineHelp.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelOnlineHelp.LabelClick += new System.EventHandler(this.k700LabelOnlineHelp_Click);
            this.k700LabelOnlineHelp.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelOnlineHelp.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelDemos
            // 
            resources.ApplyResources(this.k700LabelDemos, "k700LabelDemos");
            this.k700LabelDemos.Name = "k700LabelDemos";
            this.k700LabelDemos.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelDemos.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelDemos.LabelClick += new System.EventHandler(this.k700LabelDemos_Click);
            this.k700LabelDemos.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelDemos.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelUserGuide
            // 
            resources.ApplyResources(this.k700LabelUserGuide, "k700LabelUserGuide");
            this.k700LabelUserGuide.Name = "k700LabelUserGuide";
            this.k700LabelUserGuide.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelUserGuide.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelUserGuide.LabelClick += new System.EventHandler(this.k700LabelUserGuide_Click);
            this.k700LabelUserGuide.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelUserGuide.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picOnlineHelp
            // 
            this.picOnlineHelp.Image = global::ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picOnlineHelp, "picOnlineHelp");
            this.picOnlineHelp.Name = "picOnlineHelp";
            this.picOnlineHelp.TabStop = false;
            this.picOnlineHelp.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picOnlineHelp.Click += new System.EventHandler(this.k700LabelOnlineHelp_Click);
            this.picOnlineHelp.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picDemos
            // 
            this.picDemos.Image = global::ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picDemos, "picDemos");
            this.picDemos.Name = "picDemos";
            this.picDemos.TabStop = false;
            this.picDemos.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picDemos.Click += new System.EventHandler(this.k700LabelDemos_Click);
            this.picDemos.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picUserGuide
            // 
            this.picUserGuide.Image = global::ELDALIA.K700.UI.Properties.Resources.Arrow;
            resources.ApplyResources(this.picUserGuide, "picUserGuide");
            this.picUserGuide.Name = "picUserGuide";
            this.picUserGuide.TabStop = false;
            this.picUserGuide.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picUserGuide.Click += new System.EventHandler(this.k700LabelUserGuide_Click);
            this.picUserGuide.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.k700LabelWeighing);
            this.panel2.Controls.Add(this.picWeighing);
            this.panel2.Controls.Add(this.k700ButtonBack);
            this.panel2.Controls.Add(this.k700LabelTour);
            this.panel2.Controls.Add(this.picTour);
            this.panel2.Controls.Add(this.k700LabelReplacing);
            this.panel2.Controls.Add(this.k700LabelActivating);
            this.panel2.Controls.Add(this.picReplacing);
            this.panel2.Controls.Add(this.picActivating);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label1.Name = "label1";
            // 
            // k700LabelWeighing
            // 
            resources.ApplyResources(this.k700LabelWeighing, "k700LabelWeighing");
            this.k700LabelWeighing.Name = "k700LabelWeighing";
            this.k700LabelWeighing.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelWeighing.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelWeighing.LabelClick += new System.EventHandler(this.OnDemoLabelClick);
            this.k700LabelWeighing.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelWeighing.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picWeighing
            // 
            resources.ApplyResources(this.picWeighing, "picWeighing");
            this.picWeighing.Name = "picWeighing";
            this.picWeighing.TabStop = false;
            this.picWeighing.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picWeighing.Click += new System.EventHandler(this.OnDemoLabelClick);
            this.picWeighing.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700ButtonBack
            // 
            this.k700ButtonBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(57)))), ((int)(((byte)(149)))));
            this.k700ButtonBack.DashColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.k700ButtonBack.DownColor = System.Drawing.Color.Blue;
            this.k700ButtonBack.FocusColor = System.Drawing.Color.RoyalBlue;
            resources.ApplyResources(this.k700ButtonBack, "k700ButtonBack");
            this.k700ButtonBack.ForeColor = System.Drawing.Color.White;
            this.k700ButtonBack.GhostColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(227)))), ((int)(((byte)(245)))));
            this.k700ButtonBack.Name = "k700ButtonBack";
            this.k700ButtonBack.NormalColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(115)))), ((int)(((byte)(203)))));
            this.k700ButtonBack.ButtonClick += new System.EventHandler(this.k700ButtonBack_ButtonClick);
            this.k700ButtonBack.Enter += new System.EventHandler(this.k700ButtonBack_Enter);
            // 
            // k700LabelTour
            // 
            resources.ApplyResources(this.k700LabelTour, "k700LabelTour");
            this.k700LabelTour.Name = "k700LabelTour";
            this.k700LabelTour.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelTour.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelTour.LabelClick += new System.EventHandler(this.OnDemoLabelClick);
            this.k700LabelTour.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelTour.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picTour
            // 
            resources.ApplyResources(this.picTour, "picTour");
            this.picTour.Name = "picTour";
            this.picTour.TabStop = false;
            this.picTour.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picTour.Click += new System.EventHandler(this.OnDemoLabelClick);
            this.picTour.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelReplacing
            // 
            resources.ApplyResources(this.k700LabelReplacing, "k700LabelReplacing");
            this.k700LabelReplacing.Name = "k700LabelReplacing";
            this.k700LabelReplacing.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelReplacing.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelReplacing.LabelClick += new System.EventHandler(this.OnDemoLabelClick);
            this.k700LabelReplacing.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelReplacing.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // k700LabelActivating
            // 
            resources.ApplyResources(this.k700LabelActivating, "k700LabelActivating");
            this.k700LabelActivating.Name = "k700LabelActivating";
            this.k700LabelActivating.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelActivating.Leave += new System.EventHandler(this.OnLeaveChoice);
            this.k700LabelActivating.LabelClick += new System.EventHandler(this.OnDemoLabelClick);
            this.k700LabelActivating.Enter += new System.EventHandler(this.OnEnterChoice);
            this.k700LabelActivating.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picReplacing
            // 
            resources.ApplyResources(this.picReplacing, "picReplacing");
            this.picReplacing.Name = "picReplacing";
            this.picReplacing.TabStop = false;
            this.picReplacing.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picReplacing.Click += new System.EventHandler(this.OnDemoLabelClick);
            this.picReplacing.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // picActivating
            // 
            resources.ApplyResources(this.picActivating, "picActivating");
            this.picActivating.Name = "picActivating";
            this.picActivating.TabStop = false;
            this.picActivating.MouseLeave += new System.EventHandler(this.OnLeaveChoice);
            this.picActivating.Click += new System.EventHandler(this.OnDemoLabelClick);
            this.picActivating.MouseEnter += new System.EventHandler(this.OnEnterChoice);
            // 
            // labelSA1
            // 
            resources.ApplyResources(this.labelSA1, "labelSA1");
            this.labelSA1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelSA1.Name = "labelSA1";
            // 
            // labelSA2
            // 
            resources.ApplyResources(this.labelSA2, "labelSA2");
            this.labelSA2.Name = "labelSA2";
            // 
            // SupportPanel
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelSA2);
            this.Controls.Add(this.labelSA1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            resources.ApplyResources(this, "$this");
            this.Name = "SupportPanel";
            this.Load += new System.EventHandler(this.SupportPanel_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picMyAccount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFAQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOnlineHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picDemos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picUserGuide)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picWeighing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picReplacing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picActivating)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// Set Visible when current user control is displayed
        /// </summary>
        public void Init()
        {
            // My Account is shown only when settings exist and enable it. Otherwise it is hidden
            // and disabled so it cannot take focus or clicks.
            if (K700Utilities.objSetting != null && K700Utilities.objSetting.MyAccount)
            {
                this.picMyAccount.Enabled = true;
                picMyAccount.Visible = true;
                this.k700LabelMyAccount.Enabled = true;
                this.k700LabelMyAccount.Visible = true;
            }
            else
            {
                this.picMyAccount.Enabled = false;
                picMyAccount.Visible = false;
                this.k700LabelMyAccount.Enabled = false;
                this.k700LabelMyAccount.Visible = false;
            }
            // The layout must be recomputed here because showing or hiding My Account shifts every
            // other row.
            SetLocation();
            // panel2 is hidden before panel1 is shown, so the two pages never appear together.
            this.panel2.Visible = false;
            this.panel1.Visible = true;
            // Pumps messages so the page switch is painted right away.
            Application.DoEvents();
        }

        /// <summary>
        /// Places every main-list row according to the My Account setting, then shows or hides the
        /// shipping tool row. It is called only from Init, right after Init has applied the same My
        /// Account test.
        /// </summary>
        private void SetLocation()
        {
            // There are six fixed row slots, from pointPic1 at y=16 to pointPic6 at y=195. With My
            // Account, it takes slot 1 and the rows are Online Help, Demos, User Guide, FAQ, then
            // shipping tool in slot 6. Without it, the same order starts at slot 1 and the
            // shipping tool ends in slot 5.
            if (K700Utilities.objSetting != null && K700Utilities.objSetting.MyAccount)
            {
                picMyAccount.Location = pointPic1;
                k700LabelMyAccount.Location = pointK700Label1;

                picUserGuide.Location = pointPic4;
                k700LabelUserGuide.Location = pointK700Label4;
                picDemos.Location = pointPic3;
                k700LabelDemos.Location = pointK700Label3;
                picOnlineHelp.Location = pointPic2;
                k700LabelOnlineHelp.Location = pointK700Label2;

                // With My Account enabled, FAQ takes slot 5: the picture goes to (43,159) and the
                // label to (89,163).
                pictureBoxFAQ.Location = pointPic5;
                k700LabelFAQ.Location = pointK700Label5;

                this.pictureBoxSA.Location = pointPic6;
                k700LabelSA.Location = pointK700Label6;
            }
            else
            {
                // My Account is not moved here, because Init has just hidden it. Without it, FAQ
                // moves up to slot 4: the picture goes to (43,120) and the label to (89,127).
                picUserGuide.Location = pointPic3;
                k700LabelUserGuide.Location = pointK700Label3;
                picDemos.Location = pointPic2;
                k700LabelDemos.Location = pointK700Label2;
                picOnlineHelp.Location = pointPic1;
                k700LabelOnlineHelp.Location = pointK700Label1;

                pictureBoxFAQ.Location = pointPic4;
                k700LabelFAQ.Location = pointK700Label4;

                this.pictureBoxSA.Location = pointPic5;
                k700LabelSA.Location = pointK700Label5;
            }
           
            // The shipping tool row appears only when its per-locale URL is non-blank. Without
            // settings, the visibility is left unchanged.
            if (K700Utilities.objSetting != null)
            {
                // This is the same setting that k700LabelSA_LabelClick opens, so the row is hidden
                // exactly when that URL is blank.
                string url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.ShippingAssistantURL);
                if (url == null || url.Trim().Length == 0)
                {
                    pictureBoxSA.Visible = false;
                    k700LabelSA.Visible = false;
                }
                else
                {
                    pictureBoxSA.Visible = true;
                    k700LabelSA.Visible = true;
                }
            }
        }

        /// <summary>
        /// Every handler that uses mainForm depends on SupportPanel_Load having set it from Parent.
        /// </summary>
        private void k700LabelUserGuide_Click(object sender, System.EventArgs e)
        {
            // Each click first clears any error text shown on the main form.
            mainForm.LabelError = "";
            K700Utilities.LaunchUserGuide();
        }

        /// <summary>
        /// If settings say there is no demo submenu, Demos acts as Online Help. Without settings,
        /// the submenu is still shown.
        /// </summary>
        private void k700LabelDemos_Click(object sender, System.EventArgs e)
        {
            // Clearing the error also covers the path that forwards to Online Help, which clears
            // it again.
            mainForm.LabelError = "";
            if (K700Utilities.objSetting != null)
            {
                if (K700Utilities.objSetting.DemoSubMenu)
                {
                    panel1.Visible = false;
                    panel2.Visible = true;
                    Application.DoEvents();
                }
                else
                {
                    // The sender is forwarded unchanged, because the Online Help handler does not
                    // read it.
                    k700LabelOnlineHelp_Click(sender, e);
                }
            }
            else
            {
                panel1.Visible = false;
                panel2.Visible = true;
                Application.DoEvents();
            }
        }

        private void k700LabelOnlineHelp_Click(object sender, System.EventArgs e)
        {
            mainForm.LabelError = "";
            try
            {
                // Without settings the click does nothing and shows no message.
                if (K700Utilities.objSetting != null)
                {
                    // Process.Start opens the URL with the shell's default handler. Any failure,
                    // including a null or empty URL, is shown in a message box rather than thrown.
                    string url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.pbSupportURL);
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "On-line Help");
            }
        }

        /// <summary>
        /// This follows the same pattern as Online Help, with the FAQ URL and its own message box
        /// title.
        /// </summary>
        private void K700LabelFAQ_Click(object sender, System.EventArgs e)
        {
            mainForm.LabelError = "";
            try
            {
                if (K700Utilities.objSetting != null)
                {
                    string url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.pbFaqURL);
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Frequently Asked Questions");
            }
        }

        /// <summary>
        /// This opens the same URL whose blankness SetLocation uses to show or hide this row.
        /// </summary>
        private void k700LabelSA_LabelClick(object sender, System.EventArgs e)
        {
            mainForm.LabelError = "";
            try
            {
                if (K700Utilities.objSetting != null)
                {
                    string url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.ShippingAssistantURL);
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Shipping Tool");
            }
        }

        /// <summary>
        /// This is reachable only while Init has made My Account visible and enabled.
        /// </summary>
        private void k700LabelMyAccount_LabelClick(object sender, System.EventArgs e)
        {
            mainForm.LabelError = "";
            try
            {
                if (K700Utilities.objSetting != null)
                {
                    string url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.MyAccountURL);
                    System.Diagnostics.Process.Start(url);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "My Account");
            }
        }

        /// <summary>
        /// Highlights only the label under hover or focus and clears the rest. selectedChoice is
        /// null when nothing is selected.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            // Every label child is set on each repaint, so a label that lost selection is cleared
            // as well as the new one being highlighted. Non-label children are skipped.
            foreach (Control child in panel1.Controls)
            {
                if (child is K700Label.k700Label)
                {
                    if (child == selectedChoice)
                        K700Utilities.HighlightChoice(((K700Label.k700Label)child), Highlight.highlighted);
                    else
                        K700Utilities.HighlightChoice(((K700Label.k700Label)child), Highlight.notHighlighted);
                }
            }
        }

        /// <summary>
        /// This is the same highlight rule for the demo submenu labels.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // panel2 also holds label1 and the Back button, but only the k700Label children are
            // touched.
            foreach (Control child in panel2.Controls)
            {
                if (child is K700Label.k700Label)
                {
                    if (child == selectedChoice)
                        K700Utilities.HighlightChoice(((K700Label.k700Label)child), Highlight.highlighted);
                    else
                        K700Utilities.HighlightChoice(((K700Label.k700Label)child), Highlight.notHighlighted);
                }
            }
        }

        /// <summary>
        /// Wired to MouseEnter on pictures and labels and to Enter on labels. Pictures have TabStop
        /// off, so they reach this only through the mouse.
        /// </summary>
        private void OnEnterChoice(object sender, EventArgs e)
        {
            if (sender is K700Label.k700Label)
            {
                selectedChoice = (K700Label.k700Label)sender;
            }
            else
            {
                // Any sender that is not a label is treated as a picture. The selected choice is
                // taken from its Tag, which points to the paired label.
                selectedChoice = (K700Label.k700Label)((PictureBox)sender).Tag;
            }

            // The shipping tool intro labels appear only while its row is selected and are hidden
            // again in OnLeaveChoice.
            if (selectedChoice == k700LabelSA)
            {
                labelSA1.Visible = true;
                labelSA2.Visible = true;
            }

            // Only the visible page is repainted. On panel2 that is just the choice area.
            if (panel1.Visible)
                panel1.Invalidate();
            else
                panel2.Invalidate(panel2Rectangle);
        }

        /// <summary>
        /// Wired to MouseLeave on pictures and labels and to Leave on labels.
        /// </summary>
        private void OnLeaveChoice(object sender, EventArgs e)
        {
            // This check must run before selectedChoice is cleared, or the intro labels would stay
            // visible.
            if (selectedChoice == k700LabelSA)
            {
                labelSA1.Visible = false;
                labelSA2.Visible = false;
            }

            // The selection is cleared no matter which control raised the event. Every choice
            // loses its highlight on the repaint.
            selectedChoice = null;
            if (panel1.Visible)
                panel1.Invalidate();
            else
                panel2.Invalidate(panel2Rectangle);
        }

        /// <summary>
        /// The Back button does not share the choice handlers, so its focus clears the selection
        /// here.
        /// </summary>
        private void k700ButtonBack_Enter(object sender, EventArgs e)
        {
            // Focus on Back clears any demo highlight.
            selectedChoice = null;
            // The whole panel is invalidated here, not just panel2Rectangle, so the Back button is
            // repainted too.
            panel2.Invalidate();
        }

        /// <summary>
        /// Besides switching pages, Init reruns the My Account and shipping tool layout.
        /// </summary>
        private void k700ButtonBack_ButtonClick(object sender, EventArgs e)
        {
            // Back returns to the main list through the same reset used when the screen is shown.
            Init();
        }

        /// <summary>
        /// Picks the local demo file and the per-locale URL for the clicked picture or label. Take
        /// Tour with Demos enabled: localFile becomes TourHardwareDemo and url comes from
        /// QuickTourURL. If that file exists it is started. Otherwise QuickTourURL is opened if it
        /// is not blank.
        /// </summary>
        private void OnDemoLabelClick(object sender, EventArgs e)
        {
            // These start empty so the Trim calls below are valid even when the sender matches no
            // demo.
            string localFile = "";
            string url = "";
            if (K700Utilities.objSetting != null)
            {
                try
                {
                    mainForm.LabelError = "";
                    // When demos are enabled, a local demo file is preferred. The per-locale
                    // online URL is used only when that file does not exist.
                    if (K700Utilities.objSetting.Demos)
                    {
                        if (sender == picWeighing || sender == k700LabelWeighing)
                        {
                            localFile = K700Utilities.WeighingAndPrintingPostageDemo;
                            url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.WeighingDemoURL);
                        }
                        else if (sender == picReplacing || sender == k700LabelReplacing)
                        {
                            localFile = K700Utilities.ReplacingInkCartridgeDemo;
                            url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.ReplacingInkURL);
                        }
                        else if (sender == picActivating || sender == k700LabelActivating)
                        {
                            localFile = K700Utilities.ActivatingNewRatesDemo;
                            url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.ActivatingRatesURL);
                        }
                        else if (sender == picTour || sender == k700LabelTour)
                        {
                            localFile = K700Utilities.TourHardwareDemo;
                            url = K700Utilities.GetContentPerLocale(K700Utilities.objSetting.QuickTourURL);
                        }
                        // File.Exists returns false for an empty path, so a sender that matches no
                        // demo falls through to the URL branch with an empty URL.
                        if (System.IO.File.Exists(localFile))
                        {
                            System.Diagnostics.Process.Start(localFile);
                        }
                        else
                        {
                            // A blank URL means no online demo for this locale, so nothing is
                            // opened.
                            if (url.Trim().Length > 0)
                                System.Diagnostics.Process.Start(url);
                        }
                    }
                    else
                    {
                        // When the meter settings turn demos off, an information dialog is shown
                        // instead of any file or URL.
                        BuziMessageBox msg = new BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.Infor_NoDemosForThisMeter);
                        msg.ShowDialog(mainForm);
                        // A form shown with ShowDialog is not disposed when it closes, so it is
                        // released here.
                        msg.Dispose();
                        msg = null;
                    }
                }
                catch
                {
                    // After any failure, including a local file that fails to start, the online
                    // URL is tried once. A second failure is shown in a message box.
                    try
                    {
                        // This retry also runs when the local file existed but could not be
                        // started.
                        if (url.Trim().Length > 0)
                            System.Diagnostics.Process.Start(url);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "PC Meter Connect™");
                    }
                }
            }
            else
            {
                // Without settings there is no demo file or URL to choose, so only an information
                // dialog is shown.
                BuziMessageBox msg = new BuziMessageBox(ELDALIA.K700.UI.Properties.Resources.Infor_CannotFindDemos);
                msg.ShowDialog(mainForm);
                msg.Dispose();
                msg = null;
            }
        }

        private void SupportPanel_Load(object sender, EventArgs e)
        {
            // DesignMode is checked here and not in the constructor, because it is known only once
            // the control is sited.
            if (!this.DesignMode)
            {
                // The parent must be a k700Form, because the cast throws otherwise. The check is
                // skipped in the designer, where the parent is the design surface.
                mainForm = (k700Form)this.Parent;
            }
        }
        /// <summary>
        /// This handler is subscribed in the constructor and removed in Dispose.
        /// </summary>
        private void Program_ChangeLanguageEvent()
        {
            // Reloads localized resources for this control when the language changes.
            K700Utilities.ApplyResource(this);
        }
	}
}
