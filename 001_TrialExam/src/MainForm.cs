/*
 * Hosts the main window: on load it switches the course data access to read-only, points it at a
 * database file name and initializes a data table for each course before putting the course
 * selection panel in the main area. Closing asks for confirmation unless Program.HasException is
 * set, in which case the window closes without a prompt.
 */
using System;
using System.Windows.Forms;
using TrialExam.View.Panel;
using TrialExamCommon.DAO;

namespace TrialExam
{
    /// <summary>
    /// メイン画面
    /// </summary>
    public partial class MainForm : Form
    {
        public MainForm()
        {
            InitializeComponent();

            // アイコン取得
            Icon = TrialExam.Properties.Resources.trial_exam;
        }

        /// <summary>
        /// メイン画面ロード時イベント<br/>
        /// パネルコントロールにコース選択パネルを追加する
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // DB読み取り専用にする
            TrialExamDao.ReadOnlyFlg = true;
            // DBファイルのパスを設定
            TrialExamDao.ConnectionStr = "GaldaLin.db";
            // コース取得
            var list = TrialExamDao.GetCourseDao().GetCourses();
            // Each course gets InitDataTable before SelectCoursePanel is built below, because that
            // panel reads saved course state back through GetCourseFromDatatable.
            foreach (var course in list)
            {
                // コースコントロールに初期値セット
                TrialExamDao.GetCourseDao().InitDataTable(course);
            }

            // コース選択パネルをパネルコントロールに追加
            UserControl cPanel = new SelectCoursePanel();
            // Fill docking lets the panel take the whole area under the banner; the panel reaches
            // this form as Parent.Parent to set its caption and to close it.
            cPanel.Dock = DockStyle.Fill;
            pnlMain.Controls.Add(cPanel);

        }

        /// <summary>
        /// 終了時のイベント
        /// </summary>
        /// <param name="sender">This object.</param>
        /// <param name="e">Event arguments.</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 例外で終了する以外は終了確認のダイアログを出力
            if (!Program.HasException)
            {
                DialogResult result =
               MessageBox.Show("プログラムを終了します。よろしいですか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only No cancels the close; Yes lets it proceed.
                if (result == DialogResult.No)
                {
                    // キャンセルする
                    e.Cancel = true;
                }
            }
        }
    }
}
