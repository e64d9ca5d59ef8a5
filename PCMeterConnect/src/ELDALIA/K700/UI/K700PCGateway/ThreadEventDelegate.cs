namespace ELDALIA.K700.UI.K700PCGateway
{
    /// <summary>    
    /// Represents a safe auto update event thread handler
    /// </summary>
    /// <param name="eventArg"></param>
    public delegate void SafeAutoUpdateEventThreadHandler(object eventArg);
    /// <summary>
    /// Represents a auto update event handler
    /// </summary>
    /// <param name="eventArg"></param>
    public delegate void AutoUpdateEventHandler(object eventArg);

}
