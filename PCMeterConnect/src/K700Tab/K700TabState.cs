/*
 * Lists the three visual states of a tab, numbered 0 to 2.
 */
namespace K700Tab
{
    public enum K700TabState
    {
        normal = 0,
        selected = 1,
        disabled = 2
    }
}
