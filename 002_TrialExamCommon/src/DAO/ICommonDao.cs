using System.Collections.Generic;
using System.Data.SQLite;


namespace TrialExamCommon.DAO
{
    /// <summary>
    /// 全DAOに共通のインターフェース
    /// </summary>
    public interface ICommonDao
    {
        /// <summary>
        /// トランザクション開始
        /// </summary>
        void beginTransaction();

        /// <summary>
        /// クエリの実行
        /// </summary>
        /// <param name="sql">SQL文</param>
        void ExecuteQuery(string sql);

        /// <summary>
        /// 指定テーブルの主キーの最大値を取得
        /// </summary>
        /// <param name="tableName">テーブル名</param>
        /// <returns>指定テーブルの主キーの最大値</returns>
        int GetMaxValue(string tableName);

        /// <summary>
        /// データベースの圧縮I/O削減処理
        /// </summary>        
        void CompactDataBase();

        /// <summary>
        /// 複数クエリの実行
        /// </summary>
        /// <param name="queries">実行するクエリのリスト</param>
        void ExecuteQueries(List<string> queries);
    }
}
