/*
 * Describes one printed row: its height, brush, the line style of each edge, and an ordered list
 * of PrintColumn cells. The constructor creates an empty list so Add works straight away, and Add
 * appends cells in the order of the calls. The Columns setter can swap in another list or null;
 * after null, Add throws because it calls through that reference.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Common
{
    public class PrintRow
    {
        /// <summary>
        /// Defaults to 40; nothing keeps it positive.
        /// </summary>
        int height = 40;
        Brush brush = Brushes.Black;
        /// <summary>
        /// Edge styles start as None, the zero value, until set.
        /// </summary>
        LineStye topLine;
        LineStye bottomLine;
        LineStye leftLine;
        LineStye rightLine;
        /// <summary>
        /// The getter hands out this list itself, so changes made through it show up in the row.
        /// </summary>
        List<PrintColumn> columns;
        /// <summary>
        /// 高度
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public Brush Brush
        {
            get { return brush; }
            set { brush = value; }
        }
        /// <summary>
        /// 上端线
        /// </summary>
        public LineStye TopLine
        {
            get { return topLine; }
            set { topLine = value; }
        }
        /// <summary>
        /// 底端线
        /// </summary>
        public LineStye BottomLine
        {
            get { return bottomLine; }
            set { bottomLine = value; }
        }
        /// <summary>
        /// 左端线
        /// </summary>
        public LineStye LeftLine
        {
            get { return leftLine; }
            set { leftLine = value; }
        }
        /// <summary>
        /// 右端线
        /// </summary>
        public LineStye RightLine
        {
            get { return rightLine; }
            set { rightLine = value; }
        }
        /// <summary>
        /// 列
        /// </summary>
        public List<PrintColumn> Columns
        {
            get { return columns; }
            set { columns = value; }
        }
        /// <summary>
        /// The empty list is made here so a new row can take columns without assigning Columns
        /// first.
        /// </summary>
        public PrintRow()
        {
            Columns = new List<PrintColumn>();
        }
        /// <summary>
        /// 增加列
        /// </summary>
        /// <param name="printColumn"></param>
        public void Add(PrintColumn printColumn)
        {
            // Duplicates are allowed: adding the same PrintColumn twice puts it at both positions.
            Columns.Add(printColumn);
        }
    }
}
