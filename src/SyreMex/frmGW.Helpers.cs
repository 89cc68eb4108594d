using System;
using System.IO;

namespace SyreMex
{
	// What no fragment of frmGW held: the two-argument mbcommand of the remote-configuration code,
	// the version of the node being configured as a Version, the menu items no fragment handled, and the export of the output module settings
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
				// Version.TryParse needs at least major.minor, so "1", an empty string or
				// unparsable text gives 0.0, which sorts below every parsed version.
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

		// Tools > Packet-Per-Minute Calculator: the calculator, as the packets-per-minute warning opens it
		private void packetMinuteCalculatorToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (PPMcalc == null || PPMcalc.IsDisposed) { PPMcalc = new frmPktPerMinCalc(this); }
			PPMcalc.Show(); PPMcalc.BringToFront();
		}

		// Tools > Radio Channel Survey: a new survey window, which the parser fills with each "Channel Scan:" line
		// of the survey ("radio survey") until "Radio Channel Survey Complete"
		private void radioChannelSurveyToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Any earlier survey window is disposed first, so only the new window receives the
			// scan lines.
			if (channelScan != null) { channelScan.Dispose(); }
			channelScan = new frmGW_channel_scan();
			channelScan.Show();
			// Sent after the window is shown, so the first "Channel Scan:" line already has a
			// window to go into.
			mbcommand(GWCommand.RADIO_SURVEY, "radio survey", 5);
		}

		private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			frmMain.launchHelp();
		}

		public bool exportOutputSettings(string path, bool offline)
		{
			bool success = false;

			// Offline export skips the read from the gateway and writes whatever output holds. A
			// failed read returns false without creating or touching the file.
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
