namespace ELDALIA.K700.Core.Ftp
{
    /// <summary>
    /// One file of a data-centre download, the element type of DLAFileCollection.
    /// </summary>
    public class DLAFile
    {
    }
}
