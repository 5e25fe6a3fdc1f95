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
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(new[] { "Basics", "10分", "10分0秒", "0問 / 3問", "未実施" }, TestExam.Row(grid, 0));
                Assert.Equal(new[] { "Empty", "5分", "5分0秒", "0問 / 0問", "未実施" }, TestExam.Row(grid, 1));
                Assert.Equal("Sample", form.Text);
                Assert.NotNull(form.Icon);
            }
        }
    }
}
