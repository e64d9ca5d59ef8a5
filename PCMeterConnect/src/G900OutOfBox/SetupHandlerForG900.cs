/*
 * Abstract base for G900 setup steps, where each step owns a list of panels and optionally a
 * picture and label in the wizard's step list. Enter marks the entry active with an arrow and bold
 * text. Leave marks it done with a check and regular text, and Reset clears the picture and greys
 * the label. DisplayNext and DisplayPrevious move currPanel by one through the subclass's
 * DisplayPanel and return false at either end of the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.OutOfBoxSetupForG900;

namespace G900OutOfBox
{
    abstract class SetupHandlerForG900
    {
        protected OutofBoxMainForG900 mainForm;
        protected List<Panel> panels;
        protected int numPanels;
        protected PictureBox myPictureBox;
        protected Label myLabel;
        /// <summary>
        /// -1 means no panel has been shown yet, so the first DisplayNext shows panel 0.
        /// </summary>
        protected int currPanel = -1;
        protected Bitmap arrowBitmap = ResourceForG900OOB.ListArrow;
        protected Bitmap checkBitmap = ResourceForG900OOB.ListCheck;

        protected internal abstract event ButtonStatus buttonStatus;

        internal abstract void Init(OutofBoxMainForG900 mainForm);
        internal abstract void DisplayPanel(int panelNumber);
        internal abstract bool OnMeterStatus(MeterStatus meterStatus);

        internal virtual void Enter()
        {
            // myLabel is assumed to be set whenever myPictureBox is; steps without a side-list
            // entry set both to null.
            if (myPictureBox != null)
            {
                myPictureBox.Image = arrowBitmap;
                myLabel.ForeColor = SystemColors.ControlText;
                Font labelFont = myLabel.Font;
                // A new Font is built from the current one so that only the style changes.
                myLabel.Font = new Font(labelFont, FontStyle.Bold);
            }
        }
        internal virtual void Leave()
        {
            if (myPictureBox != null)
            {
                myPictureBox.Image = checkBitmap;
                Font labelFont = myLabel.Font;
                myLabel.ForeColor = SystemColors.ControlText;
                myLabel.Font = new Font(labelFont, FontStyle.Regular);
            }
        }
        internal virtual void Reset()
        {
            currPanel = -1;
            if (myPictureBox != null)
            {
                myPictureBox.Image = null;
                myLabel.ForeColor = SystemColors.ButtonShadow;
                Font labelFont = myLabel.Font;
                myLabel.Font = new Font(labelFont, FontStyle.Regular);
            }
        }
        internal virtual void StopProgress() { }
        internal virtual bool DisplayNext()
        {
            // With three panels and currPanel at 2, the test 3 < 3 fails and false is returned
            // without a change.
            if (currPanel + 1 < panels.Count)
            {
                int nextPanel = currPanel + 1;
                DisplayPanel(nextPanel);
                return true;
            }
            return false;
        }
        internal virtual bool DisplayPrevious()
        {
            if (currPanel - 1 >= 0)
            {
                int previousPanel = currPanel - 1;
                DisplayPanel(previousPanel);
                return true;
            }
            return false;
        }
    }
}
