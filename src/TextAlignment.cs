/*
 * Horizontal placement of a column's text; Left is the zero value.
 */
namespace Common
{
    public enum TextAlignment
    {
        Left = 0,
        Center = 1,
        Right = 2,
    }
}
