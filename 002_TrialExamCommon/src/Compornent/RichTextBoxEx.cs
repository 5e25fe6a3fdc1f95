/*
 * A RichTextBox that by default is not selectable, ignores mouse button and keyboard messages, and
 * leaves URLs undetected. The two flags are checked in WndProc, which drops the matching window
 * messages before the base control sees them. FitToTall grows the control's height to its content
 * by scrolling to the end and adding the vertical scroll thumb position.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace TrialExamCommon.Compornent
{
    public class RichTextBoxEx : RichTextBox
    {
        #region メッセージの識別値定義
        const uint WM_KEYDOWN = 0x100;
        const uint WM_KEYUP = 0x101;
        const uint WM_CHAR = 0x102;
        const uint WM_LBUTTONDOWN = 0x201;
        const uint WM_LBUTTONUP = 0x202;
        const uint WM_LBUTTONDBLCLK = 0x203;
        const uint WM_RBUTTONDOWN = 0x204;
        const uint WM_RBUTTONUP = 0x205;
        const uint WM_RBUTTONDBLCLK = 0x206;
        const uint WM_MBUTTONDOWN = 0x207;
        const uint WM_MBUTTONUP = 0x208;
        const uint WM_MBUTTONDBLCLK = 0x209;
        const uint WM_CUT = 0x300;
        const uint WM_COPY = 0x301;
        const uint WM_PASTE = 0x302;
        const uint WM_CLEAR = 0x303;
        const uint EM_GETFIRSTVISIBLELINE = 0x00ce;
        private const uint EM_GETTHUMB = 0xbe;
        #endregion


        [DllImport("User32.DLL", EntryPoint = "SendMessage")]
        private extern static int SendMessage
            (IntPtr hWnd, uint msg, IntPtr wParam,
             IntPtr lParam);


        /// <summary>
        /// When false, WndProc discards the matching messages. The constructor sets both to false.
        /// </summary>
        protected bool mouseEnable = true;
        protected bool keyEnable = true;

        private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region コンポーネント デザイナで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RichTextBoxEx()
            : base()
        {
            InitializeComponent();
            // Selectable's setter also sets MouseEnable to false, so this order leaves mouse input
            // off whatever Selectable receives.
            this.Selectable = false;
            this.MouseEnable = false;
            this.KeyEnable = false;
            this.DetectUrls = false;            // リンク検出 
        }

        public virtual bool Selectable
        {
            get { return this.GetStyle(ControlStyles.Selectable); }
            set
            {
                //Selectableにした場合、MouseEnableを無効にする
                this.MouseEnable = false;
                // UpdateStyles applies the changed Selectable style to the existing window.
                this.SetStyle(ControlStyles.Selectable, value);
                this.UpdateStyles();
            }
        }

        /// <summary>
        /// マウスイベント抑制
        /// </summary>
        public virtual bool MouseEnable
        {
            get { return this.mouseEnable; }
            set { this.mouseEnable = value; }
        }


        /// <summary>
        /// キーイベント抑制
        /// </summary>
        public virtual bool KeyEnable
        {
            get { return this.keyEnable; }
            set { this.keyEnable = value; }
        }
        /// <summary>
        /// 各種イベントをキャプチャ
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            //マウスイベントはmouseEnableがfalseならGETする
            if (!this.mouseEnable && (WM_LBUTTONDOWN <= m.Msg && m.Msg <= WM_MBUTTONDBLCLK))
            {
                return;
            }
            //キーボードイベントはkeyEnableがfalseならGETする
            if (!this.keyEnable && (WM_KEYDOWN <= m.Msg && m.Msg <= WM_CHAR))
            {
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Reading Handle creates the window if needed. For example, a height of 30 with a thumb
        /// position of 45 becomes 75. Each call adds the current thumb position again.
        /// </summary>
        public virtual void FitToTall()
        {
            this.Select(this.Text.Length, 0);
            this.ScrollToCaret();
            this.Height += SendMessage(this.Handle, EM_GETTHUMB, System.IntPtr.Zero, System.IntPtr.Zero);
        }

    }
}
