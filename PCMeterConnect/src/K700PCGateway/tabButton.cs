namespace K700PCGateway
{
    #region tabButton
    /// <summary>
    /// tabButton enumerated type.  Used by the "switch", and can be used
    /// by any other method that needs to remember which button the user
    /// pressed most recently.
    /// </summary>
    public enum tabButton
    {
        /// <summary>
        /// Load a new tab
        /// enumPostageTab = 1
        /// </summary>        
        enumPostageTab = 1,
        /// <summary>
        /// Load a new tab
        /// enumUpdatesTab = 2
        /// </summary>       
        enumUpdatesTab,
        /// <summary>
        /// Load a new tab
        /// enumSuppliesTab = 3
        /// </summary>       
        enumSuppliesTab,
        /// <summary>
        /// Load a new tab
        /// enumSupportTab = 4
        /// </summary>          
        enumSupportTab,
        /// <summary>
        /// Refresh the tab controller to TabEventArgs kept value
        /// enumSameTab = 5
        /// </summary>          
        enumSameTab,
        /// <summary>
        /// Do nothing
        /// enumNoTab = 6
        /// </summary>           
        enumNoTab,
        /// <summary>
        /// Load a the next tab
        /// enumNextTab = 7
        /// </summary>           
        enumNextTab,
        /// <summary>
        /// Load a the previous tab
        /// enumPreviousTab = 8
        /// </summary>          
        enumPreviousTab
    }
    #endregion
}
