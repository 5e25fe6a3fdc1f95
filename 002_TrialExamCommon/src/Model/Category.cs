/*
 * Holds one row of the category table as filled by CategoryDao. Index maps to order_index, the
 * column by which CategoryDao orders its category lists.
 */
using System;

namespace TrialExamCommon.Model
{
    /// <summary>
    /// カテゴリーのデータモデルクラス
    /// </summary>
    public class Category : BaseModel
    {
        #region メンバ変数

        /// <summary>
        /// CategoryDao calls Replace on name, comment and note when it writes, so these must be set
        /// to non-null strings before an insert or update.
        /// </summary>
        protected int index;
        protected string name;
        protected string comment;
        protected string note;

        #endregion メンバ変数

        #region プロパティ

        /// <summary>
        /// 並び順のインデックス
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }
        /// <summary>
        /// カテゴリ名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 説明
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        /// <summary>
        /// メモ
        /// </summary>
        public string Note
        {
            get { return note; }
            set { note = value; }
        }
        #endregion プロパティ

        public Category()
        {
        }
    }
}
