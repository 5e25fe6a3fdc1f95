/*
 * Shows Rich Text content in a grid by overlaying one RichTextBoxEx control on each row's cell in
 * the column named by RichTextColumn. OnRowsAdded creates a hidden box per new row, loads the cell
 * value as RTF and grows the row to fit it. OnCellPainting moves each box over its cell and shows
 * it. OnRowStateChanged hides boxes for rows that are not displayed. The style, colour and height
 * overrides keep each box matched to its row. richTextBoxList is indexed by row index, so
 * RichTextColumn must name an existing column before rows are added or painted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace TrialExamCommon.Compornent
{
    public class DataGridViewEx : DataGridView
    {

        /// <summary>
        /// Win32 SendMessage with int parameters. Here it is only sent EM_GETTHUMB, which returns
        /// the position of the vertical scroll box of an edit or rich edit control.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.DLL", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);
        private const uint EM_GETTHUMB = 0xbe;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// リソースのクリーンアップ
        /// </summary>
        /// <param name="disposing">常に true がマネージ リソースのみ破棄する場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// One box per row, kept in row order: the box at position i belongs to Rows[i]. Every
        /// handler below relies on that match.
        /// </summary>
        List<RichTextBox> richTextBoxList = new List<RichTextBox>();

        /// <summary>RichTextBoxのカラム名 </summary>
        private string richTextColumn;
        /// <summary>
        /// Column name passed to Cells[...] to find the column whose cells are covered by boxes.
        /// Setting it repaints the grid.
        /// </summary>
        public string RichTextColumn
        {
            set
            {
                richTextColumn = value;
                this.Invalidate();
            }
            get
            {
                return richTextColumn;
            }
        }
        /// <summary>RichTextBoxが配置されているカラムのインデックス </summary>
        private int richTextColumnIndex;

        /// <summary>
        /// RichTextBoxが配置されているカラムのインデックス
        /// </summary>
        public int RichTextColumnIndex
        {
            // The stored index is recomputed from RichTextColumn on every OnCellPainting and
            // OnRowsAdded, so a value set here lasts only until the next such call.
            set
            {
                richTextColumnIndex = value;
                this.Invalidate();
            }
            get { return richTextColumnIndex; }
        }

        /// <summary>
        /// Initial height of each new box before its RTF is measured. Rows with a null cell value
        /// keep this height.
        /// </summary>
        private int richTextColumnHeight = 30;
        /// <summary>
        /// RichTextBoxタイプのセルの高さ
        /// </summary>
        public int RichTextColumnHeight
        {
            set
            {
                richTextColumnHeight = value;
                this.Invalidate();
            }
            get { return richTextColumnHeight; }
        }

        public DataGridViewEx()
            : base()
        {
            InitializeComponent();
        }

        #region EventHandlerEvent override

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            // Each box takes the grid's BackgroundColor, reached through the row's index in
            // richTextBoxList.
            foreach (DataGridViewRow Row in Rows)
            {
                richTextBoxList[Row.Index].BackColor = this.BackgroundColor;
            }
        }

        protected override void OnCellStyleChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellStyleChanged(e);
            // The early return covers an empty grid and header cells, whose row index is -1.
            if (this.Rows.Count < 1 || e.RowIndex < 0) return;
            // The box colour follows the style of its cell in the rich text column, not the style
            // of the cell that raised the event.
            richTextBoxList[e.RowIndex].BackColor = this.Rows[e.RowIndex].Cells[this.richTextColumnIndex].Style.BackColor;
        }

        protected override void OnRowHeightChanged(DataGridViewRowEventArgs e)
        {
            base.OnRowHeightChanged(e);
            // Skips rows that have no box yet. For example, with 3 boxes a row with index 3 needs
            // a count of 4 and returns. OnRowsAdded adds the box before it sets the row height, so
            // that height change does reach the box.
            if (richTextBoxList.Count < e.Row.Index + 1) return;
            richTextBoxList[e.Row.Index].Height = e.Row.Height;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (Rows.Count == 0) return;
            // The column index is resolved by name through row 0, so it stays current if columns
            // are reordered.
            richTextColumnIndex = Rows[0].Cells[RichTextColumn].ColumnIndex;
            if (e.ColumnIndex == richTextColumnIndex && e.RowIndex >= 0)
            {
                Rectangle cellRect;
                // A cell that reaches past the grid's bottom edge is clipped. For example, with
                // Y=280, Height=40 and a grid Height of 300, 320 > 300, so the box height becomes
                // 300-280-1 = 19.
                if (e.CellBounds.Y + e.CellBounds.Height > this.Height)
                    cellRect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, this.Height - e.CellBounds.Y - 1);
                else
                    cellRect = new Rectangle(e.CellBounds.X, e.CellBounds.Y, e.CellBounds.Width - 1, e.CellBounds.Height - 1);
                // The box is placed one pixel narrower and shorter than the cell, then shown.
                // Painting is the only place that shows a box.
                richTextBoxList[e.RowIndex].Bounds = cellRect;
                richTextBoxList[e.RowIndex].Visible = true;
            }
        }

        protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
        {
            base.OnRowsAdded(e);
            // Returns when the event carries no rows and the new-row placeholder is enabled.
            if (AllowUserToAddRows && e.RowCount == 0) return;
            richTextColumnIndex = Rows[0].Cells[RichTextColumn].ColumnIndex;

            // One box is created for each added row.
            for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
            {
                // Boxes start hidden. OnCellPainting positions and shows them once their cell is
                // drawn.
                RichTextBox richTextBox = new RichTextBoxEx();
                richTextBox.Name = "rtbCell" + rowIndex;
                richTextBox.Visible = false;
                richTextBox.Height = richTextColumnHeight;
                richTextBox.Width = Columns[richTextColumnIndex].Width;
                richTextBox.BorderStyle = BorderStyle.None;
                richTextBox.BackColor = Rows[rowIndex].Cells[richTextColumnIndex].Style.BackColor;
                Controls.Add(richTextBox);
                richTextBoxList.Add(richTextBox);
                // A null cell value leaves the box empty, scrollable and editable. Otherwise the
                // value's string is loaded as RTF.
                if (Rows[rowIndex].Cells[richTextColumnIndex].Value != null)
                {
                    richTextBox.Rtf = Rows[rowIndex].Cells[richTextColumnIndex].Value.ToString();
                    //Rowの高さを再計算する
                    richTextBox.Focus();
                    richTextBox.Select(richTextBox.Text.Length, 0);
                    richTextBox.ScrollToCaret();
                    // With the caret at the end, the scroll thumb position shows how far the
                    // content reaches past the box. For example, a height of 30 and a thumb of 45
                    // give a row height of 76.
                    Rows[rowIndex].Height = richTextBox.Height
                        + SendMessage(richTextBox.Handle, EM_GETTHUMB, 0, 0) + 1;
                    richTextBox.Select(0, 0);
                    // After measuring, the caret goes back to the start, and scroll bars are
                    // removed and editing is turned off, so the box only displays.
                    richTextBox.ScrollBars = RichTextBoxScrollBars.None;
                    richTextBox.ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// 行の状態が変化したときに発生,非表示のRichTextBoxを調整
        /// </summary>
        /// <param name="rowIndex">行のインデックス</param>
        /// <param name="e">状態</param>
        protected override void OnRowStateChanged(int rowIndex, DataGridViewRowStateChangedEventArgs e)
        {
            base.OnRowStateChanged(rowIndex, e);
            // Rows with a negative index, such as shared rows, are ignored. A box is visible only
            // while its row has the Displayed state.
            if (e.Row.Index < 0) return;
            if (e.Row.Index < this.richTextBoxList.Count)
                this.richTextBoxList[e.Row.Index].Visible = (e.Row.State & DataGridViewElementStates.Displayed) != 0;
        }

        #endregion
    }
}
