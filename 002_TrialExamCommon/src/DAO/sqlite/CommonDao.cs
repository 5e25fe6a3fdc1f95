/*
 * Keeps one SQLite connection, command and transaction in static fields shared by every DAO
 * instance, and gives subclasses the open, close, transaction and execute steps they build on. The
 * constructor copies the current state from TrialExamDao and builds a connection only when none
 * exists, while createConnection rebuilds it and test-opens it to check the file. connOpen creates
 * a new command each time it opens a closed connection and connClose disposes it, so _cmd is
 * usable only between those calls or after beginTransaction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;

namespace TrialExamCommon.DAO.sqlite
{
	public class CommonDao : ICommonDao
	{
		// プロバイダ名
		public static string _providerName;

		// 接続文字列
		public static string _connectionStr;

		// 接続オブジェクトを保持するための変数
		public static SQLiteConnection _conn = null;

		// コマンドオブジェクトを保持するための変数
		public static SQLiteCommand _cmd = null;

		// トランザクションを保持するための変数
		public static SQLiteTransaction _transaction = null;

		public CommonDao()
		{
			_providerName = TrialExamDao.ProviderName;

			_connectionStr = TrialExamDao.ConnectionStr;
			_conn = TrialExamDao.Conn;
			_cmd = TrialExamDao.Cmd;
			_transaction = TrialExamDao.Transaction;

			if (_conn == null)
			{
				SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
				// ReadOnlyFlg from TrialExamDao decides whether the connection string opens the
				// file read-only.
				sb.ReadOnly = TrialExamDao.ReadOnlyFlg;
				sb.DataSource = _connectionStr;
				_conn = new SQLiteConnection(sb.ConnectionString);
			}
		}

		public static void createConnection()
		{
			_connectionStr = TrialExamDao.ConnectionStr;

			SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
			sb.ReadOnly = TrialExamDao.ReadOnlyFlg;

			sb.DataSource = _connectionStr;
			_conn = new SQLiteConnection(sb.ConnectionString);

			try
			{
				// Opening is the only check made; any failure becomes an ApplicationException
				// saying the file is not a database, and on success the connection is closed
				// again.
				_conn.Open();
			}
			catch (Exception e)
			{
				throw new TrialExamCommon.Model.ApplicationException("データベースファイルではありません。", e);
			}

			_conn.Close();
		}

		/// <summary>
		/// 接続の開始を行う
		/// </summary>
		public void connOpen()
		{
			if (_conn.State == System.Data.ConnectionState.Closed)
			{
				_conn.Open();
				_cmd = _conn.CreateCommand();
			}
		}

		/// <summary>
		/// 接続を閉じる
		/// </summary>
		public void connClose()
		{
			if (_conn.State == System.Data.ConnectionState.Open)
			{
				_conn.Close();
				_cmd.Dispose();
			}
		}

		public void beginTransaction()
		{
			if (_conn.State == System.Data.ConnectionState.Closed)
			{
				connOpen();
				_cmd = _conn.CreateCommand();
			}

			// A transaction with no Connection has already ended, so a new one is started; a live
			// one is reused by later calls.
			if (_transaction == null || _transaction.Connection == null)
			{
				_transaction = _conn.BeginTransaction();
			}
		}

		/// <summary>
		/// SQLを実行する
		/// </summary>
		/// <param name="sql">実行するクエリ</param>
		public void ExecuteQuery(string sql)
		{
			// flg records whether this call opened the connection, so the call closes only what it
			// opened and an open transaction's connection stays open.
			bool flg = false;
			if (_conn.State == System.Data.ConnectionState.Closed)
			{
				connOpen();
				flg = true;
			}

			try
			{
				_cmd.CommandText = sql;
				_cmd.ExecuteNonQuery();
			}
			finally
			{
				if (flg)
				{
					connClose();
				}
			}
		}

		/// <summary>
		/// Runs on the current command without opening the connection, so the caller must already
		/// have it open, as InsertCourse does inside its transaction.
		/// </summary>
		public int GetMaxValue(string tableName)
		{
			int maxValue = 0;
			// MAX on an empty table returns DBNull, which gives 0.
			_cmd.CommandText = "SELECT MAX(" + tableName + "_id) FROM " + tableName;

			// A positive maximum is returned as int, e.g. 12 gives 12; any other result leaves 0.
			if (_cmd.ExecuteScalar() is long max && max > 0)
			{
				maxValue = (int)max;
			}

			return maxValue;
		}

		public void CompactDataBase()
		{
			connOpen();

			_cmd.CommandText = "VACUUM";
			_cmd.ExecuteNonQuery();

			connClose();
		}

		public void ExecuteQueries(List<string> queries)
		{
			connOpen();
			_cmd = _conn.CreateCommand();
			// All queries share one local transaction: a SQLiteException rolls all of them back
			// and is shown in a message box, not rethrown.
			SQLiteTransaction transaction = _conn.BeginTransaction();

			try
			{
				foreach (string query in queries)
				{
					_cmd.CommandText = query;
					_cmd.ExecuteNonQuery();
				}
				transaction.Commit();
			}
			catch (SQLiteException error)
			{
				transaction.Rollback();
				MessageBox.Show(error.ToString(), "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				// The static connection is disposed here as well, so later use needs a new
				// connection, such as one made by createConnection.
				connClose();
				_cmd.Dispose();
				_conn.Dispose();
			}
		}
	}
}
