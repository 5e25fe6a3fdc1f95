/*
 * Runs the main form as a single instance and sends any exception that reaches either global
 * handler to one routine. That routine shows an error box, appends a record to Log.txt under the
 * user's local application data folder, and exits. Both handlers set a flag first, which
 * HasException exposes.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace TrialExam
{
    static class Program
    {
        #region メンバ
        //二重起動防止用
        private static Mutex _mutex;
        
        //例外処理が実行されたかどうか
        private static bool _hasException;
        #endregion

        #region メソッド
        /// <summary>
        /// エントリ
        /// </summary>
        [STAThread]
        static void Main()
        {
            //二重起動防止
            bool createdNew;
            // The mutex is requested already owned, and createdNew comes back false when another
            // process holds a mutex with this name, which is how a second launch is detected.
            // Keeping it in a static field holds the reference while the form runs.
            _mutex = new Mutex(true, "TrialExam", out createdNew);
            if (!createdNew)
            {
                MessageBox.Show("アプリケーションが既に起動しています。", "エラー",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Both handlers are attached before Application.Run, so exceptions raised on the UI
            // thread and those unhandled in the current domain both reach ManageException.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            Thread.GetDomain().UnhandledException += new UnhandledExceptionEventHandler(Application_UnhandledException);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Applicationスレッドで発生した例外（未処理のみ）を処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">ThreadExceptionEventHanderに渡す情報</param>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            _hasException = true;
            ManageException(e.Exception);
        }

        /// <summary>
        /// 未処理の例外の処理
        /// </summary>
        /// <param name="sender">発生元</param>
        /// <param name="e">UnhandledExceptionEventHanderに渡す情報</param>
        private static void Application_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            _hasException = true;
            // ExceptionObject is typed as object, so when it is not an Exception only the flag is
            // set and nothing is shown or logged.
            Exception exception = e.ExceptionObject as Exception;
            if (exception != null)
            {
                ManageException(exception);
            }
        }

        /// <summary>
        /// 例外の処理、ログの記録
        /// </summary>
        /// <param name="e">Exception</param>
        private static void ManageException(Exception e)
        {
            //エラーが発生したときの処理
            try
            {
                // The Yes/No answer is ignored, and either choice goes on to logging and then
                // exit.
                MessageBox.Show("エラーが発生しました。製造元にお知らせください。\n\n" +
                            "【エラーメッセージ】\n" + e.Message,
                            "エラー", MessageBoxButtons.YesNo, MessageBoxIcon.Error);

                // Every error is appended to the same file, so it grows across runs. Any failure
                // to show the box, open the file or write is swallowed by the empty catch, and
                // finally still calls Application.Exit.
                string LogPath = Application.LocalUserAppDataPath + @"\Log.txt";

                using (StreamWriter sw = File.AppendText(LogPath))
                {
                    sw.WriteLine("\n----- エラー -----");
                    sw.WriteLine("時刻: " + DateTime.Now);
                    sw.WriteLine("メッセージ: " + e.Message);
                    sw.WriteLine("ソース: " + e.Source);
                    sw.WriteLine("詳細: \n" + e.StackTrace);
                    sw.Close();
                }
            }
            //ログの書き出しに失敗したとき
            catch (Exception)
            {
            }
            finally
            {
                //終了
                Application.Exit();
            }
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 例外処理が実行されたかどうか
        /// </summary>
        public static bool HasException
        {
            get { return _hasException; }
        }
        #endregion
    }
}
