using System;

namespace TrialExamCommon.Model
{
	/// <summary>
	/// ベース情報を定義するクラス
	/// </summary>
	public abstract class BaseModel
	{
		// ID
		protected Int32 id;

		// 作成日時
		protected DateTime createTime;

		// 最終更新日時
		protected DateTime lastUpdateTime;

		/// <summary>
		/// ID
		/// </summary>
		public Int32 Id
		{
			// Zero until a row's id is assigned; CourseDao uses 0 to stand for not found.
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// 作成日時
		/// </summary>
		public DateTime CreateTime
		{
			// Read-only, and nothing here assigns it, so it keeps its default value.
			get { return createTime; }
		}

		/// <summary>
		/// 最終更新日時
		/// </summary>
		public DateTime LastUpdateTime
		{
			get { return lastUpdateTime; }
		}
	}
}
