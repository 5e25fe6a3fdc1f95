using System;

namespace TrialExamCommon.Model
{
	/// <summary>
	/// 設定情報を定義するクラス
	/// </summary>
	public class Config : BaseModel
	{
		// 解説１
		protected String exposition1;

		// 解説２
		protected String exposition2;

		// タイトル
		protected String title;

		/// <summary>
		/// 解説１
		/// </summary>
		public String Exposition1
		{
			get
			{
				return exposition1;
			}
			set
			{
				exposition1 = value;
			}
		}

		/// <summary>
		/// 解説２
		/// </summary>
		public String Exposition2
		{
			get
			{
				return exposition2;
			}
			set
			{
				exposition2 = value;
			}
		}

		/// <summary>
		/// タイトル
		/// </summary>
		public String Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}
	}
}
