using System.Windows.Forms;

namespace K700OutofBox
{
    /// <summary>
    /// Window for loading the PCN-specific files. setupController only declares a field of this
    /// type; nothing opens it.
    /// </summary>
    public class OOBLoadPCNSpecificFile : Form
    {
    }
}
