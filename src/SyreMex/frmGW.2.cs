using System;
using System.IO;

namespace SyreMex
{
	// What no fragment of frmGW held: the two-argument mbcommand of the remote-configuration code,
	// the version of the node being configured as a Version, and the export of the output module settings
	public partial class frmGW
	{
		// the remote-configuration calls give no timeout: 5 seconds, as the gateway's other commands
		public bool mbcommand(GWCommand cmd, string cmdstring)
		{
			return mbcommand(cmd, cmdstring, 5, null);
		}

		// configMainVer ("1.41") as a Version (frmChemInjV3LiteBCO compares it)
		public Version configMainVersion
		{
			get
			{
				Version version;
				return Version.TryParse(configMainVer, out version) ? version : new Version(0, 0);
			}
		}

		// the "View Gateway Log" button and menu item (no fragment wired them): the log window, read anew
		private void btnViewLog_Click(object sender, EventArgs e)
		{
			logWindow.Show();
			logWindow.BringToFront();
			logWindow.refreshLog_BusyWait();
		}

		public bool exportOutputSettings(string path, bool offline)
		{
			bool success = false;

			if (offline || output.ReadOutputSettings())
			{
				StreamWriter streamWriter = new StreamWriter(path);

				success = output.writeOutputsFile(streamWriter);

				streamWriter.Close();
				streamWriter.Dispose();
			}
			return success;
		}
	}
}
