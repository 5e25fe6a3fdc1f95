/*
 * Checks the start-up screen and the main window's own behaviour. The course list must show each
 * course's limit, remaining time, progress and status, with the title and banner taken from the
 * config. The tests also cover the message shown when the manual cannot be opened, and the close
 * confirmation where No keeps the window. Last, the unhandled-error handler is reached through
 * reflection to check that it shows and logs the message. Dialogs are answered through handlers
 * registered before the action that raises them.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TrialExam.View.Panel;
using Xunit;

namespace TrialExam.Tests
{
    public class StartTests
    {
        [Fact]
        public void CourseListShowsEachCourseWithItsLimitAndStatus()
        {
            TestExam.Create(TestExam.Sample);
            using (MainForm form = TestExam.Start())
            {
                SelectCoursePanel list = (SelectCoursePanel)TestExam.Screen(form);
                DataGridView grid = TestExam.Find<DataGridView>(list, "dgvCourse");
                // The sample has two courses: Basics with three questions and a ten-minute limit,
                // and Empty with none and five minutes.
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new[] { "Basics", "10分", "10分0秒", "0問 / 3問", "未実施" }, TestExam.Row(grid, 0));
                Assert.Equal(new[] { "Empty", "5分", "5分0秒", "0問 / 0問", "未実施" }, TestExam.Row(grid, 1));
                Assert.Equal("Sample コース選択", TestExam.Find<Label>(list, "labelTitle").Text);
                Assert.Equal("Choose a course.", TestExam.Find<Label>(list, "labelConfig1").Text);
                Assert.Equal("Sample", form.Text);
                Assert.NotNull(TestExam.Find<PictureBox>(form, "pictBanner").Image);
            }
        }

        [Fact]
        public void ManualThatCannotBeOpenedShowsTheViewerMessage()
        {
            TestExam.Create(TestExam.Sample);
            string path = Environment.GetEnvironmentVariable("PATH");
            using (MainForm form = TestExam.Start())
            {
                string message = null;
                TestExam.OnNextDialog(box => message = TestExam.Answer(box, DialogResult.OK));
                // No manual.pdf in the working folder and no program on the path to open it.
                Environment.SetEnvironmentVariable("PATH", "");
                try
                {
                    TestExam.Click(TestExam.Screen(form), "btnManual");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                Assert.StartsWith("PDF形式のファイルをご覧いただく場合には", message);
            }
        }

        [Fact]
        public void ClosingAsksFirstAndNoKeepsTheWindow()
        {
            TestExam.Create(TestExam.Sample);
            using (MainForm form = TestExam.Start())
            {
                string message = null;
                // Answering No must leave the form visible after the close button.
                TestExam.OnNextDialog(box => message = TestExam.Answer(box, DialogResult.No));
                TestExam.Click(TestExam.Screen(form), "btnClose");
                Assert.Equal("プログラムを終了します。よろしいですか？", message);
                Assert.True(form.Visible);

                TestExam.OnNextDialog(box => TestExam.Answer(box, DialogResult.Yes));
                // A second Close with Yes goes through, and DoEvents lets the form finish hiding
                // before the check.
                form.Close();
                TestExam.DoEvents();
                Assert.False(form.Visible);
            }
        }

        [Fact]
        public void UnhandledErrorIsShownAndLogged()
        {
            // The handler and its flag are non-public statics of Program, so both are reached by
            // reflection.
            Type program = typeof(MainForm).Assembly.GetType("TrialExam.Program");
            FieldInfo hasException = program.GetField("_hasException", BindingFlags.NonPublic | BindingFlags.Static);
            string log = Path.Combine(Application.LocalUserAppDataPath, "Log.txt");
            // Deleting the log first means the text read back below can only come from this call.
            File.Delete(log);
            string message = null;
            TestExam.OnNextDialog(box => message = TestExam.Answer(box, DialogResult.Yes));
            try
            {
                program.GetMethod("Application_ThreadException", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { null, new ThreadExceptionEventArgs(new InvalidOperationException("broken question")) });
                Assert.True((bool)hasException.GetValue(null));
            }
            finally
            {
                // The flag is reset and events pumped even on failure, so the shared static does
                // not carry into later tests.
                hasException.SetValue(null, false);
                Application.DoEvents();
            }
            Assert.EndsWith("【エラーメッセージ】\nbroken question", message);
            Assert.Contains("メッセージ: broken question", File.ReadAllText(log));
        }
    }
}
