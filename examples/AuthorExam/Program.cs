/*
 * Builds a fresh exam database at the given path and runs the authoring DAOs in order: config,
 * course, category, a single-choice question, an update to that question, then deleting the course
 * and compacting the file. Each step prints what it reads back. Order matters: ReadOnlyFlg and
 * ConnectionStr are set before any DAO call, the schema next to the executable runs first, and the
 * connection string is set again afterwards. The program exits with 2 when not given exactly one
 * argument and 0 after the last step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TrialExamCommon.DAO;
using TrialExamCommon.DAO.sqlite;
using TrialExamCommon.Model;

namespace AuthorExam
{
    /// <summary>
    /// Makes a new exam database from the shipped schema and writes an exam into it through the
    /// library's DAOs, printing what it reads back after each step.
    /// Usage: mono AuthorExam.exe FILE.db
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: AuthorExam.exe FILE.db");
                return 2;
            }
            string file = args[0];
            // Any existing file is removed so the schema runs on an empty database; File.Delete
            // does nothing when the file is absent.
            File.Delete(file);

            // A writable database: the schema runs in one transaction.
            TrialExamDao.ReadOnlyFlg = false;
            TrialExamDao.ConnectionStr = file;
            // Only lines that begin with "--" are dropped; an indented comment line is kept.
            string schema = string.Join("\n", File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"))
                .Where(line => !line.StartsWith("--")));
            // The text is split on ';' and blank pieces are dropped, so "CREATE A; CREATE B;"
            // yields two statements.
            new CommonDao().ExecuteQueries(schema.Split(';').Where(s => s.Trim().Length > 0).ToList());
            // ExecuteQueries disposes the shared connection, so connect again.
            TrialExamDao.ConnectionStr = file;

            TrialExamDao.GetConfigDao().InsertConfig(new Config { Title = "Sample exam", Exposition1 = "Choose a course.", Exposition2 = "Notes." });
            Console.WriteLine("config: " + TrialExamDao.GetConfigDao().GetConfig().Title);

            // Timer is in milliseconds: 600000 / 60000 prints "10 min". The returned Course
            // supplies the Id used by the question below.
            Course course = TrialExamDao.GetCourseDao().InsertCourse(new Course { Name = "Basics", Comment = "", Timer = 600000 });
            Console.WriteLine("course: " + course.Id + " " + course.Name + " " + course.Timer / 60000 + " min");

            Category category = TrialExamDao.GetCategoryCao().InsertCategory(new Category { Index = 1, Name = "Hardware", Comment = "", Note = "" });
            Console.WriteLine("category: " + category.Id + " " + category.Name);

            // Two choices with Index 1 and 2; only the second is marked right.
            Question question = new Question
            {
                CourseId = course.Id,
                CategoryId = category.Id,
                Title = "Byte",
                Content = @"{\rtf1\ansi How many bits are in a byte?}",
                Exposition = @"{\rtf1\ansi A byte is 8 bits.}",
                Type = QuestionType.SINGLE_CHOISE,
                Solutions = new List<Solution>
                {
                    new Solution { Index = 1, Content = "4" },
                    new Solution { Index = 2, Content = "8", Rightness = true },
                },
            };
            TrialExamDao.GetQuestionDao().InsertQuestion(question);
            Console.WriteLine("question: " + question.Id + " " + question.Title);

            // The same object gets a new title and a third choice before UpdateQuestion. The loop
            // then prints what is stored, such as "1.4, 2.8 (right), 3.16".
            question.Title = "Bits in a byte";
            question.Solutions.Add(new Solution { Index = 3, Content = "16" });
            TrialExamDao.GetQuestionDao().UpdateQuestion(question);
            foreach (Question read in TrialExamDao.GetQuestionDao().GetQuestionsByCourseId(course.Id))
            {
                Console.WriteLine("read back: " + read.Title + " [" +
                    string.Join(", ", read.Solutions.Select(s => s.Index + "." + s.Content + (s.Rightness ? " (right)" : ""))) + "]");
            }

            // The counts of all courses and all questions that remain are printed after the
            // delete.
            TrialExamDao.GetCourseDao().DeleteCourse(course);
            Console.WriteLine("courses after delete: " + TrialExamDao.GetCourseDao().GetCourses().Count +
                ", questions: " + TrialExamDao.GetQuestionDao().GetQuestions().Count);

            // The file size is read after compaction to show its effect.
            new CommonDao().CompactDataBase();
            Console.WriteLine("compacted: " + new FileInfo(file).Length + " bytes");
            return 0;
        }
    }
}
