/*
 * Helpers that convert RTF to plain text, format a TimeSpan as minutes and seconds, and measure
 * wrapped text. Each measuring method builds a hidden throwaway Windows Forms control, sizes it to
 * the caller's width, loads the text, and queries it with Win32 messages through SendMessage. The
 * control is disposed when its using block ends.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace TrialExam.Tool {
	public class Util {
		/// <summary>
		/// GetRtbHeight sends EM_GETTHUMB to read the scroll thumb position after the box has been
		/// scrolled to its end.
		/// </summary>
		private const uint EM_GETTHUMB = 0x00be;
		private const int EM_GETLINECOUNT = 0xba;
		private const int EM_LINEINDEX = 0xbb;
		
		[DllImport("User32.DLL", EntryPoint="SendMessage")]
		public static extern int SendMessage(
			IntPtr hWnd,		// handle to destination window
			uint msg,     // message
			int wParam,	// first message parameter
			int lParam 	// second message parameter
		);
		
		/**
		 *
		 * 渡されたrtfStr文字列からテキスト文字列を取得
		 *
		 * @parameter String $rtfStr
		 * @return String
		 */
		public static string GetTextFromRtf(string rtfStr){
			string	text;
			
			using(RichTextBox	rtb = new RichTextBox()){
				rtb.Rtf = rtfStr;
				text = rtb.Text;
			}
			return text;
		}
		
		/**
		 *
		 * 時分秒表記の文字列を返す
		 *
		 * @param	timeSpan	TimeSpan
		 * @return	時分秒形式の文字列(ex. mm:ss)
		 *
		 */
		public static string GetTimerString(System.TimeSpan timeSpan){
			bool		isNegative = false;		
			int			minutes;
			int			minutesLength;
			
			// 負数の場合は符号を反転し、先頭に"-"を付ける
			if(timeSpan.TotalSeconds < 0){
				timeSpan = timeSpan.Negate();
				isNegative = true;
			}

			// TotalMinutes is truncated toward zero, so 125 seconds gives minutes 2 and Seconds 5,
			// which formats as "02:05". 6000 seconds gives 100 minutes, a width of 3 and "100:00".
			// A span of -65 seconds is negated first, giving "-01:05".
			minutes = (int)timeSpan.TotalMinutes;

			minutesLength = minutes.ToString().Length;


			if(minutesLength < 2){
				minutesLength = 2;
			}

			if(isNegative)
				return ("-" + string.Format("{0:D" + minutesLength + "}", minutes) + ":" + string.Format("{0:D2}", timeSpan.Seconds));
			else
				return (string.Format("{0:D" + minutesLength + "}", minutes) + ":" + string.Format("{0:D2}", timeSpan.Seconds));
		}

		public static int GetRtbHeight(RichTextBox	rtb){
			int 	ret;

			using(RichTextBox	richTextBox = new RichTextBox()){
				richTextBox.BorderStyle = BorderStyle.None;
	 		   	richTextBox.Font = rtb.Font;
	    		richTextBox.Size = new System.Drawing.Size(rtb.Width, 10);
	    		richTextBox.Rtf = rtb.Rtf;
	    		richTextBox.Focus();
		    	richTextBox.Select(richTextBox.Text.Length, 0);
		    	richTextBox.ScrollToCaret();
			    // The box is only 10 high, so the text overflows and scrolls; its height plus the
			    // thumb position after scrolling to the end is returned as the content height.
			    ret = richTextBox.Height + SendMessage(richTextBox.Handle, EM_GETTHUMB, 0, 0);
			}
			return ret;
		}
		/**
		 * 指定したフォントを使って文字列を折り返したときの行数を返す
		 *
		 * @parameter width 指定する幅
		 * @parameter text 文字列
		 * @parameter font 文字列のフォント情報
		 *
		 * @return 行数
		 */
		public static int GetLineCount(int width, string text, System.Drawing.Font font){
			int lineCount;

			using(TextBox textBox = new TextBox()){
				// Text wraps at five less than the requested width.
				textBox.Size = new System.Drawing.Size(width - 5, 50);
				textBox.Font = font;
				textBox.WordWrap = true;
				textBox.Multiline = true;
				// Bare \n becomes \r\n, and the next line collapses the "\r\r\n" this makes from
				// existing "\r\n" pairs.
				text = text.Replace("\n", "\r\n");
				text = text.Replace("\r\r\n", "\r\n");
				
				textBox.Text = text;
				lineCount = SendMessage(textBox.Handle, EM_GETLINECOUNT, 0, 0);
			}
			return lineCount;
		}

		/**
		 * 指定したフォントを使って文字列を折り返したとき指定した行より前の部分を取得する
		 * 指定した行が存在しない場合、文字列をすべて返す
		 *
		 * @parameter width 指定する幅
		 * @parameter text 文字列
		 * @parameter line 取得したい行
		 * @parameter font 文字列のフォント情報
		 *
		 * @return 取得した文字列
		 */
		public static string GetSubLine(string text, int width, int line, System.Drawing.Font font){
			int startIndex;
			string returnStr;

			using(TextBox textBox = new TextBox()){
				textBox.Size = new System.Drawing.Size(width - 5, 70);
				textBox.Font = font;
				textBox.WordWrap = true;
				textBox.Multiline = true;
				text = text.Replace("\n", "\r\n");
				text = text.Replace("\r\r\n", "\r\n");
				// A trailing break followed only by whitespace is removed so it does not count as
				// an extra line.
				text = Regex.Replace(text, "\r\n\\s*$", "");
				
				textBox.Text = text;
				// EM_LINEINDEX gives the character index where zero-based wrapped line `line`
				// starts, or -1 if there is no such line.
				startIndex = SendMessage(textBox.Handle, EM_LINEINDEX, line, 0);
				if(startIndex == -1 || startIndex == text.Length - 1)
					return text;
				// Cutting at startIndex - 1 also drops the \n that ends the previous line; the
				// next line strips the leftover \r or \r\n before "..." is appended.
				returnStr = text.Substring(0, startIndex - 1);
				returnStr = Regex.Replace(returnStr, "(\r\n)?\r$", "");
				return returnStr + "...";
			}
		}

	}
}
