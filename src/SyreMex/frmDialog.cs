/*
 * Builds a message box as an ordinary form. The constructor sets the caption and text, picks a
 * system icon, then lays out one button for each result the MessageBoxButtons value implies. Each
 * button carries its DialogResult, so when the form is shown with ShowDialog a click closes it
 * with that result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    // A message box that is a form of its own, so that it can be owned and shown above a busy-wait dialog
    // that has been sent to the back.
    public partial class frmDialog : Form
    {
        public frmDialog(string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();
            Text = caption;
            lblMessage.Text = message;
            pictureIcon.Image = IconFor(icon).ToBitmap();

            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    AddButtons(DialogResult.OK, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    AddButtons(DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore);
                    break;
                case MessageBoxButtons.YesNoCancel:
                    AddButtons(DialogResult.Yes, DialogResult.No, DialogResult.Cancel);
                    break;
                case MessageBoxButtons.YesNo:
                    AddButtons(DialogResult.Yes, DialogResult.No);
                    break;
                case MessageBoxButtons.RetryCancel:
                    AddButtons(DialogResult.Retry, DialogResult.Cancel);
                    break;
                // OK, and any value not listed above, falls back to a single OK button.
                default:
                    AddButtons(DialogResult.OK);
                    break;
            }
        }

        private static Icon IconFor(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Hand: return SystemIcons.Hand;
                case MessageBoxIcon.Question: return SystemIcons.Question;
                case MessageBoxIcon.Exclamation: return SystemIcons.Exclamation;
                case MessageBoxIcon.Asterisk: return SystemIcons.Asterisk;
                // Error and Stop share Hand's value, Warning shares Exclamation's and Information
                // shares Asterisk's, so they map to the same icons; None and anything else get the
                // application icon.
                default: return SystemIcons.Application;
            }
        }

        // the buttons, right-aligned under the message; the first accepts, the last cancels
        private void AddButtons(params DialogResult[] results)
        {
            // Each button is 75 pixels wide with a 6-pixel gap, 81 in all, and the row ends 12
            // pixels from the right edge. For three buttons in a 400-wide client area, x = 400 -
            // 12 - 243 + 6 = 151, so the buttons start at 151, 232 and 313, and the last ends at
            // 388.
            int x = ClientSize.Width - 12 - results.Length * 81 + 6;
            foreach (DialogResult result in results)
            {
                Button button = new Button();
                button.Text = result.ToString();
                button.DialogResult = result;
                button.Size = new Size(75, 23);
                button.Location = new Point(x, ClientSize.Height - 35);
                x += 81;
                Controls.Add(button);
                // AcceptButton is set once, to the first button. CancelButton is overwritten on
                // every pass, so the last button wins: Escape gives Cancel for YesNoCancel and No
                // for YesNo.
                if (AcceptButton == null)
                    AcceptButton = button;
                CancelButton = button;
            }
        }
    }
}
