using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TrialExam.View.Panel;
using TrialExamCommon.DAO;

namespace TrialExam.Tests
{
    /// <summary>
    /// Builds a GaldaLin.db from the shipped schema and the test's own rows, in a new working
    /// folder, and resets the static state that the program and its DAOs keep between screens.
    /// </summary>
    static class TestExam
    {
        static TestExam()
        {
            // An error in a screen's handler reaches the test instead of an error dialog.
            Application.ThreadException += (s, e) => error = e.Exception;
        }

        private static Exception error;

        /// <summary>Lets the screens handle their messages, and fails with any error they raised.</summary>
        public static void DoEvents()
        {
            Application.DoEvents();
            Exception raised = error;
            error = null;
            if (raised != null)
            {
                throw new InvalidOperationException(raised.Message, raised);
            }
        }

        /// <summary>Course 1 (10 minutes): single choice, multiple choice and text input over two
        /// categories. Course 2 (5 minutes): no questions.</summary>
        public static readonly object[] Sample =
        {
            "INSERT INTO config VALUES (1, 'Choose a course.', 'Notes.', 'Sample', '', '')",
            "INSERT INTO course VALUES (1, 'Basics', '', 600000, 'False', 600000, 0, '', '')",
            "INSERT INTO course VALUES (2, 'Empty', '', 300000, 'False', 300000, 0, '', '')",
            "INSERT INTO category VALUES (1, 1, 'Hardware', '', '', '', '')",
            "INSERT INTO category VALUES (2, 2, 'Software', '', '', '', '')",
            Question(1, 1, 1, 1, "Which unit runs instructions?", "The CPU runs them."),
            Question(2, 2, 2, 0, "Choose the OS functions.", "Memory and files."),
            Question(3, 3, 2, 2, "Fill in the blanks.", "abc 123 and X."),
            Solution(1, 1, 1, "CPU", true), Solution(2, 1, 2, "Disk", false),
            Solution(3, 2, 1, "Memory", true), Solution(4, 2, 2, "Spreadsheet", false), Solution(5, 2, 3, "Files", true),
            Solution(6, 3, 1, "abc 123", true), Solution(7, 3, 2, "X、Y\\、Z", true, true),
            "INSERT INTO course_qa_mapping VALUES (1, 1), (1, 2), (1, 3)",
        };

        public static string Rtf(string text)
        {
            return @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs22 " + text + "}";
        }

        public static SQLiteCommand Question(int id, int index, int category, int type, string content, string exposition)
        {
            return Insert("question", id, index, category, "Q" + id, Rtf(content), Rtf(exposition), type, "", "");
        }

        public static SQLiteCommand Solution(int id, int question, int index, string content, bool right, bool checkUpLow = false)
        {
            return Insert("solution", id, question, index, "False", content, checkUpLow.ToString(), right.ToString(), "", "");
        }

        private static SQLiteCommand Insert(string table, params object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand("INSERT INTO " + table + " VALUES (" + string.Join(", ", values.Select((v, i) => "@p" + i)) + ")");
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }

        /// <summary>
        /// Makes GaldaLin.db in a new working folder from SQL texts and commands, and returns its path.
        /// </summary>
        public static string Create(IEnumerable<object> rows)
        {
            error = null;
            string dir = Path.Combine(Path.GetTempPath(), "trialexam-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            string path = Path.Combine(dir, "GaldaLin.db");
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + path))
            {
                conn.Open();
                foreach (object row in new[] { schema }.Concat(rows))
                {
                    // Sample's commands are used again by later tests, so they are not disposed.
                    SQLiteCommand cmd = row as SQLiteCommand ?? new SQLiteCommand((string)row);
                    cmd.Connection = conn;
                    cmd.ExecuteNonQuery();
                }
            }
            Reset();
            return path;
        }

        /// <summary>
        /// Clears the in-memory answer and course tables and the program's per-course arrays.
        /// </summary>
        public static void Reset()
        {
            TrialExamDao.GetAnswerDao();
            TrialExamDao.GetCourseDao();
            foreach (string name in new[] { "answerDataTable", "courseDataTable" })
            {
                ((DataTable)typeof(TrialExamDao).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            }
            Common.qNumArray = null;
            Common.cNum = -1;
        }

        /// <summary>
        /// Shows the main window on the database in the working folder; errors in its screens reach
        /// the test through DoEvents, not Program's handlers.
        /// </summary>
        public static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            DoEvents();
            return form;
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single(c => c is T && c.Visible);
        }

        /// <summary>The screen that shows in the main window's panel.</summary>
        public static Control Screen(MainForm form)
        {
            DoEvents();
            return Find<Panel>(form, "pnlMain").Controls.Cast<Control>().Single(c => c.Visible && !c.IsDisposed);
        }

        public static void Click(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
            DoEvents();
        }

        /// <summary>
        /// Clicks a link cell of a grid: the grid raises CellContentClick only from the mouse,
        /// so its handler on the screen is called as the grid would.
        /// </summary>
        public static void ClickLink(Control screen, string grid, string handler, int row)
        {
            screen.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(screen, new object[] { Find<DataGridView>(screen, grid), new DataGridViewCellEventArgs(0, row) });
            DoEvents();
        }

        /// <summary>
        /// Runs the action on the next modal window (a dialog or a message box) once it shows.
        /// </summary>
        public static void OnNextDialog(Action<Form> action)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                timer.Dispose();
                action(dialog);
            };
            timer.Start();
        }

        /// <summary>Gives a message box its answer and returns its text.</summary>
        public static string Answer(Form box, DialogResult result)
        {
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.DialogResult = result;
            return text;
        }

        /// <summary>
        /// Starts a course from the list as a click on its name does, once its options are chosen.
        /// </summary>
        public static QAMainPanel Begin(MainForm form, int row)
        {
            Common.isFirst[row] = false;
            ClickLink(Screen(form), "dgvCourse", "dgvCourse_CellContentClick", row);
            return (QAMainPanel)Screen(form);
        }

        /// <summary>Presses 次へ: ButtonEx takes a second press within the double-click time as a
        /// double click, so the test waits that long first.</summary>
        public static void Next(Control screen)
        {
            System.Threading.Thread.Sleep(SystemInformation.DoubleClickTime + 50);
            Click(screen, "btnNext");
        }

        /// <summary>Cells of a grid row as text.</summary>
        public static string[] Row(DataGridView grid, int row)
        {
            return grid.Rows[row].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray();
        }
    }
}
