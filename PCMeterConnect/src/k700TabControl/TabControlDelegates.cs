using System;

namespace k700TabControl
{
    /// <summary>
    /// Delegate for k700TabControl events
    /// </summary>
    /// <param name="tab">Tab that was clicked in production, not used in FT</param>
    public delegate void tabClick(int tab);
}
