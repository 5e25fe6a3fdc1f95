/*
 * Draws each data cell of a grid itself, as wrapped black text on a white box with a gray border,
 * and sizes each row to fit its tallest wrapped cell text. OnCellPainting finds the cell's font
 * and alignment by falling back from the cell style to the column default and then to the grid
 * default, and turns the alignment into a StringFormat. OnRowsAdded and OnCellValueChanged call
 * GetRowHeight, which measures every cell's formatted value at its cell width and sets the row's
 * minimum and actual height. Header cells and link columns keep the grid's own painting.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TrialExamCommon.Compornent
{
	/// <summary>
	/// DataGridViewにテキストフィールドを付与して、改行や折り返しを制御するクラス
	/// </summary>
	public class DataGridViewTextEx : DataGridView
	{
		private IContainer components;

		public DataGridViewTextEx() : base()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adding the grid to the container lets the container dispose it together with its owner.
		/// </summary>
		public DataGridViewTextEx(IContainer container)
		{
			///
			/// Windows フォーム デザイナ サポートに必要です。
			///
			container.Add(this);

			InitializeComponent();
		}

		protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
		{
			// Header cells, with a row or column index of -1, return without setting Handled, so
			// the grid paints them in the usual way.
			if(e.RowIndex < 0 || e.ColumnIndex < 0)
			{
				return;
			}

			// Link cells keep their default drawing so they stay clickable links, through the grid's
			// CellPainting handlers.
			if(this.Columns[e.ColumnIndex] is DataGridViewLinkColumn)
			{
				base.OnCellPainting(e);
				return;
			}

			DataGridViewCell dataGridViewCell = this.Rows[e.RowIndex].Cells[e.ColumnIndex];

			// フォントの取得
			Font font = dataGridViewCell.Style.Font;
			if(font == null)
			{
				font = this.Columns[dataGridViewCell.ColumnIndex].DefaultCellStyle.Font;
			}
			if(font == null)
			{
				font = this.DefaultCellStyle.Font;
			}

			// 描画対象セルの取得
			Rectangle cellbounds = e.CellBounds;
			// The box moves one pixel up and to the left before it is filled and outlined, so the
			// drawing starts on the pixel just outside the cell's top-left corner.
			cellbounds.Offset(-1, -1);

			// 描画対象テキストの取得
			Rectangle cellText = cellbounds;

			// アラインメントの取得
			DataGridViewContentAlignment dataGridViewContentAlignment = dataGridViewCell.Style.Alignment;

			if(dataGridViewContentAlignment == DataGridViewContentAlignment.NotSet)
			{
				dataGridViewContentAlignment = this.Columns[e.ColumnIndex].DefaultCellStyle.Alignment;
			}

			if(dataGridViewContentAlignment == DataGridViewContentAlignment.NotSet)
			{
				dataGridViewContentAlignment = this.DefaultCellStyle.Alignment;
			}

			// The StringFormat made here is disposed right after DrawString uses it.
			StringFormat aligntype = this.ChangeAlignType(dataGridViewContentAlignment);

			// テキスト描画
			e.Graphics.FillRectangle(Brushes.White, cellbounds);
			e.Graphics.DrawRectangle(Pens.Gray, cellbounds);
			// DrawString within a rectangle wraps the text; the formatted value is drawn, as it is
			// measured.
			e.Graphics.DrawString(Convert.ToString(e.FormattedValue), font, Brushes.Black, cellText, aligntype);
			aligntype.Dispose();

			// Handled stops the grid from painting its default content over this drawing.
			e.Handled = true;
		}

		protected override void OnRowsAdded(DataGridViewRowsAddedEventArgs e)
		{
			base.OnRowsAdded(e);

			if(e.RowIndex < 0)
			{
				return;
			}

			// Measures each new row in turn, e.g. RowIndex 3 with RowCount 2 measures rows 3 and
			// 4.
			for(Int32 rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++)
			{
				this.GetRowHeight(rowIndex);
			}
		}

		protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
		{
			base.OnCellValueChanged(e);

			if(e.RowIndex < 0)
			{
				return;
			}

			// Only the edited row is measured again, so its height follows its new text.
			this.GetRowHeight(e.RowIndex);
		}

		// 行の高さを取得
		private void GetRowHeight(Int32 rowIndex)
		{
			// The Graphics serves only for measuring text; the using block disposes it once the
			// row is measured.
			using(Graphics graphics = this.CreateGraphics())
			{
				Int32 maxTextHeight = 0;
				Int32 cellTextHeight = -1;

				foreach(DataGridViewCell cell in this.Rows[rowIndex].Cells)
				{
					Font cellFont = cell.Style.Font;

					if(cellFont == null)
					{
						cellFont = this.Columns[cell.ColumnIndex].DefaultCellStyle.Font;
					}
					if(cellFont == null)
					{
						cellFont = this.DefaultCellStyle.Font;
					}
					// Giving the cell width as the layout width makes MeasureString wrap the text,
					// so the height covers every wrapped line.
					SizeF textSize = graphics.MeasureString(cell.FormattedValue.ToString(), cellFont, cell.Size.Width);

					// Six pixels of padding are added to the truncated height, e.g. a text height
					// of 15.6 gives 15 + 6 = 21.
					cellTextHeight = Math.Max(cellTextHeight, (Int32)textSize.Height + 6);
					if(maxTextHeight < cellTextHeight)
					{
						maxTextHeight = cellTextHeight;
					}
				}

				// A row with no cells leaves maxTextHeight at 0 and keeps its current height.
				if(maxTextHeight > 0)
				{
					// MinimumHeight keeps the row from being resized below the measured text
					// height.
					this.Rows[rowIndex].MinimumHeight = maxTextHeight;
					this.Rows[rowIndex].Height = maxTextHeight;
				}
			}
		}

		// アラインメントを変更
		private StringFormat ChangeAlignType(DataGridViewContentAlignment alignment)
		{
			StringFormat aligntype = new StringFormat();
			// Left, Center and Right become Near, Center and Far horizontally, and Top, Middle and
			// Bottom become Near, Center and Far vertically; any other value leaves the
			// StringFormat defaults.
			switch(alignment)
			{
				case DataGridViewContentAlignment.BottomCenter:
				{
					aligntype.Alignment = StringAlignment.Center;
					aligntype.LineAlignment = StringAlignment.Far;
					break;
				}
				case DataGridViewContentAlignment.MiddleCenter:
				{
					aligntype.Alignment = StringAlignment.Center;
					aligntype.LineAlignment = StringAlignment.Center;
					break;
				}
				case DataGridViewContentAlignment.TopCenter:
				{
					aligntype.Alignment = StringAlignment.Center;
					aligntype.LineAlignment = StringAlignment.Near;
					break;
				}
				case DataGridViewContentAlignment.BottomLeft:
				{
					aligntype.Alignment = StringAlignment.Near;
					aligntype.LineAlignment = StringAlignment.Far;
					break;
				}
				case DataGridViewContentAlignment.MiddleLeft:
				{
					aligntype.Alignment = StringAlignment.Near;
					aligntype.LineAlignment = StringAlignment.Center;					
					break;
				}
				case DataGridViewContentAlignment.TopLeft:
				{
					aligntype.Alignment = StringAlignment.Near;
					aligntype.LineAlignment = StringAlignment.Near;
					break;
				}
				case DataGridViewContentAlignment.BottomRight:
				{
					aligntype.Alignment = StringAlignment.Far;
					aligntype.LineAlignment = StringAlignment.Far;
					break;
				}
				case DataGridViewContentAlignment.MiddleRight:
				{
					aligntype.Alignment = StringAlignment.Far;
					aligntype.LineAlignment = StringAlignment.Center;
					break;
				}
				case DataGridViewContentAlignment.TopRight:
				{
					aligntype.Alignment = StringAlignment.Far;
					aligntype.LineAlignment = StringAlignment.Near;
					break;
				}
			}

			return aligntype;
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose, not from a
			// finalizer; the base grid then releases its own resources.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
