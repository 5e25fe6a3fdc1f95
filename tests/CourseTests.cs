/*
 * Checks how the course list starts a course through the link cell of its grid row. A course
 * without questions only shows a message box. A course with questions opens an option dialog,
 * where Cancel keeps the list and OK with no time limit opens the first question. The Common flags
 * at index 0 follow the first course: isFirst stays true after Cancel and turns false after OK,
 * and isNoLimit records the untimed choice.
 */
using System.Windows.Forms;
using TrialExam.View.Panel;
using Xunit;

namespace TrialExam.Tests
{
    public class CourseTests
    {
        [Fact]
        public void StartingACourseAsksForItsOptionsOnceAndNeedsQuestions()
        {
            TestExam.Create(TestExam.Sample);
            using (MainForm form = TestExam.Start())
            {
                string message = null;
                // The dialog handler is registered before the click that raises the box; it
                // answers OK and keeps the box's text.
                TestExam.OnNextDialog(box => message = TestExam.Answer(box, DialogResult.OK));
                // Row 1 is the course with no questions mapped to it.
                TestExam.ClickLink(TestExam.Screen(form), "dgvCourse", "dgvCourse_CellContentClick", 1);
                Assert.Equal("出題できる問題がありません", message);

                // Cancel in the option dialog leaves the list.
                TestExam.OnNextDialog(dialog => TestExam.Click(dialog, "btnCancel"));
                // The option dialog is still offered, because the cancelled start did not clear
                // isFirst.
                TestExam.ClickLink(TestExam.Screen(form), "dgvCourse", "dgvCourse_CellContentClick", 0);
                Assert.IsType<SelectCoursePanel>(TestExam.Screen(form));
                Assert.True(Common.isFirst[0]);

                // OK with no time limit opens the first question, untimed.
                TestExam.OnNextDialog(dialog =>
                {
                    TestExam.Find<CheckBox>(dialog, "chkNoLimit").Checked = true;
                    TestExam.Click(dialog, "btnOK");
                });
                TestExam.ClickLink(TestExam.Screen(form), "dgvCourse", "dgvCourse_CellContentClick", 0);
                QAMainPanel question = Assert.IsType<QAMainPanel>(TestExam.Screen(form));
                Assert.Equal("1問目 / 3問", TestExam.Find<Label>(question, "labelQNum").Text);
                Assert.True(Common.isNoLimit[0]);
                Assert.False(Common.isFirst[0]);
            }
        }
    }
}
