/*
 * Carries one question between the data layer and the forms: its position, owning course and
 * category, title, body text, explanation, QuestionType and its list of Solution objects. Each
 * property reads and writes its protected field directly, with no checks. Solutions returns the
 * list itself, so changes made through it show in the question.
 */
using System;
using System.Collections.Generic;

namespace TrialExamCommon.Model
{
	/// <summary>
	/// 問題を受けるクラス
	/// </summary>
	public class Question : BaseModel
	{
		protected Int32 index;
		protected Int32 courseId;
		protected Int32 categoryId;
		protected String title;
		protected String content;
		protected String exposition;
		protected QuestionType type;
		/// <summary>
		/// Stays null until Solutions is set.
		/// </summary>
		protected List<Solution> solutions;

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

		// コースID
		public Int32 CourseId
		{
			get
			{
				return courseId;
			}
			set
			{
				courseId = value;
			}
		}

		// カテゴリーID
		public Int32 CategoryId
		{
			get
			{
				return categoryId;
			}
			set
			{
				categoryId = value;
			}
		}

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

		// 解説
		public String Exposition
		{
			get
			{
				return exposition;
			}
			set
			{
				exposition = value;
			}
		}

		// タイプ
		public QuestionType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		// 解答のリスト
		public List<Solution> Solutions
		{
			get
			{
				return solutions;
			}
			set
			{
				solutions = value;
			}
		}
	}
}
