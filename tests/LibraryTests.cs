/*
 * Calls the data-access layer directly against a new SQLite file in each test. Writable creates
 * the file and points the static TrialExamDao settings at it with writing allowed. Count then
 * reads tables back over its own connection rather than through the layer under test. The tests
 * cover saved answers and their order, authoring a question and deleting it with its course, and
 * reading questions with or without a course. They also cover course progress and reset, and the
 * rollback of a query batch that fails partway through.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using TrialExamCommon.DAO;
using TrialExamCommon.DAO.sqlite;
using TrialExamCommon.Model;
using Xunit;

namespace TrialExam.Tests
{
    public class LibraryTests
    {
        /// <summary>Opens the test's database writable, as an authoring caller does.</summary>
        private static string Writable(IEnumerable<object> rows)
        {
            // The file must exist before the connection string points at it; ReadOnlyFlg is
            // cleared so inserts and updates are allowed.
            string path = TestExam.Create(rows);
            TrialExamDao.ReadOnlyFlg = false;
            TrialExamDao.ConnectionStr = path;
            return path;
        }

        private static long Count(string path, string sql)
        {
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                // SQLite returns COUNT(*) as a 64-bit integer, so the cast is to long.
                return (long)new SQLiteCommand(sql, conn).ExecuteScalar();
            }
        }

        private static Answer Choice(int question, int solution)
        {
            return new Answer { QuestionId = question, SolutionId = solution, Rightness = true };
        }

        [Fact]
        public void SavedAnswersComeBackInOrderAndSavingAgainReplacesThem()
        {
            Writable(TestExam.Sample);
            AnswerDao answers = TrialExamDao.GetAnswerDao();
            // Answers for question 2 are saved before question 1's, yet GetQuestions(1) lists them
            // as 1 then 2.
            answers.UpdateAnswer(new List<Answer> { Choice(2, 3), Choice(2, 5) }, 1);
            answers.UpdateAnswer(Choice(1, 1), 0);
            Assert.Equal(new[] { 1, 2 }, answers.GetQuestions(1));
            Assert.Equal(new[] { 3, 5 }, answers.GetAnswerByQuestionId(2).Select(a => a.SolutionId));

            // Saving question 2 again with only solution 4 replaces solutions 3 and 5 rather than
            // adding to them.
            answers.UpdateAnswer(new List<Answer> { Choice(2, 4) }, 1);
            Assert.Equal(new[] { 4 }, answers.GetAnswerByQuestionId(2).Select(a => a.SolutionId));
            Assert.Equal(2, answers.GetQuestionIdByIndex(1, 1));
            Assert.Equal(2, TrialExamDao.GetCourseDao().GetVisitedQuestionCount(1));
        }

        [Fact]
        public void AuthoringWritesAQuestionWithItsSolutionsAndDeletesItWithTheCourse()
        {
            // An empty row list leaves the course table empty, so GetMaxValue gives 0; it runs
            // between connOpen and connClose.
            string path = Writable(new string[0]);
            CommonDao common = new CommonDao();
            common.connOpen();
            Assert.Equal(0, common.GetMaxValue("course"));
            common.connClose();
            Course course = TrialExamDao.GetCourseDao().InsertCourse(new Course { Name = "Basics", Comment = "", Timer = 600000 });
            Category category = TrialExamDao.GetCategoryCao().InsertCategory(new Category { Index = 1, Name = "Hardware", Comment = "", Note = "" });
            Question question = TrialExamDao.GetQuestionDao().InsertQuestion(new Question
            {
                CourseId = course.Id, CategoryId = category.Id, Title = "Byte", Content = TestExam.Rtf("Bits?"), Exposition = TestExam.Rtf("8."),
                Type = QuestionType.SINGLE_CHOISE,
                Solutions = new List<Solution> { new Solution { Index = 2, Content = "8", Rightness = true }, new Solution { Index = 1, Content = "4" } },
            });

            Question read = TrialExamDao.GetQuestionDao().GetQuestionsByCourseId(course.Id).Single();
            Assert.Equal(question.Id, read.Id);
            Assert.Equal(new[] { "4", "8" }, read.Solutions.Select(s => s.Content));
            Assert.Equal(new[] { false, true }, read.Solutions.Select(s => s.Rightness));

            // Deleting the course removes its mapping, questions and solutions, but the category
            // row stays.
            TrialExamDao.GetCourseDao().DeleteCourse(course);
            foreach (string table in new[] { "course", "course_qa_mapping", "question", "solution" })
            {
                Assert.Equal(0L, Count(path, "SELECT COUNT(*) FROM " + table));
            }
            Assert.Equal(1L, Count(path, "SELECT COUNT(*) FROM category"));
        }

        [Fact]
        public void QuestionsAreReadWithOrWithoutACourse()
        {
            // Question 4 is added with a solution but no course_qa_mapping row.
            Writable(TestExam.Sample.Concat(new object[] { TestExam.Question(4, 4, 1, 1, "Unmapped", "None."), TestExam.Solution(8, 4, 1, "Yes", true) }));
            QuestionDao questions = TrialExamDao.GetQuestionDao();
            List<Question> all = questions.GetQuestions();
            Assert.Equal(new[] { 1, 2, 3, 4 }, all.Select(q => q.Id));
            // The unmapped question reads with course 0 and comes last, after the three sample
            // questions.
            Assert.Equal(new[] { 1, 1, 1, 0 }, all.Select(q => q.CourseId));
            Assert.Equal(new[] { 2, 3, 2, 1 }, all.Select(q => q.Solutions.Count));

            Question unmapped = questions.GetQuestionById(4);
            Assert.Equal("Q4", unmapped.Title);
            Assert.Equal(0, unmapped.CourseId);
            Assert.Equal("Yes", unmapped.Solutions.Single().Content);
        }

        [Fact]
        public void CourseProgressIsWrittenAndReset()
        {
            string path = Writable(TestExam.Sample);
            CourseDao courses = TrialExamDao.GetCourseDao();
            Course course = courses.GetCourseById(1);
            course.RemainTime = TimeSpan.FromSeconds(90);
            course.Status = CourseStateType.INTERRUPT;
            // Remaining time and status are written by two separate calls, one field each.
            courses.UpdateReminTime(course);
            courses.UpdateState(course);
            course = courses.GetCourseById(1);
            Assert.Equal(TimeSpan.FromSeconds(90), course.RemainTime);
            Assert.Equal(CourseStateType.INTERRUPT, course.Status);

            // ResetCourse puts the remaining time back to the course's 10 minutes and its status
            // back to NOT_OPERATION.
            courses.ResetCourse(course);
            course = courses.GetCourseById(1);
            Assert.Equal(TimeSpan.FromMinutes(10), course.RemainTime);
            Assert.Equal(CourseStateType.NOT_OPERATION, course.Status);
        }

        [Fact]
        public void QueriesThatFailPartWayAreRolledBackTogether()
        {
            string path = Writable(TestExam.Sample);
            string message = null;
            TestExam.OnNextDialog(box => message = TestExam.Answer(box, DialogResult.OK));
            // The first insert is valid and the second names a missing table. The error surfaces
            // as a dialog naming that table, and the category count stays at the sample's 2, so
            // the first insert was undone too.
            new CommonDao().ExecuteQueries(new List<string>
            {
                "INSERT INTO category VALUES (3, 3, 'Network', '', '', '', '')",
                "INSERT INTO no_such_table VALUES (1)",
            });
            Assert.Contains("no_such_table", message);
            Assert.Equal(2L, Count(path, "SELECT COUNT(*) FROM category"));
        }
    }
}
