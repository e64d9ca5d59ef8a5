using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ELDALIA.K700.MeterInterface;
using ELDALIA.K700.UI.OutofBoxSetupForDM100;

namespace DM100OutOfBox
{
    /// <summary>
    /// Base class for the DM100 wizard steps: it holds the step's panels, its icon and its label,
    /// and gives the default panel moves.
    /// </summary>
    internal abstract class SetupHandlerForDM100
    {
        protected OutofBoxMainForDM100 mainForm;
        protected List<Panel> panels;
        protected int numPanels;
        protected PictureBox myPictureBox;
        protected Label myLabel;
        /// <summary>
        /// -1 means no panel has been shown yet, so the first DisplayNext shows panel 0.
        /// </summary>
        protected int currPanel = -1;
        protected Bitmap arrowBitmap = ResourceForDM100OOB.ListArrow;
        protected Bitmap checkBitmap = ResourceForDM100OOB.ListCheck;

        protected internal abstract event ButtonStatus buttonStatus;

        internal abstract void Init(OutofBoxMainForDM100 mainForm);
        internal abstract void DisplayPanel(int panelNumber);
        internal abstract bool OnMeterStatus(MeterStatus meterStatus);

        /// <summary>
        /// The panel shown last, -1 before the first one.
        /// </summary>
        internal int CurrentPanel
        {
            get { return currPanel; }
        }

        internal virtual void Enter()
        {
            // Steps without a sidebar icon leave myPictureBox null and skip this.
            if (myPictureBox != null)
            {
                myPictureBox.Image = arrowBitmap;
                myLabel.ForeColor = SystemColors.ControlText;
                myLabel.Font = new Font(myLabel.Font, FontStyle.Bold);
            }
        }
        internal virtual void Leave()
        {
            if (myPictureBox != null)
            {
                myPictureBox.Image = checkBitmap;
                myLabel.ForeColor = SystemColors.ControlText;
                myLabel.Font = new Font(myLabel.Font, FontStyle.Regular);
            }
        }
        internal virtual void Reset()
        {
            currPanel = -1;
            if (myPictureBox != null)
            {
                myPictureBox.Image = null;
                myLabel.ForeColor = SystemColors.ButtonShadow;
                myLabel.Font = new Font(myLabel.Font, FontStyle.Regular);
            }
        }
        internal virtual void StopProgress() { }
        /// <summary>
        /// Returns false at the last panel so the controller moves on to the next step.
        /// </summary>
        internal virtual bool DisplayNext()
        {
            if (currPanel + 1 < panels.Count)
            {
                DisplayPanel(currPanel + 1);
                return true;
            }
            return false;
        }
        internal virtual bool DisplayPrevious()
        {
            if (currPanel - 1 >= 0)
            {
                DisplayPanel(currPanel - 1);
                return true;
            }
            return false;
        }
    }
}
