/*
 * Drives the exam screen end to end to check how answers are graded and kept. Each test builds a
 * database from SQL rows, starts the main form, begins a course by its list row and works the
 * named controls. The results are then read back from the answer table or from the course list.
 * The first test uses its own course with one four-blank question. The second uses the shared
 * sample and breaks off partway through to check what a resumed course shows.
 */
using System.Linq;
using System.Windows.Forms;
using TrialExam.View.Panel;
using TrialExamCommon.Compornent;
using TrialExamCommon.DAO;
using Xunit;

namespace TrialExam.Tests
{
    public class AnswerTests
    {
        [Fact]
        public void TextAnswersAreNormalisedBeforeGrading()
        {
            TestExam.Create(new object[]
            {
                "INSERT INTO config VALUES (1, '', '', 'Sample', '', '')",
                "INSERT INTO course VALUES (1, 'Grading', '', 600000, 'False', 600000, 0, '', '')",
                "INSERT INTO category VALUES (1, 1, 'Only', '', '', '', '')",
                TestExam.Question(1, 1, 1, 2, "Fill in four blanks.", "See the solutions."),
                TestExam.Solution(1, 1, 1, "abc 123", true), TestExam.Solution(2, 1, 2, "abc", true, true),
                TestExam.Solution(3, 1, 3, "X、Y\\、Z", true), TestExam.Solution(4, 1, 4, "X、Y\\、Z", true),
                "INSERT INTO course_qa_mapping VALUES (1, 1)",
            });
            using (MainForm form = TestExam.Start())
            {
                QAMainPanel screen = TestExam.Begin(form, 0);
                Assert.True(TestExam.Find<RichTextBoxEx>(screen, "questionContent").Height > 10);
                // A worked case: X、Y\、Z splits only at the unescaped 、, giving the alternatives X
                // and Y、Z. So y、z matches the second one ignoring case, while Y alone matches
                // neither. Blank 2 types ABC against the case-checked abc, so it is expected
                // wrong.
                string[] typed = { "ＡＢＣ　 １２３", "ABC", "y、z", "Y" };
                for (int i = 0; i < typed.Length; i++)
                {
                    // The blank boxes are named from textBox1 upward, so index i fills blank i +
                    // 1.
                    TestExam.Find<TextBox>(screen, "textBox" + (i + 1)).Text = typed[i];
                }
                // The rightness asserted below is read from the answer table after this step, in
                // solution order.
                TestExam.Next(screen);
                // Full-width letters and digits and extra spaces are normalised; case counts only
                // with check_uplow; 、 splits alternatives unless written \、.
                Assert.Equal(new[] { true, false, true, false },
                    TrialExamDao.GetAnswerDao().GetAnswerByQuestionId(1).Select(a => a.Rightness));
            }
        }

        [Fact]
        public void BreakReturnsToTheListAndResumesWithTheAnswersKept()
        {
            TestExam.Create(TestExam.Sample);
            using (MainForm form = TestExam.Start())
            {
                QAMainPanel screen = TestExam.Begin(form, 0);
                // On question 1 this picks choice 2 and ticks the mark box; on question 2 it ticks
                // box 3, and then the course is broken off.
                TestExam.Find<RadioButton>(screen, "radioButton2").Checked = true;
                TestExam.Find<CheckBox>(screen, "chkCheck").Checked = true;
                TestExam.Next(screen);
                TestExam.Find<CheckBox>(screen, "checkBox3").Checked = true;
                TestExam.Click(screen, "btnBreak");

                DataGridView grid = TestExam.Find<DataGridView>(TestExam.Screen(form), "dgvCourse");
                string[] row = TestExam.Row(grid, 0);
                // Two of the three questions have been reached, and the status column shows the
                // break text.
                Assert.Equal("2問 / 3問", row[3]);
                Assert.Equal("一時中断", row[4]);
                // The remaining time shows 10分0秒, or 9分50秒 to 9分59秒 if some seconds ticked away
                // during the test.
                Assert.Matches("^(10分0|9分5[0-9])秒$", row[2]);

                // Resuming opens at question 2 with box 3 still ticked and box 1 clear; going back
                // shows question 1's choice and mark kept.
                screen = TestExam.Begin(form, 0);
                Assert.Equal("2問目 / 3問", TestExam.Find<Label>(screen, "labelQNum").Text);
                Assert.True(TestExam.Find<CheckBox>(screen, "checkBox3").Checked);
                Assert.False(TestExam.Find<CheckBox>(screen, "checkBox1").Checked);
                TestExam.Click(screen, "btnBack");
                Assert.Equal("1問目 / 3問", TestExam.Find<Label>(screen, "labelQNum").Text);
                Assert.True(TestExam.Find<RadioButton>(screen, "radioButton2").Checked);
                Assert.True(TestExam.Find<CheckBox>(screen, "chkCheck").Checked);
            }
        }
    }
}
