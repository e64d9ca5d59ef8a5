/*
 * Owner-drawn tab that paints itself in OnPaint with face and text colours chosen from State, and
 * repaints whenever State or Text changes. The face is drawn through ExtendedGraphics with only
 * two corners rounded, and the caption is centred on it. PreferredTabWidth lets the container size
 * each tab to its caption.
 */
namespace K700Tab
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using K700PCGateway;

    /// <summary>
    /// One tab of the main window's tab bar: a caption on a face rounded at its two top corners.
    /// The selected tab is white and joins the panel below it; a disabled tab is greyed.
    /// </summary>
    public class k700Tab : System.Windows.Forms.Control
    {
        private K700TabState tabState;
        private Color normalColor = Color.FromArgb(0, 115, 203);
        private Color selectedColor = Color.White;
        private Color disabledColor = Color.FromArgb(204, 227, 245);
        private Color borderColor = Color.FromArgb(132, 169, 196);

        public k700Tab()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint do all
            // drawing off-screen without flicker; SupportsTransparentBackColor must be set before
            // BackColor can be Transparent, which otherwise throws.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.BackColor = Color.Transparent;
            this.Font = new Font("Arial", 10F, FontStyle.Bold);
            this.Cursor = Cursors.Hand;
        }

        [Browsable(false), DefaultValue(K700TabState.normal)]
        public K700TabState State
        {
            get { return tabState; }
            set
            {
                // No check for an unchanged value, so every assignment repaints.
                tabState = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Width that fits the caption.
        /// </summary>
        public int PreferredTabWidth
        {
            get
            {
                using (Graphics gr = this.CreateGraphics())
                {
                    // Caption width plus 24 pixels, 12 on each side once centred; a caption
                    // measuring 60.5 gives 84. A Graphics is created and disposed on each read.
                    return (int)gr.MeasureString(Text, Font).Width + 24;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ExtendedGraphics gr = new ExtendedGraphics(e.Graphics);
            // Normal is the default: white text on the blue face; only selected and disabled
            // override it.
            Color face = normalColor;
            Color fore = Color.White;
            if (tabState == K700TabState.selected)
            {
                face = selectedColor;
                fore = Color.FromArgb(54, 65, 98);
            }
            else if (tabState == K700TabState.disabled)
            {
                face = disabledColor;
                fore = Color.Gray;
            }

            using (Brush faceBrush = new SolidBrush(face))
            using (Pen borderPen = new Pen(borderColor, 1))
            using (Brush foreBrush = new SolidBrush(fore))
            {
                // Width - 1 keeps the right border line inside the control, since a line at x =
                // Width would be clipped.
                gr.FillRoundRectangle(faceBrush, 0, 0, Width - 1, Height, 6, GraphicsRounds.twoRound);
                gr.DrawRoundRectangle(borderPen, 0, 0, Width - 1, Height, 6, GraphicsRounds.twoRound);
                SizeF size = e.Graphics.MeasureString(Text, Font);
                e.Graphics.DrawString(Text, Font, foreBrush, (Width - size.Width) / 2, (Height - size.Height) / 2);
            }
        }
    }
}
