using System;
using System.Drawing;
using System.Windows.Forms;

namespace SyreMex
{
    // The "please wait" dialog. Shown modally, it runs its work (which pumps messages while it waits for the
    // device), keeps the result in WasSuccessful and closes. The owner's status text reaches it through
    // HandleMessage; after a timeout the owner's command loop calls HandleTimeout and retries until Cancel is
    // pressed (WasCancelled).
    public partial class frmBusyWait : Form
    {
        public delegate bool WorkDelegate();

        private WorkDelegate work;

        public bool WasSuccessful { get; private set; }
        public bool WasCancelled { get; private set; }

        public frmBusyWait(Form owner)
        {
            InitializeComponent();
            if (owner != null && owner.Visible)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(owner.Left + (owner.Width - Width) / 2, owner.Top + (owner.Height - Height) / 2);
            }
        }

        public frmBusyWait(Form owner, WorkDelegate work) : this(owner)
        {
            this.work = work;
        }

        private void frmBusyWait_Shown(object sender, EventArgs e)
        {
            if (work == null)
                return;
            WasSuccessful = work();
            Close();
        }

        public void HandleMessage(string message)
        {
            lblMessage.Text = message;
        }

        public void HandleTimeout()
        {
            lblMessage.Text = "The device did not respond. Retrying... (Cancel to stop)";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            WasCancelled = true;
            lblMessage.Text = "Cancelling...";
        }
    }
}
