/*
 * Raises its own DoubleClick, instead of Click, when a click follows the last plain click within
 * the system double-click time.
 */
using System;
using System.Windows.Forms;

namespace TrialExamCommon.Compornent
{
	/// <summary>
	/// ダブルクリックイベントを発生させるボタン
	/// </summary>
	public class ButtonEx : Button
	{
		private int previousClick = SystemInformation.DoubleClickTime;
		private EventHandler doubleClick;

		public ButtonEx()
			: base()
		{
			
		}

		public new event EventHandler DoubleClick
		{
			add { doubleClick += value; }
			remove { doubleClick -= value; }
		}

		protected override void OnClick(EventArgs e)
		{
			int click = Environment.TickCount;
			// E.g. with 500 ms, clicks at 10000 and 10300 give Click then DoubleClick;
			// previousClick stays 10000, so a click at 10400 also gives DoubleClick.
			if (click - previousClick <= SystemInformation.DoubleClickTime)
			{
				if (doubleClick != null)
					doubleClick(this, EventArgs.Empty);
			}
			else
			{
				previousClick = click;
				base.OnClick(e);
			}
		}

		protected virtual void OnDoubleClick(EventArgs e)
		{
			if (doubleClick != null)
				doubleClick(this, e);
		}

	}
}
