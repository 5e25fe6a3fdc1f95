/*
 * Follows a course past its last question: the finish panel, the review grid, and questions
 * reopened from the review. Each course must return to its own review even after another course
 * was worked in between. It also lets the time limit run out and checks that the answers already
 * given are graded. Every test moves through screens by clicking named buttons and grid links,
 * then reads the current panel from the form.
 */
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using TrialExam.View.Panel;
using Xunit;

namespace TrialExam.Tests
{
    public class ReviewTests
    {
        [Fact]
        public void LastQuestionLeadsThroughTheFinishScreenToTheReview()
        {
            TestExam.Create(TestExam.Sample);
            using (MainForm form = TestExam.Start())
            {
                // Question 1 gets choice 1 and its mark box, question 2 boxes 1 and 3, and
                // question 3 both blanks.
                QAMainPanel screen = TestExam.Begin(form, 0);
                TestExam.Find<RadioButton>(screen, "radioButton1").Checked = true;
                TestExam.Find<CheckBox>(screen, "chkCheck").Checked = true;
                TestExam.Next(screen);
                TestExam.Find<CheckBox>(screen, "checkBox1").Checked = true;
                TestExam.Find<CheckBox>(screen, "checkBox3").Checked = true;
                TestExam.Next(screen);
                TestExam.Find<TextBox>(screen, "textBox1").Text = "abc 123";
                TestExam.Find<TextBox>(screen, "textBox2").Text = "X";
                TestExam.Next(screen);

                Assert.IsType<QAFinishPanel>(TestExam.Screen(form));
                TestExam.Click(TestExam.Screen(form), "btnConfirm");
                QAConfirmPanel review = Assert.IsType<QAConfirmPanel>(TestExam.Screen(form));
                DataGridView grid = TestExam.Find<DataGridView>(review, "dgvQuestion");
                // The last column shows ○ only for question 1, the one whose mark box was ticked.
                Assert.Equal(new[] { "1", "Which unit runs instructions?", "1", "○" }, TestExam.Row(grid, 0));
                Assert.Equal(new[] { "2", "Choose the OS functions.", "1,3", "" }, TestExam.Row(grid, 1));
                Assert.Equal(new[] { "3", "Fill in the blanks.", "【1】abc 123\n【2】X", "" }, TestExam.Row(grid, 2));

                // A question opened from the review goes back to the same review, updated.
                TestExam.ClickLink(review, "dgvQuestion", "dgvQuestion_CellContentClick", 1);
                screen = Assert.IsType<QAMainPanel>(TestExam.Screen(form));
                Assert.Equal("2問目 / 3問", TestExam.Find<Label>(screen, "labelQNum").Text);
                TestExam.Find<CheckBox>(screen, "checkBox3").Checked = false;
                // Confirming from the question returns to the same review object, whose row 2 now
                // shows answer 1 after box 3 was cleared.
                TestExam.Click(screen, "btnConfirm");
                Assert.Same(review, TestExam.Screen(form));
                Assert.Equal("1", TestExam.Row(grid, 1)[2]);
            }
        }

        [Fact]
        public void EachCourseGoesBackToItsOwnReview()
        {
            // Course 2 gets a question of its own, so both courses can reach a review.
            TestExam.Create(TestExam.Sample.Concat(new object[]
            {
                TestExam.Question(4, 4, 1, 1, "Which unit stores files?", "The disk."),
                TestExam.Solution(8, 4, 1, "Disk", true),
                "INSERT INTO course_qa_mapping VALUES (2, 4)",
            }));
            using (MainForm form = TestExam.Start())
            {
                // Each course: finish, review, open question 1 from it, then break.
                foreach (int course in new[] { 0, 1 })
                {
                    QAMainPanel screen = TestExam.Begin(form, course);
                    // Next is pressed until the question panel is replaced, so both course lengths
                    // end on the finish screen.
                    while (TestExam.Screen(form) == screen)
                    {
                        TestExam.Next(screen);
                    }
                    TestExam.Click(TestExam.Screen(form), "btnConfirm");
                    TestExam.ClickLink(TestExam.Screen(form), "dgvQuestion", "dgvQuestion_CellContentClick", 0);
                    TestExam.Click(TestExam.Screen(form), "btnBreak");
                }
                // Resuming course 1 and confirming must open that course's review, not the one
                // last opened for course 0.
                TestExam.Click(TestExam.Begin(form, 1), "btnConfirm");
                QAConfirmPanel review = Assert.IsType<QAConfirmPanel>(TestExam.Screen(form));
                Assert.Equal("Empty レビュー", TestExam.Find<Label>(review, "labelTitle").Text);
                TestExam.Click(review, "btnResult");
                TestExam.Click(TestExam.Screen(form), "btnCourse");
                // Row 0 still shows the break status.
                Assert.Equal("一時中断", TestExam.Row(TestExam.Find<DataGridView>(TestExam.Screen(form), "dgvCourse"), 0)[4]);
            }
        }

        [Fact]
        public void RunningOutOfTimeEndsTheCourseWithTheAnswersGiven()
        {
            // Cutting course 1's timer and remaining time to 1000 makes the limit run out while
            // the test waits.
            TestExam.Create(TestExam.Sample.Append("UPDATE course SET timer = 1000, remain_time = 1000 WHERE course_id = 1"));
            using (MainForm form = TestExam.Start())
            {
                QAMainPanel screen = TestExam.Begin(form, 0);
                TestExam.Find<RadioButton>(screen, "radioButton1").Checked = true;
                Stopwatch clock = Stopwatch.StartNew();
                // This polls every 50 for up to 10 seconds; if the time-over panel never comes,
                // the IsType below fails.
                while (!(TestExam.Screen(form) is TimeOverPanel) && clock.ElapsedMilliseconds < 10000)
                {
                    System.Threading.Thread.Sleep(50);
                }
                TestExam.Click(Assert.IsType<TimeOverPanel>(TestExam.Screen(form)), "btnResult");
                DataGridView result = TestExam.Find<DataGridView>(Assert.IsType<ResultPanel>(TestExam.Screen(form)), "dgvResult");
                // The choice made before time ran out is graded and shows as right.
                Assert.Equal(new[] { "1", "1", "1", "○" }, TestExam.Row(result, 0).Take(4));

                TestExam.Click(TestExam.Screen(form), "btnCourse");
                DataGridView grid = TestExam.Find<DataGridView>(TestExam.Screen(form), "dgvCourse");
                // Skipping the first two columns and dropping the progress column leaves remaining
                // time, shown as -, and the finished status.
                Assert.Equal(new[] { "-", "実施済み" }, TestExam.Row(grid, 0).Skip(2).Where((cell, i) => i != 1));
            }
        }
    }
}
