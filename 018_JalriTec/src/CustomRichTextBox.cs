/*
 * Extends RichTextBox so painting can be switched off through DoPainting while all other window
 * messages pass through unchanged.
 */
using System;
using System.Windows.Forms;

namespace JalriTec
{
	public class CustomRichTextBox : RichTextBox
	{
		private bool _DoPainting = true;

		public bool DoPainting {
			get { return _DoPainting; }
			set { _DoPainting = value; }
		}

		protected override void WndProc(ref Message m)
		{
			if (m.Msg != 15) {
				// not WM_PAINT
				base.WndProc(ref m);
				return;
			}
			if (_DoPainting) {
				base.WndProc(ref m);
			} else {
				// The base handler is skipped, so nothing is drawn until DoPainting is true again.
				m.Result = System.IntPtr.Zero;
			}
		}

		public CustomRichTextBox()
		{
		}
	}


}
