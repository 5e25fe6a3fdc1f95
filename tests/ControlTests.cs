/*
 * Exercises the shared controls and text helpers on plain forms, with no exam database. Util's
 * line counting and cutting are checked with one fixed font. Rich-text boxes and grid rows must
 * grow to fit their content. A text grid's rows must grow with wrapping and draw formatted values
 * as plain ones. A button must turn a fast second click into a double click. The sizing tests show
 * each form before setting content, and two helpers build detached rows and render a control to
 * PNG bytes for comparison.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TrialExam.Tool;
using TrialExamCommon.Compornent;
using Xunit;

namespace TrialExam.Tests
{
    public class ControlTests
    {
        /// <summary>
        /// Every Util call here uses this font, and its Height serves as the unit in the size
        /// checks.
        /// </summary>
        private static readonly Font font = new Font("MS UI Gothic", 11.25F);
        private const string LongText = "A course name long enough to wrap onto several lines of a narrow column in the course list";

        [Fact]
        public void LinesAreCountedAndCutAsTheTextWraps()
        {
            // At width 255 the word Basics fits on one line, while LongText needs at least three.
            Assert.Equal(1, Util.GetLineCount(255, "Basics", font));
            Assert.True(Util.GetLineCount(255, LongText, font) >= 3);

            Assert.Equal("Basics", Util.GetSubLine("Basics", 469, 2, font));
            // Doubling LongText makes sure it runs past two lines at width 469. The cut must
            // therefore end in "...", keep a prefix of the input before it, and fill exactly two
            // lines including the ellipsis.
            string cut = Util.GetSubLine(LongText + " " + LongText, 469, 2, font);
            Assert.EndsWith("...", cut);
            Assert.StartsWith(cut.Substring(0, cut.Length - 3), LongText + " " + LongText);
            Assert.Equal(2, Util.GetLineCount(469, cut, font));
        }

        [Fact]
        public void RichTextFitsItsContent()
        {
            using (Form form = new Form())
            {
                // Starting at a height of 1 means the check below passes only if FitToTall grew
                // the box.
                RichTextBoxEx box = new RichTextBoxEx { BorderStyle = BorderStyle.None, Size = new Size(300, 1) };
                DataGridViewEx grid = new DataGridViewEx { RichTextColumn = "text", Size = new Size(320, 400), AllowUserToAddRows = false };
                grid.Columns.Add("text", "text");
                grid.Columns[0].Width = 300;
                form.Controls.Add(box);
                form.Controls.Add(grid);
                form.Show();
                box.Rtf = TestExam.Rtf(@"one\par two\par three\par four");
                box.FitToTall();
                // Four paragraphs must need more than three font heights.
                Assert.True(box.Height > 3 * font.Height, "box height " + box.Height);

                foreach (string text in new[] { "one", @"one\par two\par three\par four" })
                {
                    DataGridViewRow row = new DataGridViewRow();
                    row.CreateCells(grid, TestExam.Rtf(text));
                    grid.Rows.Add(row);
                }
                // The four-line row must exceed the one-line row by more than a whole line.
                Assert.True(grid.Rows[1].Height > grid.Rows[0].Height + font.Height,
                    "row heights " + grid.Rows[0].Height + ", " + grid.Rows[1].Height);

                // Rows added in one call each get their own box, and a header's style is no row's.
                grid.Rows.AddRange(Rows(grid, TestExam.Rtf("one"), TestExam.Rtf(@"one\par two\par three\par four")));
                // Rows 1 and 3 hold the same four-line text, so equal heights show each row of a
                // batch was sized on its own.
                Assert.Equal(grid.Rows[1].Height, grid.Rows[3].Height);
                // This has no assertion: the test fails only if repainting after the header style
                // change throws.
                grid.Columns[0].HeaderCell.Style.BackColor = Color.White;
                grid.Refresh();
                TestExam.DoEvents();
            }
        }

        [Fact]
        public void TextGridRowGrowsWithWrappedText()
        {
            using (Form form = new Form())
            {
                DataGridViewTextEx grid = new DataGridViewTextEx { Size = new Size(320, 400) };
                grid.Columns.Add("text", "text");
                grid.Columns[0].Width = 150;
                form.Controls.Add(grid);
                form.Show();
                grid.Rows.Add("short");
                grid.Rows.Add(LongText);
                // The wrapped row must be close to twice the one-line row, allowing 6 less.
                Assert.True(grid.Rows[1].Height > 2 * grid.Rows[0].Height - 6);
                grid.Rows.AddRange(Rows(grid, LongText, LongText));
                Assert.Equal(grid.Rows[1].Height, grid.Rows[3].Height);

                // The new-row placeholder has no value; a formatted value is drawn as formatted.
                grid.Rows[0].Cells[0].Style.Format = "N0";
                grid.Rows[0].Cells[0].Value = 1234567;
                byte[] formatted = Picture(grid);
                grid.Rows[0].Cells[0].Style.Format = "";
                grid.Rows[0].Cells[0].Value = "1,234,567";
                Assert.Equal(Picture(grid), formatted);
            }
        }

        /// <summary>
        /// CreateCells shapes each row to the grid's columns and fills it from one value; the rows
        /// are returned unattached, so the caller adds them in a single AddRange.
        /// </summary>
        private static DataGridViewRow[] Rows(DataGridView grid, params string[] values)
        {
            return values.Select(value =>
            {
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(grid, value);
                return row;
            }).ToArray();
        }

        /// <summary>
        /// Renders the control's full area into a bitmap, pumps pending events, and returns the PNG
        /// bytes, so equal arrays mean identical output.
        /// </summary>
        private static byte[] Picture(Control control)
        {
            using (Bitmap bitmap = new Bitmap(control.Width, control.Height))
            using (MemoryStream stream = new MemoryStream())
            {
                control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
                TestExam.DoEvents();
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        [Fact]
        public void ButtonExTakesAQuickSecondClickAsADoubleClick()
        {
            using (Form form = new Form())
            {
                ButtonEx button = new ButtonEx();
                form.Controls.Add(button);
                form.Show();
                int clicks = 0, doubleClicks = 0;
                button.Click += (s, e) => clicks++;
                button.DoubleClick += (s, e) => doubleClicks++;
                // Two clicks in quick succession give one Click and one DoubleClick; the second
                // never counts as a plain click.
                button.PerformClick();
                button.PerformClick();
                Assert.Equal(1, clicks);
                Assert.Equal(1, doubleClicks);
                // After waiting out the system double-click time plus 50, the next click counts as
                // a fresh Click again.
                System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime + 50);
                button.PerformClick();
                Assert.Equal(2, clicks);
            }
        }
    }
}
