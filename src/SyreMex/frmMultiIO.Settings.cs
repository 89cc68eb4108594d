/*
 * Reads a Multi-IO node's settings over the serial port into the form, writes edited settings back
 * to the node, and enables controls to match what the connected node supports. ConnectUpdate runs
 * a fixed chain of mbcommand queries and stops at the first failure, and its feature flags decide
 * which later queries, writes and controls apply. Writes are bracketed by changeProgramMode(true)
 * and changeProgramMode(false). The click handlers lock the buttons, copy values from the form
 * into curCheckinData with the read* helpers, send them with the set* methods, and then unlock the
 * buttons. Module indexes start at 0 in device commands, but the checkin command and status text
 * add 1.
 */
using System;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using SyreMex.Properties;

namespace SyreMex
{
	public partial class frmMultiIO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
	{
		/// <summary>
		/// Re-enables controls after lockButtons. When offlineButton is enabled, the editing boxes
		/// are enabled but the buttons that send to a node are disabled. Otherwise the send buttons
		/// are enabled and gated by the failsafe, debounce and relay-alarm flags that ConnectUpdate
		/// sets. The module radio buttons are enabled in both cases.
		/// </summary>
		public void unlockButtons()
		{
			if (offlineButton.Enabled)
			{
				radionetworkbox.Enabled = true;
				radiogroupbox.Enabled = true;
				radiorangebox.Enabled = true;
				checkinbox.Enabled = true;
				nodenamebox.Enabled = true;
				modbusidbox.Enabled = true;
				commfailsafetimer.Enabled = true;
				mesgfailsafetimer.Enabled = true;
				modfailsafetimer.Enabled = true;
				analogBox.Enabled = true;
				setScale.Enabled = false;
				set_ai_alarms.Enabled = false;
				digitalBox.Enabled = true;
				set_di_alarms.Enabled = false;
				relayBox.Enabled = true;
				set_failsafe.Enabled = false;
				digitalInputDebounceToolStripMenuItem.Enabled = true;
				zeroCountersToolStripMenuItem.Enabled = false;
				unlatchRelaysToolStripMenuItem.Enabled = false;
				cryptoBox.Enabled = true;
			}
			else
			{
				mbcloseButton.Enabled = true;
				mbconnect.Enabled = true;
				forceCheckin.Enabled = true;
				// The inner assignment enables the box and its value, true, also enables the
				// matching set button, so each line enables a pair.
				setradionetwork.Enabled = (radionetworkbox.Enabled = true);
				setradiogroup.Enabled = (radiogroupbox.Enabled = true);
				setradiorange.Enabled = (radiorangebox.Enabled = true);
				setcheckininterval.Enabled = (checkinbox.Enabled = true);
				setnodename.Enabled = (nodenamebox.Enabled = true);
				setmodbusidBtn.Enabled = (modbusidbox.Enabled = true);
				forceCheckin.Enabled = true;
				refresh.Enabled = true;
				// Each nested assignment returns true, so one statement enables all eight relay
				// high/low buttons.
				btnrelay1high.Enabled = (btnrelay1low.Enabled = (btnrelay2high.Enabled = (btnrelay2low.Enabled = (btnrelay3high.Enabled = (btnrelay3low.Enabled = (btnrelay4high.Enabled = (btnrelay4low.Enabled = true)))))));
				analogBox.Enabled = true;
				setScale.Enabled = true;
				set_ai_alarms.Enabled = true;
				digitalBox.Enabled = true;
				set_di_alarms.Enabled = true;
				relayBox.Enabled = true;
				set_failsafe.Enabled = true;
				cryptoSet.Enabled = true;
				cryptoBox.Enabled = true;
				zeroCountersToolStripMenuItem.Enabled = true;
				if (failsafe_supported)
				{
					setcommfailsafetimer.Enabled = (commfailsafetimer.Enabled = true);
					setmesgfailsafetimer.Enabled = (mesgfailsafetimer.Enabled = true);
					setmodfailsafetimer.Enabled = (modfailsafetimer.Enabled = true);
					unlatchRelaysToolStripMenuItem.Enabled = true;
					// The relay failsafe and latch checkboxes are enabled only if at least one of
					// the three failsafe timers reads something other than "Disabled". With all
					// three set to "Disabled" they are disabled.
					if (!(commfailsafetimer.Text == "Disabled") || !(mesgfailsafetimer.Text == "Disabled") || !(modfailsafetimer.Text == "Disabled"))
					{
						foreach (CheckBox checkBox in this.relay_failsafeButtons)
						{
							checkBox.Enabled = true;
						}
						foreach (CheckBox checkBox2 in this.relay_latchButtons)
						{
							checkBox2.Enabled = true;
						}
					}
					else
					{
						foreach (CheckBox checkBox3 in this.relay_failsafeButtons)
						{
							checkBox3.Enabled = false;
						}
						foreach (CheckBox checkBox4 in this.relay_latchButtons)
						{
							checkBox4.Enabled = false;
						}
					}
					// This runs after the enable loops so it takes precedence. A relay whose
					// failsafe box is unchecked cannot latch, so its latch box is cleared and
					// disabled even when a timer is active. Only the first four entries of each
					// list are visited.
					for (int i = 0; i < 4; i++)
					{
						if (!this.relay_failsafeButtons[i].Checked)
						{
							this.relay_latchButtons[i].Checked = false;
							this.relay_latchButtons[i].Enabled = false;
						}
					}
				}
				else
				{
					setcommfailsafetimer.Enabled = (commfailsafetimer.Enabled = false);
					setmesgfailsafetimer.Enabled = (mesgfailsafetimer.Enabled = false);
					setmodfailsafetimer.Enabled = (modfailsafetimer.Enabled = false);
					// Without failsafe support the whole relay group is disabled, which overrides
					// the earlier relayBox.Enabled = true.
					relayBox.Enabled = false;
					unlatchRelaysToolStripMenuItem.Enabled = false;
				}
				if (debounce_supported)
				{
					digitalInputDebounceToolStripMenuItem.Enabled = true;
				}
				else
				{
					digitalInputDebounceToolStripMenuItem.Enabled = false;
				}
				if (relay_alarm_supported)
				{
					foreach (ComboBox comboBox in this.relay_overrideBoxes)
					{
						comboBox.Enabled = true;
					}
				}
				else
				{
					foreach (ComboBox comboBox2 in this.relay_overrideBoxes)
					{
						comboBox2.Enabled = false;
					}
				}
			}
			foreach (RadioButton radioButton in this.moduleButtons)
			{
				radioButton.Enabled = true;
			}
		}

		/// <summary>
		/// Reads only the selected module (allModules false). The bool result is discarded because
		/// ConnectUpdate shows its own status text.
		/// </summary>
		private void mbconnect_Click(object sender, EventArgs e)
		{
			this.ConnectUpdate(false);
		}

		/// <summary>
		/// Queries the node step by step and fills the form. Each step has its own status text. On
		/// any timeout the current command is cleared, program mode is left, buttons are unlocked
		/// and false is returned, so the steps after the failed one are never sent. With allModules
		/// true, the per-module queries fetch every module instead of curModuleSelected.
		/// </summary>
		public bool ConnectUpdate(bool allModules)
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			this.lockButtons();
			for (int i = 0; i < mbconfiglist.Items.Count; i++)
			{
				// Marks every value in the second column as stale, so a value that no step
				// refreshes still reads "Unknown".
				mbconfiglist.Items[i].SubItems[1].Text = "Unknown";
			}
			bool flag = false;
			// Sends an empty line, pumps pending UI messages and waits half a second before
			// entering program mode.
			this.SendString("");
			Application.DoEvents();
			Thread.Sleep(500);
			// The feature flags are reset to defaults before INFO is sent. The later branches read
			// these flags, so any other values they see come from the commands run in between.
			// relay_alarm_supported is not reset here.
			this.radio_bootload_supported = true;
			this.radio_corpID_supported = false;
			this.range_mode_supported = false;
			this.supports_single_module_settings = false;
			this.failsafe_supported = false;
			this.debounce_supported = false;
			// Encryption is assumed until the INFO step fails, and the chained assignment also
			// enables the cryptoOn control.
			this.encryption_supported = (cryptoOn.Enabled = true);
			flag = this.changeProgramMode(true);
			if (!flag)
			{
				return false;
			}
			mbstatuslabel.Text = "Getting version numbers...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.INFO, "info", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				// Only this step tells a user abort (curCommand == ABORT) apart from a timeout.
				// The later steps always report a timeout.
				mbstatuslabel.Text = ((this.curCommand == frmMultiIO.MIOCommand.ABORT) ? "Process was aborted" : "Timed out getting version numbers");
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				// A failed INFO step also clears and disables the encryption checkbox, so no stale
				// key option is left after a failed connect.
				this.encryption_supported = (cryptoOn.Checked = cryptoOn.Enabled = false);
				this.unlockButtons();
				return false;
			}
			if (!this.radio_corpID_supported)
			{
				// Row 7 of the config list is marked "not supported" when the corpID flag is still
				// false after INFO.
				mbconfiglist.Items[7].SubItems[1].Text = "not supported";
			}
			mbstatuslabel.Text = "Getting node ID...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.LIST, "program list", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting node ID";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			mbstatuslabel.Text = "Getting node name...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.DEVNAME, "program devname", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting node name";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			// The radio key is requested only while encryption_supported is still true.
			if (this.encryption_supported)
			{
				mbstatuslabel.Text = "Getting encryption key...";
				flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO_KEY, "radio key", 5);
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting encryption key";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
			}
			mbstatuslabel.Text = "Getting radio settings...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO_SHOW, "radio show", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting radio settings";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			mbstatuslabel.Text = "Getting checkin interval...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting checkin interval";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			mbstatuslabel.Text = "Getting analog scale data...";
			// The scale query sends the raw zero-based index. For example, with curModuleSelected
			// = 2 it sends "scale 2".
			if (!allModules)
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.SCALE_SHOW_SINGLE, "scale " + this.curModuleSelected.ToString(), 5);
			}
			else
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.SCALE_SHOW_ALL, "scale", 5);
			}
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting analog scale data";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			// Each fill* call copies the data just read for the selected module into the form
			// before the next query runs.
			this.fillScaleData(this.curModuleSelected);
			mbstatuslabel.Text = "Getting analog alarm data...";
			// The alarm queries need both single-module support and allModules false. Otherwise
			// the all-modules form of the command is sent even for a single-module refresh.
			if (this.supports_single_module_settings && !allModules)
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_AAICHAN_SHOW_SINGLE, "program aaichan " + this.curModuleSelected.ToString(), 5);
			}
			else
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_AAICHAN_SHOW_ALL, "program aaichan", 5);
			}
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting analog alarm data";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			// Analog alarm data takes two queries, channels then thresholds, and both must succeed
			// before fillAnalogAlarmData runs.
			if (this.supports_single_module_settings && !allModules)
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_AAITHRESH_SHOW_SINGLE, "program aaithresh " + this.curModuleSelected.ToString(), 5);
			}
			else
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_AAITHRESH_SHOW_ALL, "program aaithresh", 5);
			}
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting analog alarm data";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			this.fillAnalogAlarmData(this.curModuleSelected);
			mbstatuslabel.Text = "Getting digital alarm data...";
			if (this.supports_single_module_settings && !allModules)
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_DDICHAN_SHOW_SINGLE, "program ddichan " + this.curModuleSelected.ToString(), 5);
			}
			else
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_DDICHAN_SHOW_ALL, "program ddichan", 5);
			}
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting digital alarm data";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			this.fillDigitalAlarmData(this.curModuleSelected);
			// The three failsafe timers and the failmask are read only when the node reported
			// failsafe support. Unlike the alarm queries, the failmask single/all choice depends
			// only on allModules.
			if (this.failsafe_supported)
			{
				mbstatuslabel.Text = "Getting communication failsafe timer...";
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_COMMFAIL, "program commfail", 5);
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting communication failsafe timer";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
				mbstatuslabel.Text = "Getting message failsafe timer...";
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_MESGFAIL, "program mesgfail", 5);
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting message failsafe timer";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
				mbstatuslabel.Text = "Getting module failsafe timer...";
				flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_MODFAIL, "program modfail", 5);
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting message failsafe timer";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
				mbstatuslabel.Text = "Getting module failsafe options...";
				if (!allModules)
				{
					flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_FAILMASK_SHOW_SINGLE, "program failmask " + this.curModuleSelected.ToString(), 5);
				}
				else
				{
					flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_FAILMASK_SHOW_ALL, "program failmask", 5);
				}
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting module failsafe options";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
				this.fillRelayFailsafeData(this.curModuleSelected);
			}
			if (this.debounce_supported)
			{
				mbstatuslabel.Text = "Getting module debounce values...";
				if (!allModules)
				{
					flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_DEBOUNCE_SHOW_SINGLE, "program debounce " + this.curModuleSelected.ToString(), 5);
				}
				else
				{
					flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_DEBOUNCE_SHOW_ALL, "program debounce", 5);
				}
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting module debounce options";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
				this.fillDebounceData(this.curModuleSelected);
			}
			// The relay alarm queries depend on relay_alarm_supported, which this method does not
			// reset, so the value left by earlier code is used.
			if (this.relay_alarm_supported)
			{
				mbstatuslabel.Text = "Getting relay alarm override settings...";
				if (!allModules)
				{
					flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_RELAY_ALARM_SHOW_SINGLE, "program relayalarm " + this.curModuleSelected.ToString(), 5);
				}
				else
				{
					flag = this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_RELAY_ALARM_SHOW_ALL, "program relayalarm", 5);
				}
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out getting relay alarm override settings";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
				this.fillRelayAlarmData(this.curModuleSelected);
			}
			mbstatuslabel.Text = "Checking Radio Connection...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO, "radio", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out checking radio connection";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			// The calibration query is sent only when this user setting is on. Otherwise the chain
			// ends after the radio connection check.
			if (Settings.Default.unlockedFenleTec)
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO_CAL, "radio cal", 5);
				if (flag)
				{
					mbstatuslabel.Text = "Success";
				}
				else
				{
					mbstatuslabel.Text = "Timed out checking radio calibration";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					this.unlockButtons();
					return false;
				}
			}
			// Leaving program mode is the last step. If it fails, false is returned before
			// unlockButtons runs.
			flag = this.changeProgramMode(false);
			if (!flag)
			{
				return false;
			}
			this.unlockButtons();
			return true;
		}

		/// <summary>
		/// Asks the selected node for a fresh report. Nothing happens while the port is closed or
		/// while another command is in progress (curCommand not NONE), which stops two command
		/// sequences from overlapping.
		/// </summary>
		public void forceCheckin_Click(object sender, EventArgs e)
		{
			if (!serialPort.IsOpen || this.curCommand != frmMultiIO.MIOCommand.NONE)
			{
				return;
			}
			this.lockButtons();
			// The checkin command runs outside program mode, so program mode is left first.
			if (!this.changeProgramMode(false))
			{
				return;
			}
			for (int i = 0; i < reportlist.Items.Count; i++)
			{
				// The report list keeps its status in the third column (index 2), unlike the
				// config list, which uses index 1.
				reportlist.Items[i].SubItems[2].Text = "Unknown";
			}
			this.clearModuleDataDisplayed();
			mbstatuslabel.Text = "Running report...";
			// The checkin command uses a one-based module number. For example, curModuleSelected =
			// 0 sends "checkin 1".
			if (this.mbcommand(frmMultiIO.MIOCommand.CHECKIN, "checkin " + (this.curModuleSelected + 1).ToString(), 5))
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = ((this.curCommand == frmMultiIO.MIOCommand.ABORT) ? "Process was aborted" : "Timed out running report");
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.unlockButtons();
				return;
			}
			this.unlockButtons();
		}

		/// <summary>
		/// Writes every section for one module, using the data already held in curCheckinData. The
		/// &amp;&amp; chain stops at the first false: if setAIAlarm fails, scale, failsafe and
		/// debounce are not written. setFailsafeOptions returns true when failsafe is unsupported,
		/// so the debounce write still runs.
		/// </summary>
		public bool setAllSettings(int moduleIndex)
		{
			return this.setDDIChan(moduleIndex) && this.setAIAlarm(moduleIndex) && this.setScaleValues(moduleIndex) && this.setFailsafeOptions(moduleIndex) && this.debounce.writeDebounce(moduleIndex);
		}

		/// <summary>
		/// Copies the scale fields from the form into curCheckinData before sending them, because
		/// setScaleValues reads only curCheckinData. The result is ignored and buttons are unlocked
		/// either way.
		/// </summary>
		private void setScale_Click(object sender, EventArgs e)
		{
			this.lockButtons();
			this.readScaleData(this.curModuleSelected);
			this.setScaleValues(this.curModuleSelected);
			this.unlockButtons();
		}

		/// <summary>
		/// Sends the low/high scale pair for each of the eight analog channels of the module, one
		/// command per channel. For example, index 1, channel 3, low 0, high 100 gives "scale 1 3 0
		/// 100". This method does not lock or unlock buttons. The first timeout leaves program mode
		/// and returns false, so later channels keep their old values on the node.
		/// </summary>
		public bool setScaleValues(int index)
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			if (!this.changeProgramMode(true))
			{
				return false;
			}
			mbstatuslabel.Text = "Setting analog scaling...";
			for (int i = 0; i < 8; i++)
			{
				if (!this.mbcommand(frmMultiIO.MIOCommand.SCALE, string.Concat(new string[]
				{
					"scale ",
					index.ToString(),
					" ",
					i.ToString(),
					" ",
					this.curCheckinData[index].getAnalog_Scale_Low(i).ToString(),
					" ",
					this.curCheckinData[index].getAnalog_Scale_High(i).ToString()
				}), 5))
				{
					mbstatuslabel.Text = "Timed out setting analog scaling";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					return false;
				}
			}
			if (!this.changeProgramMode(false))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the alarm fields, writes them, then writes the relay alarm overrides.
		/// fillRelayAlarmData is called before and after the override write so the relay override
		/// controls show curCheckinData around that write.
		/// </summary>
		private void set_ai_alarms_Click(object sender, EventArgs e)
		{
			this.lockButtons();
			this.readAnalogAlarmData(this.curModuleSelected);
			this.setAIAlarm(this.curModuleSelected);
			this.fillRelayAlarmData(this.curModuleSelected);
			this.setRelayAlarmOverrideSettings(this.curModuleSelected);
			this.fillRelayAlarmData(this.curModuleSelected);
			this.unlockButtons();
		}

		/// <summary>
		/// For each of the four analog alarms it sends the channel command and then the threshold
		/// command. A failure on either one stops the loop, so an alarm's channel can be updated
		/// while its threshold is not.
		/// </summary>
		public bool setAIAlarm(int index)
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			if (!this.changeProgramMode(true))
			{
				return false;
			}
			// Module numbers in the status text are one-based, while the command itself uses the
			// zero-based index.
			mbstatuslabel.Text = "Setting analog alarm data for Module " + (index + 1).ToString() + "...";
			for (int i = 0; i < 4; i++)
			{
				if (!this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_AAICHAN, string.Concat(new string[]
				{
					"program aaichan ",
					index.ToString(),
					" ",
					i.ToString(),
					" ",
					this.curCheckinData[index].getAnalog_Alarm_Channel(i).ToString()
				}), 5))
				{
					mbstatuslabel.Text = "Timed out setting analog alarm data";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					return false;
				}
				if (!this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_AAITHRESH, string.Concat(new string[]
				{
					"program aaithresh ",
					index.ToString(),
					" ",
					i.ToString(),
					" ",
					this.curCheckinData[index].getAnalog_Alarm_Threshold(i).ToString()
				}), 5))
				{
					mbstatuslabel.Text = "Timed out setting analog alarm data";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					return false;
				}
			}
			mbstatuslabel.Text = "Success";
			if (!this.changeProgramMode(false))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same sequence as the analog alarm handler, but it reads and writes the digital alarm
		/// channel.
		/// </summary>
		private void set_di_alarms_Click(object sender, EventArgs e)
		{
			this.lockButtons();
			this.readDigitalAlarmData(this.curModuleSelected);
			this.setDDIChan(this.curModuleSelected);
			this.fillRelayAlarmData(this.curModuleSelected);
			this.setRelayAlarmOverrideSettings(this.curModuleSelected);
			this.fillRelayAlarmData(this.curModuleSelected);
			this.unlockButtons();
		}

		/// <summary>
		/// The module's digital alarm setting is a single value, DI_Alarm_Chan, so only one command
		/// is sent.
		/// </summary>
		public bool setDDIChan(int index)
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			if (!this.changeProgramMode(true))
			{
				return false;
			}
			mbstatuslabel.Text = "Setting digital alarm data...";
			if (!this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_DDICHAN, string.Concat(new string[]
			{
				"program ddichan ",
				index.ToString(),
				" ",
				this.curCheckinData[index].DI_Alarm_Chan.ToString()
			}), 5))
			{
				mbstatuslabel.Text = "Timed out setting digital alarm data";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				return false;
			}
			mbstatuslabel.Text = "Success";
			if (!this.changeProgramMode(false))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads all four form sections into curCheckinData, including analog and digital alarms,
		/// before writing the failmask and relay overrides, so the stored data matches the form.
		/// Neither write's result is checked.
		/// </summary>
		private void set_failsafe_Click(object sender, EventArgs e)
		{
			this.lockButtons();
			this.readAnalogAlarmData(this.curModuleSelected);
			this.readDigitalAlarmData(this.curModuleSelected);
			this.readRelayFailsafeData(this.curModuleSelected);
			this.readRelayAlarmData(this.curModuleSelected);
			this.setFailsafeOptions(this.curModuleSelected);
			this.setRelayAlarmOverrideSettings(this.curModuleSelected);
			this.unlockButtons();
		}

		/// <summary>
		/// Returns true, not false, when the port is closed or failsafe is unsupported, so callers
		/// such as setAllSettings treat it as nothing to do and carry on.
		/// </summary>
		public bool setFailsafeOptions(int index)
		{
			if (!serialPort.IsOpen || !this.failsafe_supported)
			{
				return true;
			}
			if (!this.changeProgramMode(true))
			{
				return false;
			}
			mbstatuslabel.Text = "Setting module failsafe options...";
			// The relay failmask is sent as two uppercase hex digits. For example, a mask of 10
			// becomes "0A" and 255 becomes "FF".
			if (!this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_FAILMASK, "program failmask " + index.ToString() + " " + this.curCheckinData[index].get_RLY_failmask().ToString("X2"), 5))
			{
				mbstatuslabel.Text = "Timed out setting failsafe options";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				return false;
			}
			mbstatuslabel.Text = "Success";
			if (!this.changeProgramMode(false))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Like setFailsafeOptions, it returns true when the port is closed or the feature is
		/// unsupported. It sends one "program relayalarm" command for each of five entries, indexes
		/// 0 to 4, and stops at the first timeout.
		/// </summary>
		public bool setRelayAlarmOverrideSettings(int index)
		{
			if (!serialPort.IsOpen || !this.relay_alarm_supported)
			{
				return true;
			}
			if (!this.changeProgramMode(true))
			{
				return false;
			}
			mbstatuslabel.Text = "Setting relay alarm override settings...";
			for (int i = 0; i < 5; i++)
			{
				if (!this.mbcommand(frmMultiIO.MIOCommand.PROGRAM_RELAY_ALARM, string.Concat(new string[]
				{
					"program relayalarm ",
					index.ToString(),
					" ",
					i.ToString(),
					" ",
					this.curCheckinData[index].get_RLY_Alarm_Channel(i).ToString()
				}), 5))
				{
					mbstatuslabel.Text = "Timed out setting relay alarm override settings";
					this.curCommand = frmMultiIO.MIOCommand.NONE;
					this.changeProgramMode(false);
					return false;
				}
				// The status is set to "Success" after each entry, so a later timeout overwrites
				// it with the failure text.
				mbstatuslabel.Text = "Success";
			}
			if (!this.changeProgramMode(false))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs the range-mode write from the button. The bool result is discarded.
		/// </summary>
		private void setradiorange_Click(object sender, EventArgs e)
		{
			this.setRadioRange();
		}

		/// <summary>
		/// Sets the radio transmit mode and then re-reads the radio settings so the form shows what
		/// the node now reports. A missing range-mode flag is reported before any button is locked.
		/// </summary>
		public bool setRadioRange()
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			if (!this.range_mode_supported)
			{
				mbstatuslabel.Text = "Range Mode is not supported. Update to radio firmware 2.48 or later";
				return false;
			}
			// Any selection outside 0 to 1, including -1 for no selection, is reset to 0, so the
			// first mode is sent.
			if (radiorangebox.SelectedIndex < 0 || radiorangebox.SelectedIndex > 1)
			{
				radiorangebox.SelectedIndex = 0;
			}
			this.lockButtons();
			bool flag = false;
			flag = this.changeProgramMode(true);
			if (!flag)
			{
				return false;
			}
			mbstatuslabel.Text = "Setting radio range mode...";
			// Index 0 sends "radio power 5" and index 1 sends "radio power -20". This command
			// passes 10 as the last argument, where most others pass 5.
			if (radiorangebox.SelectedIndex == 0)
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO_POWER, "radio power 5", 10);
			}
			else
			{
				flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO_POWER, "radio power -20", 10);
			}
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out setting radio range mode";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			mbstatuslabel.Text = "Getting radio settings...";
			flag = this.mbcommand(frmMultiIO.MIOCommand.RADIO_SHOW, "radio show", 5);
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting radio settings";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			flag = this.changeProgramMode(false);
			if (!flag)
			{
				return false;
			}
			this.unlockButtons();
			return true;
		}

		/// <summary>
		/// Runs the checkin interval write from the button. The bool result is discarded.
		/// </summary>
		private void setcheckin_Click(object sender, EventArgs e)
		{
			this.setCheckin();
		}

		/// <summary>
		/// An empty checkin box is rejected before buttons are locked or program mode is entered.
		/// </summary>
		public bool setCheckin()
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			if (checkinbox.Text == "")
			{
				mbstatuslabel.Text = "No checkin interval selected";
				return false;
			}
			this.lockButtons();
			bool flag = false;
			flag = this.changeProgramMode(true);
			if (!flag)
			{
				return false;
			}
			mbstatuslabel.Text = "Setting checkin inteval...";
			// Maps the list position to the value the node expects. Indexes 0 to 5 send 1, 2, 4.5,
			// 10, 30 and 60, and indexes 6 and 7 send the suffixed values 5S and 15S. For example,
			// index 2 sends "program checkin 4.5".
			switch (checkinbox.SelectedIndex)
			{
			case 0:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 1", 5);
				break;
			case 1:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 2", 5);
				break;
			case 2:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 4.5", 5);
				break;
			case 3:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 10", 5);
				break;
			case 4:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 30", 5);
				break;
			case 5:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 60", 5);
				break;
			case 6:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 5S", 5);
				break;
			case 7:
				flag = this.mbcommand(frmMultiIO.MIOCommand.CHECKIN_INTERVAL, "program checkin 15S", 5);
				break;
			}
			if (flag)
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out setting checkin interval";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			flag = this.changeProgramMode(false);
			if (!flag)
			{
				return false;
			}
			this.unlockButtons();
			return true;
		}

		private void setradionetwork_Click(object sender, EventArgs e)
		{
			this.setRadioNetwork();
		}

		/// <summary>
		/// Writes the radio network and then re-reads the radio settings. Only list positions 0 to
		/// 7 are accepted, and the check runs before buttons are locked, so a bad choice leaves the
		/// form unchanged.
		/// </summary>
		public bool setRadioNetwork()
		{
			if (!serialPort.IsOpen)
			{
				return false;
			}
			int selectedIndex = radionetworkbox.SelectedIndex;
			if (selectedIndex < 0 || selectedIndex > 7)
			{
				mbstatuslabel.Text = "Invalid radio network: Networks are numbered 0 to 7";
				return false;
			}
			this.lockButtons();
			if (!this.changeProgramMode(true))
			{
				return false;
			}
			mbstatuslabel.Text = "Setting radio network...";
			// The node's network number is the list position plus 16. For example, position 3
			// sends "radio network 19", and positions 0 to 7 map to 16 to 23.
			if (this.mbcommand(frmMultiIO.MIOCommand.RADIO_NETWORK, "radio network " + (selectedIndex + 16).ToString(), 10))
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out setting radio network";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			mbstatuslabel.Text = "Getting radio settings...";
			// Re-reading the radio settings after the write makes the form show the network the
			// node now reports.
			if (this.mbcommand(frmMultiIO.MIOCommand.RADIO_SHOW, "radio show", 5))
			{
				mbstatuslabel.Text = "Success";
			}
			else
			{
				mbstatuslabel.Text = "Timed out getting radio settings";
				this.curCommand = frmMultiIO.MIOCommand.NONE;
				this.changeProgramMode(false);
				this.unlockButtons();
				return false;
			}
			if (!this.changeProgramMode(false))
			{
				return false;
			}
			this.unlockButtons();
			return true;
		}

		/// <summary>
		/// Runs the radio group write from the button. Its bool result is discarded.
		/// </summary>
		private void setradiogroup_Click(object sender, EventArgs e)
		{
			this.setRadioGroup();
		}
	}
}
