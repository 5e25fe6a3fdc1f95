/*
 * Reads and writes the config table through the connection shared in CommonDao. GetConfig copies
 * the columns into a new Config, leaving null columns at the model's defaults, and returns an
 * empty Config when the table has no rows. UpdateConfig and InsertConfig build SQL text with
 * single quotes doubled in text values, stamp DateTime.Now as text, and run it through
 * ExecuteQuery.
 */
using System;
using System.Text;
using System.Data.SQLite;

namespace TrialExamCommon.DAO.sqlite
{
	public class ConfigDao : CommonDao, IConfigDao
	{
		public ConfigDao()
			: base()
		{
		}

		/// <summary>
		/// コンフィグを取得する
		/// </summary>
		/// <returns>コンフィグ</returns>
		public TrialExamCommon.Model.Config GetConfig()
		{
			StringBuilder query = new StringBuilder();

			query.Append("SELECT");
			query.Append(" config_id");
			query.Append(" ,exposition1");
			query.Append(" ,exposition2");
			query.Append(" ,title");
			query.Append(" FROM");
			query.Append(" config");

			TrialExamCommon.Model.Config config = new TrialExamCommon.Model.Config();

			// connOpen also creates the command that the query below uses.
			connOpen();

			_cmd.CommandText = query.ToString();

			using (SQLiteDataReader reader = _cmd.ExecuteReader())
			{
				// With several rows, each row read overwrites the previous values, so the last row
				// wins.
				while (reader.Read())
				{
					config.Id = reader.GetInt32(0);
					if (!reader.IsDBNull(1))
					{
						config.Exposition1 = reader.GetString(1);
					}

					if (!reader.IsDBNull(2))
					{
						config.Exposition2 = reader.GetString(2);
					}

					if (!reader.IsDBNull(3))
					{
						config.Title = reader.GetString(3);
					}
				}
			}

			connClose();

			return config;
		}

		public void UpdateConfig(TrialExamCommon.Model.Config config)
		{
			StringBuilder query = new StringBuilder();
			query.Append("UPDATE config SET");
			// Exposition1 and Exposition2 must not be null here, while a null Title becomes an
			// empty string through ??.
			query.Append(" exposition1='" + config.Exposition1.Replace("'", "''") + "'");
			query.Append(" ,exposition2='" + config.Exposition2.Replace("'", "''") + "'");
			query.Append(" ,title='" + (config.Title ?? "").Replace("'", "''") + "'");
			query.Append(" ,last_update_time='" + DateTime.Now + "'");
			query.Append(" WHERE");
			query.Append(" config_id=" + config.Id);

			ExecuteQuery(query.ToString());
		}

		public void InsertConfig(TrialExamCommon.Model.Config config)
		{
			StringBuilder query = new StringBuilder();
			query.Append("INSERT INTO config");
			query.Append(" (exposition1, exposition2, title, create_time, last_update_time)");
			query.Append(" VALUES");
			query.Append(" ('" + config.Exposition1.Replace("'", "''") + "'");
			query.Append(" , '" + config.Exposition2.Replace("'", "''") + "'");
			query.Append(" , '" + (config.Title ?? "").Replace("'", "''") + "'");
			query.Append(" , '" + DateTime.Now + "'");
			query.Append(" , '" + DateTime.Now + "')");

			ExecuteQuery(query.ToString());
		}
	}
}
