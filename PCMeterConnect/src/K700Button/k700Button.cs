/*
 * Draws a flat rounded button as a custom WinForms control and raises ButtonClick on a left mouse
 * release, or when Enter or Space is pressed and then released. Mouse, focus, key and enabled
 * events assign the State property, which picks currentColor from the per-state colors and
 * invalidates the control. OnPaint then fills and outlines a rounded rectangle in that color,
 * centers the text and adds a dashed rectangle while the focus color is showing. Text, font and
 * size changes run CaculateControlSize, which can only grow the control to fit its text. Drawing
 * of rounded shapes goes through ExtendedGraphics from K700PCGateway.
 */
namespace K700Button
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using K700PCGateway;

    #region K700PC ButtonState
    /// <summary>
    /// Visual states of the button; the State setter maps each one to the color currentColor takes.
    /// </summary>
    public enum K700ButtonState
    {
        normal,
        focus,
        down,
        disabled
    }
    #endregion

    #region K700Button 

    [DefaultEvent("ButtonClick")]
    public class k700Button : System.Windows.Forms.Control
    {
        #region Fields
        private K700ButtonState buttonState;
        /// <summary>
        /// Last key pressed while the button was visible and focused; Keys.Back serves as the "no
        /// key pending" value, so a key-up fires a click only when it matches this.
        /// </summary>
        private Keys downKey;
        private Color normalColor;
        private Color downColor;
        private Color focusColor;
        private Color ghostColor;
        private Color ghostBorderColor;
        /// <summary>
        /// Color actually used to fill the face in OnPaint; it is also compared with focusColor
        /// there to decide on the dashed rectangle.
        /// </summary>
        private Color currentColor;
        /// <summary>
        /// Guards Dispose so base.Dispose runs at most once even if Dispose is called again.
        /// </summary>
        private bool disposed;
        private int borderSize = 1;
        private Color borderColor = Color.Black;
        private Color dashColor = Color.FromArgb(153, 204, 255);
        #endregion

        #region Events
        [Category("Action"), Description("Button mouse click,enter key or space bar")]
        public event EventHandler ButtonClick;
        #endregion

        #region Class Constructors
        public k700Button()
        {
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Fully transparent until State is first assigned, so the face is not visibly filled
            // before a focus, mouse or enabled change.
            currentColor = Color.FromArgb(0, 0, 0, 0);
            borderColor = Color.FromArgb(14, 57, 149);
            dashColor = Color.FromArgb(153,204,255);
            normalColor = Color.FromArgb(0, 115, 203);
            downColor = Color.Blue;
            focusColor = Color.RoyalBlue;
            ghostColor = Color.FromArgb(204, 227, 245);
            ghostBorderColor = Color.FromArgb(207, 215, 234);

            // Margin serves as inner padding here: CaculateControlSize adds it around the text and
            // OnPaint insets the dashed focus rectangle by it.
            this.Margin = new Padding(5, 5, 5, 5);
            Font font = new Font("Arial", 10F, FontStyle.Bold);
            // Assigning Font raises OnFontChanged, so the control is already sized to its text
            // when the constructor finishes.
            this.Font = font;
            this.ForeColor = Color.White;
            this.TabStop = true;
            borderSize = 1;
            downKey = Keys.Back;
        }
        #endregion

        #region Class Overrides
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
                base.Dispose(disposing);
            disposed = true;
        }
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.CaculateControlSize();
        }
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.CaculateControlSize();
            this.Invalidate();
        }
        #endregion

        #region ButtonState
        [Browsable(false), DefaultValue(K700ButtonState.normal)]
        public K700ButtonState State
        {
            get
            {
                return buttonState;
            }
            set
            {
                // Besides storing the state, this also swaps currentColor and requests a repaint.
                // The disabled case also replaces borderColor with ghostBorderColor.
                buttonState = value;

                switch (buttonState)
                {
                    case K700ButtonState.normal:
                        currentColor = normalColor;
                        this.Invalidate();
                        break;
                    case K700ButtonState.focus:
                        currentColor = focusColor;
                        this.Invalidate();
                        break;
                    case K700ButtonState.down:
                        currentColor = downColor;
                        this.Invalidate();
                        break;

                    case K700ButtonState.disabled:
                        currentColor = ghostColor;
                        borderColor = ghostBorderColor;
                        this.Invalidate();
                        break;
                }
            }
        }
        [Description("Normal Color for button"), Category("Button face"), DefaultValue(null)]
        public Color NormalColor
        {
            get
            {
                return normalColor;
            }
            set
            {
                normalColor = value;
                // Setting any face color also makes it the current color, whatever State is, and
                // does not invalidate. After designer code sets several colors, the last one set
                // shows until State changes or the control repaints.
                currentColor = normalColor;
            }
        }
        [Description("Button Colors in down position"), Category("Button face"), DefaultValue(null)]
        public Color DownColor
        {
            get
            {
                return downColor;
            }
            set
            {
                downColor = value;
                currentColor = downColor;
            }
        }
        [Description("Button Colors when button has focus"), Category("Button face"), DefaultValue(null)]
        public Color FocusColor
        {
            get
            {
                return focusColor;
            }
            set
            {
                focusColor = value;
                currentColor = focusColor;
            }
        }
        [Description("Button Color when disabled"), Category("Button face"), DefaultValue(null)]
        public Color GhostColor
        {
            get
            {
                return ghostColor;
            }
            set
            {
                ghostColor = value;
                currentColor = ghostColor;
            }
        }
        /// <summary>
        /// ReadOnly keeps it uneditable in the property grid, though code can still set it; the
        /// value is both the pen width and the inset of the rounded rectangle in OnPaint.
        /// </summary>
        [Description("size of button border"), Category("Button face"),ReadOnly(true), Browsable(true),DefaultValue(1)]
        public int BorderSize
        {
            get
            {
                return borderSize;

            }
            set
            {
                borderSize = value;
                this.Invalidate();
            }
        }
        [Description("Color of button border"), Category("Button face"), Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set
            {
                borderColor = value;
            }
        }
        [Description("Dash rectangle color"), Category("Button face"), Browsable(true)]
        public Color DashColor
        {
            get
            {
                return dashColor;
            }
            set
            {
                dashColor = value;
            }
        }
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            State = K700ButtonState.focus;
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            State = K700ButtonState.focus;
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (Enabled == true)
                State = K700ButtonState.normal;
            else
                State = K700ButtonState.disabled;

        }
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (Enabled == true)
                State = K700ButtonState.normal;
            else
                State = K700ButtonState.disabled;
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Swallows character input so typed keys produce no further key-press handling.
            e.Handled = true;
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Base OnKeyDown is not called, so KeyDown subscribers are not raised. Only Space
            // shows the pressed look; Enter is recorded but the face stays as it is.
            if ((Visible == true) && (Focused == true))
            {
                downKey = e.KeyCode;
                if (e.KeyCode == Keys.Space)
                    State = K700ButtonState.down;
            }
            e.Handled = true;
        }
        protected override void OnKeyUp(KeyEventArgs e)
        {
            if (Visible == true)
            {
                Keys lastDownKey = downKey;
                // Reset before the check so one press yields at most one click; a second key-up
                // without a new key-down finds Keys.Back.
                downKey = Keys.Back;
                if ((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Space))
                {
                    // Pressing A and then releasing Space does not click, because downKey holds A;
                    // pressing and releasing Space (or Enter) does. The event receives the
                    // KeyEventArgs as its EventArgs.
                    if (lastDownKey == e.KeyCode)
                    {
                        State = K700ButtonState.focus;
                        if (ButtonClick != null)
                            ButtonClick(this, e);
                    }
                }
            }
            e.Handled = true;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
                State = K700ButtonState.down;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            State = K700ButtonState.focus;
            // Gives the button keyboard focus after a click so Enter or Space can repeat it.
            Select();
            // The event fires on any left release reaching this control, with the MouseEventArgs
            // passed as EventArgs.
            if ((e.Button == MouseButtons.Left) && (ButtonClick != null))
                ButtonClick(this, e);
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            CaculateControlSize();
            this.Invalidate();
        }
        private void CaculateControlSize()
        {

            // Measured on a bitmap: CreateGraphics would make the window before the button has a
            // parent, and under Mono a button made so while hidden is never drawn once shown.
            SizeF sizef;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics gr = Graphics.FromImage(bmp))
                sizef = gr.MeasureString(Text, Font);
            // The size only grows, never shrinks. With Margin 5 on every side, text measured at
            // 60.3 wide and Width 50, Width becomes 60 + 2*(5+5) = 80. Setting Width raises
            // OnSizeChanged, which calls this again, but by then the size already fits and nothing
            // changes.
            if (this.Width < sizef.Width)
                this.Width = (int)sizef.Width + 2 * (Margin.Left + Margin.Right);
            if (this.Height < sizef.Height)
                this.Height = (int)sizef.Height + 2 * (Margin.Top + Margin.Bottom);

        }
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Keeps the look in step with Enabled; re-enabling always goes to normal, even if the
            // pointer is over the button.
            if (Enabled == false)
                State = K700ButtonState.disabled;
            else
                State = K700ButtonState.normal;
         }
        #endregion

        #region Painting the button
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ExtendedGraphics gr = new ExtendedGraphics(e.Graphics);

            Pen p = new Pen(borderColor, (float)borderSize);
            Brush currentBrush = new SolidBrush(currentColor);
            
            // Inset by borderSize on each side so the pen stays inside the client area: with Width
            // 80 and borderSize 1, the shape starts at x 1 and is 78 wide.
            gr.FillRoundRectangle(currentBrush, borderSize, borderSize, Width - borderSize * 2, Height - borderSize * 2, 4, GraphicsRounds.fourRound);
            gr.DrawRoundRectangle(p, borderSize, borderSize, Width - borderSize * 2, Height - borderSize * 2, 4, GraphicsRounds.fourRound);
            Brush currentForeBrush = new SolidBrush(ForeColor);

            float fontsize = this.Font.Size;
            if (this.Font.Unit == GraphicsUnit.Point)
                fontsize = fontsize * 4 / 3;

            SizeF sizef = e.Graphics.MeasureString(Text, Font);
            // Integer division, so Height 30 and Font.Height 16 put the text top at 7. The
            // horizontal offset instead uses the measured string width as a float.
            float textheight = (Height - this.Font.Height) / 2;
            float textwidth = (Width - sizef.Width) / 2;
            gr.Graphics.DrawString(Text, Font, currentForeBrush, textwidth, textheight);
            
            //Focus effect.
            if (currentColor == focusColor)
            {
                // The dashed rectangle is inset by Margin: with Width 80 and Margin 5 on each side
                // it starts at x 5 and is 70 wide. It is drawn whenever currentColor equals
                // focusColor, so it follows the color, not the State value itself.
                RectangleF rectangleF = new RectangleF();
                rectangleF.X = Margin.Left;
                rectangleF.Y = Margin.Top;
                rectangleF.Width = Width - Margin.Left - Margin.Right;
                rectangleF.Height = Height - Margin.Top - Margin.Bottom;
                Pen dashpen = new Pen(dashColor,1);
                dashpen.DashStyle = DashStyle.Dash;
                e.Graphics.DrawRectangle(dashpen,rectangleF.X,rectangleF.Y, rectangleF.Width,rectangleF.Height);
                dashpen.Dispose();
            }
            
            // Pens and brushes are made on every paint and released here, apart from the dash pen,
            // which is released inside its branch.
            currentForeBrush.Dispose();
            p.Dispose();
            currentBrush.Dispose();
        }
        #endregion

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
    }
    #endregion
}
