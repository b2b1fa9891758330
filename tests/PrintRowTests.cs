/*
 * Checks that a PrintRow keeps its PrintColumn cells in the order Add is called and that each
 * keeps its own layout; a cell given no top line or alignment is expected to read None and Left.
 */
using System.Linq;
using Common;
using Xunit;

namespace Tests
{
    public class PrintRowTests
    {
        [Fact]
        public void Add_AppendsCellsInCallOrderEachKeepingItsOwnLayout()
        {
            var name = new PrintColumn { Width = 80, Value = "转速", TopLine = LineStye.Bold };
            var value = new PrintColumn { Width = 120, Value = "45.5", TextAlignment = TextAlignment.Right };
            var row = new PrintRow();
            row.Add(name);
            row.Add(value);

            Assert.Equal(new[] { name, value }, row.Columns);
            Assert.Equal("80 转速 Bold Left|120 45.5 None Right",
                string.Join("|", row.Columns.Select(c => $"{c.Width} {c.Value} {c.TopLine} {c.TextAlignment}")));
        }
    }
}
