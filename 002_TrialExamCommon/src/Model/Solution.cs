/*
 * Carries one answer choice of a question: its position, content text, whether that text is rich
 * text, a CheckUpLow flag and whether the choice is correct. Each property reads and writes its
 * protected field directly, with no checks.
 */
using System;

namespace TrialExamCommon.Model
{
	/// <summary>
	/// 解答情報を定義するクラス
	/// </summary>
	public class Solution : BaseModel
	{
		protected Int32 index;
		protected String content;
		protected bool isRichText;
		protected bool checkUpLow;
		protected bool rightness;

		// 解答Index
		public Int32 Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		// 内容
		public String Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value;
			}
		}

		// リッチテキスト
		public Boolean IsRichText
		{
			get
			{
				return isRichText;
			}
			set
			{
				isRichText = value;
			}
		}

		public Boolean CheckUpLow
		{
			get
			{
				return checkUpLow;
			}
			set
			{
				checkUpLow = value;
			}
		}

		// 正誤
		public Boolean Rightness
		{
			get
			{
				return rightness;
			}
			set
			{
				rightness = value;
			}
		}
	}
}
