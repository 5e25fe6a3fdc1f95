/*
 * Runs the sample course to its end with one right answer and two wrong ones, then checks the
 * result screen. It covers the summary grid's overall and per-category scores and the per-question
 * table. Opening a question from the table must return to the same result panel object. Once the
 * course is done, its row in the course list reads as finished and leads back to the result.
 */
using System.Linq;
using System.Windows.Forms;
using TrialExam.View.Panel;
using Xunit;

namespace TrialExam.Tests
{
    public class ResultTests
    {
        [Fact]
        public void ResultCountsEachCategoryAndOpensEachQuestion()
        {
            TestExam.Create(TestExam.Sample);
            using (MainForm form = TestExam.Start())
            {
                QAMainPanel screen = TestExam.Begin(form, 0);
                TestExam.Find<RadioButton>(screen, "radioButton1").Checked = true;
                // Question 2 gets only box 1 and question 3 a lower-case x in blank 2, so only
                // question 1 is right.
                TestExam.Next(screen);
                TestExam.Find<CheckBox>(screen, "checkBox1").Checked = true;
                TestExam.Next(screen);
                TestExam.Find<TextBox>(screen, "textBox1").Text = "abc 123";
                TestExam.Find<TextBox>(screen, "textBox2").Text = "x";
                TestExam.Next(screen);
                TestExam.Click(TestExam.Screen(form), "btnConfirm");
                TestExam.Click(TestExam.Screen(form), "btnResult");

                ResultPanel result = Assert.IsType<ResultPanel>(TestExam.Screen(form));
                DataGridView graph = TestExam.Find<DataGridView>(result, "dgvGraph");
                // One right out of three shows as 33%; Hardware holds question 1 and Software the
                // other two.
                Assert.Equal(new[] { "総合成績", "1/3", "33%" }, TestExam.Row(graph, 0));
                Assert.Equal(new[] { "Hardware", "1/1", "100%" }, TestExam.Row(graph, 1));
                Assert.Equal(new[] { "Software", "0/2", "0%" }, TestExam.Row(graph, 2));
                DataGridView table = TestExam.Find<DataGridView>(result, "dgvResult");
                Assert.Equal(new[] { "1", "1", "1", "○", "The CPU runs them." }, TestExam.Row(table, 0));
                // Only some of the right boxes is wrong.
                Assert.Equal(new[] { "2", "1", "1,3", "×" }, TestExam.Row(table, 1).Take(4));
                // Text answers list each blank as 【n】 plus its text, joined by \n; the right
                // answer shows X、Y、Z without the backslash.
                Assert.Equal(new[] { "3", "【1】abc 123\n【2】x", "【1】abc 123\n【2】X、Y、Z", "×" }, TestExam.Row(table, 2).Take(4));

                TestExam.ClickLink(result, "dgvResult", "dgvResult_CellContentClick", 1);
                QuestionViewPanel view = Assert.IsType<QuestionViewPanel>(TestExam.Screen(form));
                Assert.Equal("あなたの解答：1", TestExam.Find<Label>(view, "labelAnswer").Text);
                Assert.Equal("正解：1,3", TestExam.Find<Label>(view, "labelRightAnswer").Text);
                TestExam.Click(view, "btnResult");
                // The result screen is the same instance as before, not a rebuilt one.
                Assert.Same(result, TestExam.Screen(form));

                TestExam.Click(result, "btnCourse");
                Assert.Equal("実施済み", TestExam.Row(TestExam.Find<DataGridView>(TestExam.Screen(form), "dgvCourse"), 0)[4]);
                // The finished course's link now opens its result rather than a question.
                TestExam.ClickLink(TestExam.Screen(form), "dgvCourse", "dgvCourse_CellContentClick", 0);
                Assert.IsType<ResultPanel>(TestExam.Screen(form));
            }
        }
    }
}
