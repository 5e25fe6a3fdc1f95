/*
 * A text box that paints itself: once user painting is enabled, it draws a one-pixel black frame
 * around the control and then its text, centred vertically and inset one pixel from the top-left.
 */
using System.Windows.Forms;
using System.Drawing;

namespace TrialExam.View.Control
{
    /// <summary>
    /// テキストボックスを拡張したもの
    /// </summary>
    public class TextBoxEx : TextBox
    {
        #region コンストラクタ

        public TextBoxEx()
            : base()
        {
            // UserPaint makes the control raise OnPaint, so the frame and text drawing below runs
            // for this box.
            SetStyle(ControlStyles.UserPaint, true);
        }

        #endregion

        #region オーバーライド

        /// <summary>
        /// オーバーライド＋画面のペイント
        /// </summary>
        /// <param name="e">ペイントのイベントハンドラ</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            //コントロールの幅を取得
            int cW = this.Width;

            //コントロールの高さを取得
            int cH = this.Height;

            //フレームの設定
            Point[] pnts = {
                new Point(0, 0),
                new Point(cW - 1, 0),
                new Point(cW - 1, cH - 1),
                new Point(0, cH - 1)
            };

            //縁取りの描画
            e.Graphics.DrawPolygon(Pens.Black, pnts);

            //テキストの描画
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font,
                new Rectangle(1, 1, cW, cH),
                this.ForeColor, TextFormatFlags.VerticalCenter);

            // Base painting runs last, after the frame and text have already been drawn.
            base.OnPaint(e);
        }
        #endregion
    }
}
