/*
 * Line style choices for each edge of a print row or column.
 */
namespace Common
{
    public enum LineStye
    {
        None = 0,
        Solid = 1,
        Bold = 2,
        Dot = 3,
    }
}
