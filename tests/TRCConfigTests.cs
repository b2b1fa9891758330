/*
 * Drives the temperature-rise-slope dialog end to end: each test writes or deletes its XML
 * parameter file, shows the form, types into text boxes found by control name and clicks its
 * buttons. Index i of Boxes, Names and Values describes one setting: the box, the parameter row it
 * maps to, and its starting value. ClosingMessages wraps each step that may open further forms,
 * closing and counting them so a test can assert how many appeared. Every test rewrites or deletes
 * the same file on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the dialog as a user does. Application.StartupPath is this exe's folder, so each test
    /// writes the XML file it needs under XML/ there.
    /// </summary>
    public class TRCConfigTests
    {
        static readonly string FilePath = Path.Combine(Application.StartupPath, "XML", "TemperatureRiseSlope.xml");

        /// <summary>
        /// Control names of the eight boxes, kept in the same order as Names and Values.
        /// </summary>
        static readonly string[] Boxes =
        {
            "txtRotatingSpeed01", "txtRotatingSpeed02", "txtTemperatureRiseTime01", "txtTemperatureRiseTime02",
            "txtIntervals", "txtSampleNum", "txtOutputGain", "txtConversionFactor",
        };

        static readonly string[] Names =
        {
            "RotatingSpeed1", "RotatingSpeed2", "RiseTime1", "RiseTime2",
            "SamplingInterval", "SamplingNum", "OutputGain", "ConversionFactor",
        };

        /// <summary>
        /// With ConversionFactor left out, the last box is expected to show 0 instead of 0.5.
        /// </summary>
        static readonly string[] Values = { "40", "60", "30", "35", "1.5", "10", "2", "0.5" };

        /// <summary>
        /// Writes a row for each of the eight names, but for the one left out.
        /// </summary>
        static void WriteFile(string leftOut = null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            // A left-out name yields an empty string, so the file gets seven rows instead of
            // eight; with null, every name is written.
            var rows = Names.Select((n, i) => n == leftOut ? ""
                : $"<row><ParamName>{n}</ParamName><ParamValue>{Values[i]}</ParamValue></row>");
            // NewDataSet holding repeated row elements is what DataSet.ReadXml turns into a table
            // named row with ParamName and ParamValue columns, which ReadFile relies on.
            File.WriteAllText(FilePath, "<NewDataSet>" + string.Join("", rows) + "</NewDataSet>");
        }

        static Dictionary<string, string> ReadFile()
        {
            var ds = new DataSet();
            ds.ReadXml(FilePath);
            // ToDictionary throws on a repeated ParamName, so a save that duplicated a row would
            // fail here.
            return ds.Tables["row"].Rows.Cast<DataRow>()
                .ToDictionary(r => (string)r["ParamName"], r => r["ParamValue"].ToString());
        }

        /// <summary>
        /// Runs the action while a timer closes every message box it opens; returns how many.
        /// </summary>
        static int ClosingMessages(Action action)
        {
            int closed = 0;
            // A Windows Forms timer ticks on this thread, so its handler runs only while a message
            // loop started inside the action is pumping; disposing it when the action returns
            // limits counting to forms open during the action.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList copies the list first, because closing a form removes it from
                    // Application.OpenForms while it is being walked.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is TRCConfig)).ToList())
                    {
                        closed++;
                        box.Close();
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }

        /// <summary>
        /// Controls[name] searches only direct children and returns null for a name it does not
        /// find.
        /// </summary>
        static Control Box(Form form, string name) => form.Controls[name];

        static void Click(Form form, string button) => ((Button)form.Controls[button]).PerformClick();

        [Fact]
        public void Open_FillsEachBoxFromItsRowAndZeroForAMissingRow()
        {
            WriteFile(leftOut: "ConversionFactor");
            using (var form = new TRCConfig())
            {
                // A missing row is expected to raise no message, only a 0 in its box.
                Assert.Equal(0, ClosingMessages(form.Show));
                Assert.Equal(new[] { "40", "60", "30", "35", "1.5", "10", "2", "0" },
                    Boxes.Select(b => Box(form, b).Text));
            }
        }

        [Fact]
        public void Save_WritesEveryBoxIntoTheRowsAlreadyThereAndClosesWithOk()
        {
            WriteFile(leftOut: "OutputGain");
            using (var form = new TRCConfig())
            {
                ClosingMessages(form.Show);
                // The padded first value checks trimming: it is expected to be saved as 45.5.
                string[] typed = { " 45.5 ", "61", "31", "36", "2.5", "12", "3", "0.25" };
                for (int i = 0; i < Boxes.Length; i++)
                    Box(form, Boxes[i]).Text = typed[i];

                Assert.Equal(0, ClosingMessages(() => Click(form, "btnSave")));

                Assert.Equal(DialogResult.OK, form.DialogResult);
                var saved = ReadFile();
                // OutputGain had no row, so its typed 3 is expected to be dropped rather than
                // added as a new row.
                Assert.Equal(new[] { "45.5", "61", "31", "36", "2.5", "12", "0.25" },
                    Names.Where(saved.ContainsKey).Select(n => saved[n]));
                Assert.False(saved.ContainsKey("OutputGain"));
            }
        }

        /// <summary>
        /// Cases: an empty speed, a non-numeric interval, a decimal sample count, and two bad boxes
        /// where focus is expected on txtConversionFactor.
        /// </summary>
        [Theory]
        [InlineData("", "txtRotatingSpeed01", "txtRotatingSpeed01")]
        [InlineData("abc", "txtIntervals", "txtIntervals")]
        [InlineData("5.0", "txtSampleNum", "txtSampleNum")]
        [InlineData("x", "txtOutputGain,txtConversionFactor", "txtConversionFactor")]
        public void Save_BadBoxShowsOneMessageFocusesItAndWritesNothing(string text, string badBoxes, string focused)
        {
            WriteFile();
            // Snapshot for comparing the whole file text after the rejected save.
            string before = File.ReadAllText(FilePath);
            using (var form = new TRCConfig())
            {
                ClosingMessages(form.Show);
                foreach (string name in badBoxes.Split(','))
                    Box(form, name).Text = text;

                Assert.Equal(1, ClosingMessages(() => Click(form, "btnSave")));

                Assert.Same(Box(form, focused), form.ActiveControl);
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Equal(before, File.ReadAllText(FilePath));
            }
        }

        [Fact]
        public void Close_And_Escape_ReturnCancelAndLeaveTheFile()
        {
            WriteFile();
            string before = File.ReadAllText(FilePath);
            using (var form = new TRCConfig())
            {
                ClosingMessages(form.Show);
                Box(form, "txtRotatingSpeed01").Text = "99";
                Click(form, "btnCancel");
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
            using (var form = new TRCConfig())
            {
                ClosingMessages(form.Show);
                // Esc as the message loop hands a key press to the focused box.
                var escape = Message.Create(form.ActiveControl.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)Keys.Escape, IntPtr.Zero);
                // True means the focused box passed Esc on as a dialog key that the form handled,
                // expected to cancel the same way as the button.
                Assert.True(form.ActiveControl.PreProcessMessage(ref escape));
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
            // The 99 typed in the first form must not reach the file.
            Assert.Equal(before, File.ReadAllText(FilePath));
        }

        [Fact]
        public void MissingFile_OpenShowsBothMessagesLeavesBoxesEmptyAndSaveWritesNothing()
        {
            File.Delete(FilePath);
            using (var form = new TRCConfig())
            {
                // A missing file is expected to raise exactly two messages when the form opens.
                Assert.Equal(2, ClosingMessages(form.Show));
                Assert.All(Boxes, b => Assert.Equal("", Box(form, b).Text));

                foreach (string name in Boxes)
                    Box(form, name).Text = "1";
                // Even with valid input, saving without a file is expected to show nothing, keep
                // the dialog open and create no file.
                Assert.Equal(0, ClosingMessages(() => Click(form, "btnSave")));

                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.False(File.Exists(FilePath));
            }
        }
    }
}
