using System.Drawing;
using System.Windows.Forms;

namespace SyreMex.Extensions
{
	// text helpers of the RS-485 debug window (frmGW485.rs485detail)
	public static class RichTextBoxExtensions
	{
		// appends text in the given colour and font, then goes back to the box's own colour
		public static void AppendText(this RichTextBox box, string text, Color color, Font font)
		{
			box.SelectionStart = box.TextLength;
			box.SelectionLength = 0;
			box.SelectionColor = color;
			box.SelectionFont = font;
			box.AppendText(text);
			box.SelectionColor = box.ForeColor;
			box.SelectionFont = box.Font;
		}

		public static void ScrollToBottom(this RichTextBox box)
		{
			box.SelectionStart = box.TextLength;
			box.ScrollToCaret();
		}

		// hold the box's layout while text is appended without scrolling
		public static void SuspendPainting(this RichTextBox box)
		{
			box.SuspendLayout();
		}

		public static void ResumePainting(this RichTextBox box)
		{
			box.ResumeLayout();
		}
	}
}
