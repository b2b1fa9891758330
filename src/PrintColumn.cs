/*
 * Holds the print settings of one cell: its width, font, brush, the line style of each of its four
 * edges, the text to print and how that text is aligned. Each property only reads or writes its
 * backing field, with no checks and no drawing, so any value set here is kept exactly as given
 * until something else reads it.
 */
using System.Drawing;

namespace Common
{
    public class PrintColumn
    {
        /// <summary>
        /// Defaults to 100; the setter takes any int, including zero or a negative value.
        /// </summary>
        int width=100;
        /// <summary>
        /// Each new column creates its own 12-point font in this face, so columns do not share a
        /// Font instance unless one is assigned to several.
        /// </summary>
        Font font=new Font("宋体",12);
        Brush brush=Brushes.Black;
        /// <summary>
        /// The four edge styles start as None, the zero value of LineStye, until set.
        /// </summary>
        LineStye topLine;
        LineStye bottomLine;
        LineStye leftLine;
        LineStye rightLine;
        /// <summary>
        /// Starts as an empty string rather than null, though the setter can still store null.
        /// </summary>
        string valueText = "";
        /// <summary>
        /// Starts as Left, the zero value of TextAlignment.
        /// </summary>
        TextAlignment textAlignment;
        /// <summary>
        /// 宽度
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        /// <summary>
        /// 字体
        /// </summary>
        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        /// <summary>
        /// 颜色
        /// </summary>
        public Brush Brush
        {
            get
            {
                return brush;
            }
            set
            {
                brush = value;
            }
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
        /// 要打印的字符串
        /// </summary>
        public string Value
        {
            get { return valueText; }
            set { valueText = value;}
        }

        public TextAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; }
        }
    }
}
