using ELDALIA.K700.UI.Properties;
using System.Windows.Forms;

namespace DM100OutOfBox
{
    public partial class OutofBoxMainForDM100 : Form
    {
            /// <summary>
            /// Hours starts at 1, so Minutes is 2 and AMorPM is 3.
            /// </summary>
            private enum SetTimeControls
            {
            Hours = 1,
            Minutes,
            AMorPM
        }
    }
}
