namespace K700Label
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// A label that can take the focus and acts as a link: a left mouse click, or Enter or Space while
    /// it has the focus, raises LabelClick. Its Tag holds the arrow PictureBox beside it
    /// (K700Utilities.HighlightChoice).
    /// </summary>
    [DefaultEvent("LabelClick")]
    public class k700Label : System.Windows.Forms.Label
    {
        [Category("Action"), Description("Label mouse click, enter key or space bar")]
        public event EventHandler LabelClick;

        public k700Label()
        {
            SetStyle(ControlStyles.Selectable, true);
            this.TabStop = true;
            this.Cursor = Cursors.Hand;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Select();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if ((e.Button == MouseButtons.Left) && (LabelClick != null))
                LabelClick(this, e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if (keyData == Keys.Return || keyData == Keys.Space)
                return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (((e.KeyCode == Keys.Return) || (e.KeyCode == Keys.Space)) && (LabelClick != null))
                LabelClick(this, e);
        }
    }
}
