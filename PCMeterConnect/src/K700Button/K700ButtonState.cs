/*
 * Lists the four visual states of a button, numbered 0 to 3.
 */
namespace K700Button
{
    public enum K700ButtonState
    {
        normal = 0,
        focus = 1,
        disabled = 2,
        down = 3
    }
}
