/*
 * Interprets one text response from the connected controller according to the command held in
 * curCommand. It copies parsed values into cic_data and other form fields, then refreshes the
 * matching controls through the FILL_ helpers. Most cases look for a key phrase, split the line on
 * '=', ':', ',' or spaces, and convert the last token. When the line that ends a response arrives,
 * the case sets curCommand back to NONE, or to ABORT on some failures. Earlier lines of a
 * multi-line reply only store values. Lines seen while idle, during check-in or during a
 * calibration step are treated as unsolicited status reports.
 */
using System;
using System.Windows.Forms;
using System.Configuration;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Media;
using System.Globalization;
using SyreMex;
using System.Data;

namespace SyreMex
{
	public partial class frmChemInjV3 : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
	{
		/// <summary>
		/// Keeps two forms of the input. s stays raw for the line-ending and vendor-string checks.
		/// str is the cleaned copy used for all matching and parsing: trailing CR/LF removed, every
		/// '&gt;' turned into a space, and outer whitespace trimmed.
		/// </summary>
		private void StringParser( string s )
		{
			// Remove trailing CR, LF chars
			char charCr = (char)0x0D;
			char charLf = (char)0x0A;
			// These are separator arrays for String.Split. Without RemoveEmptyEntries, two spaces
			// in a row produce an empty token. That changes the token counts the space-split cases
			// test for.
			char[] colon = { ':' };
			char[] comma = { ',' };
			char[] space = { ' ' };
			string str = s.TrimEnd(new char[] { charCr, charLf });
			// Replacing '>' before Trim lets a leading or trailing '>' disappear with the
			// surrounding whitespace. A '>' in the middle becomes a space and adds a token to any
			// space split.
			str = str.Replace('>', ' ');
			str = str.Trim();

			// These are scratch arrays shared by every case; each case overwrites them before
			// reading.
			string[] strList;
			string[] strList2;

			// Check if we detected XPort Module, if so, alert user...
			if( s.ToLower().Contains("fenletec") && ( str.ToLower().Contains("module") ) )
			{
				// The vendor string is searched in the raw, lower-cased s, while 'module' is
				// searched in the cleaned str; both must appear. A new warning form is created
				// only when none exists or the previous one was closed, so repeated matching lines
				// still show a single window.
				if( ( rebootWarning == null ) || rebootWarning.IsDisposed )
				{
					rebootWarning = new frmRebootWarning(ToolkitLocale.ProductNames[21], frmRebootWarning.RB_MSG.DC);
					rebootWarning.Show();
					rebootWarning.BringToFront();
				}
			}

			// While a RETURN is pending, every line is swallowed and nothing below runs. The raw s
			// is tested for '\n' because str has already lost its line ending. Only a line that
			// carried a newline releases the state to NONE.
			if (SerialCommand.RETURN == curCommand)
			{
				if (s.Contains("\n"))
				{
					curCommand = SerialCommand.NONE;
				}
				return;
			}

			switch (curCommand)
			{
				case SerialCommand.INFO:
					// INFO replies arrive as several 'label: value' lines, and each branch needs
					// exactly one colon, so a value that itself contains a colon is dropped. The
					// Radio Firmware line is the only INFO line that clears curCommand, so it acts
					// as the end of the reply.
					if (str.Contains("Device Name"))
					{
						strList = str.Split(colon);
						if (strList.Length != 2)
						{
							return;
						}
						// Check device name
						strList[1] = strList[1].Trim();
						// The exact device name picks the product text and whether the unit uses
						// manual calibration. The bDeviceIsManualCal value set here later decides
						// which calibration messages the unsolicited-report case honours.
						// setManualCal runs after the flag so it sees the new value.
						if (strList[1] == "CHEMICAL INJECTION CONTROLLER V3")
						{
							lvConfigList.Items[(int)CONFIG_LIST.PRODUCT].SubItems[1].Text = ToolkitLocale.ProductNames[21];
							bDeviceIsManualCal = false;
							setManualCal();
							this.Text = lvConfigList.Items[(int)CONFIG_LIST.PRODUCT].SubItems[1].Text;
						}
						else if ( strList[1] == "CHEMICAL INJECTION CONTROLLER V3 LITE" )
						{
							lvConfigList.Items[(int)CONFIG_LIST.PRODUCT].SubItems[1].Text = ToolkitLocale.ProductNames[53];
							bDeviceIsManualCal = true;
							setManualCal();
							this.Text = lvConfigList.Items[(int)CONFIG_LIST.PRODUCT].SubItems[1].Text;
						}
						else // invalid device
						{
							// ABORT is set before the modal box, so the exchange is already marked
							// cancelled while the user reads the message. The return skips any
							// further handling of this line.
							curCommand = SerialCommand.ABORT;
							string msg = "A different device type has been detected.\n\n" +
								"Please confirm that the connected device is a Chemical Injection Controller V3\n\n" +
								"Details:\n" +
								"  Supported Device Type: CHEMICAL INJECTION CONTROLLER V3\n" +
								"  Detected Device Type  : " + strList[1];
							string title = "Device Type Conflict";
							MessageBoxButtons buttons = MessageBoxButtons.OK;
							MessageBoxIcon icon = MessageBoxIcon.Exclamation;
							MessageBox.Show(msg, title, buttons, icon);
							return;
						}
					}
					else if (str.Contains("AP Firmware"))
					{
						strList = str.Split(colon);
						if (strList.Length != 2)
						{
							return;
						}
						strList[1] = strList[1].Trim();
						// Take off any beginning 'r'; didn't always used to be there...
						strList[1] = strList[1].TrimStart('r');
						lvConfigList.Items[(int)CONFIG_LIST.MAINBOARD_VERS].SubItems[1].Text = strList[1];
						// The dot count chooses the parse. Example for three parts: '2.15.4' gives
						// a=2, b=15, c=4, so curAPversion = 2 + 15/100 = 2.15 and curEngrRevison =
						// 4. A two-part value is parsed whole with the invariant culture and
						// resets the revision to 0. Any other count returns with only the version
						// text updated.
						strList2 = strList[1].Split('.');
						if (strList2.Length == 2)			// At/prior to 2.6, no subrevision #
						{
							decimal tempAP;
							decimal.TryParse(strList[1], NumberStyles.Number, CultureInfo.InvariantCulture, out tempAP);
							curAPversion = tempAP;
							curEngrRevison = (decimal)0.0;
						}
						else if (strList2.Length == 3)
						{
							decimal a, b, c;
							a = b = c = decimal.Zero;
							strList2 = strList[1].Split('.');
							decimal.TryParse(strList2[0], out a);
							decimal.TryParse(strList2[1], out b);
							decimal.TryParse(strList2[2], out c);
							curAPversion = a + (b / 100.0m);
							curEngrRevison = c;
						}
						else
						{
							return;
						}
					}
					else if (str.Contains("Engr. Revision"))
					{
						strList = str.Split(colon);
						if (strList.Length != 2)
						{
							return;
						}
						strList[1] = strList[1].Trim();
						// Appends to the version text written by the AP Firmware line, so '2.6'
						// followed by a revision of '3' shows '2.6.3'. A revision that fails to
						// parse stores 0.
						lvConfigList.Items[(int)CONFIG_LIST.MAINBOARD_VERS].SubItems[1].Text += "." + strList[1];
						decimal temp;
						decimal.TryParse(strList[1], out temp);
						curEngrRevison = temp;
					}
					else if (str.Contains("Radio Firmware"))
					{
						strList = str.Split(colon);
						if (strList.Length == 2)
						{
							decimal tstver = 0.0m;
							strList[1] = strList[1].Trim();
							strList[1] = strList[1].TrimStart('r');
							// A value that fails to parse stays 0 and is handled as no radio
							// fitted: the text shows N/A, radio_detected is false, and the radio
							// settings are cleared.
							decimal.TryParse(strList[1], NumberStyles.Number, CultureInfo.InvariantCulture, out tstver);
							if (tstver == 0.0m)
							{
								lvConfigList.Items[(int)CONFIG_LIST.RADIO_VER].SubItems[1].Text = "N/A";
								radio_detected = false;
								CLEAR_radioSettings();
							}
							else
							{
								radio_detected = true;
							}
							if (radio_detected)
							{
								// if sleeping, show that
								if (tstver >= (decimal)128.0)
								{
									// Example: 130.45 becomes 2.45 and the text '2.45 (sleeping)'.
									// The feature thresholds below compare this reduced number,
									// not the raw one.
									tstver -= (decimal)128.0;
									strList[1] = tstver.ToString() + " (sleeping)";
								}
								lvConfigList.Items[(int)CONFIG_LIST.RADIO_VER].SubItems[1].Text = strList[1];

								// Only range mode is set both ways here. Corp ID support is only
								// ever switched on, bootload support only off, and encryption only
								// disabled. When their test fails, those flags keep whatever value
								// they already held.
								if (tstver >= 2.38m)
								{
									radio_corpID_supported = true;
								}
								if (tstver < 2.0m)
								{
									radio_bootload_supported = false;
								}
								if (tstver >= 2.48m)
								{
									range_mode_supported = true;
								}
								else
								{
									range_mode_supported = false;
								}
								if (tstver < 2.5m)
								{
									// A chained assignment clears the encryption flag, disables
									// the checkbox and unticks it in one statement.
									this.encryption_supported = cbCryptoOn.Enabled = cbCryptoOn.Checked = false;
								}

								// Asks frmMain whether a newer radio image exists for this version
								// and shows the update indicator to match.
								if (frmMain.checkforRadioUpdate("spiNode_300mw", tstver) == true)
								{
									radioupdateAvailable.Visible = true;
								}
								else
								{
									radioupdateAvailable.Visible = false;
								}

								// The sleeping marker was added to the text only when the raw
								// value was 128 or more, so its presence is what drives the
								// warning icon.
								if (strList[1].Contains("sleeping"))
								{
									radioWarning.Visible = true;
								}
								else
								{
									radioWarning.Visible = false;
								}
							}
						}

						// version dependent features
						setVersionDependentFlags();

						// These final steps run for any Radio Firmware line, even one without
						// exactly one colon. INFO therefore always finishes here, after
						// setVersionDependentFlags has recomputed the flags.
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.DEVNAME:
					if (str.Contains("DEVICE NAME set to"))
					{
						// The confirmation is split on single spaces. 'DEVICE NAME set to' on its
						// own is four tokens and means an empty name; a fifth token is the new
						// name. A name containing spaces gives more tokens, matches neither
						// branch, and leaves curCommand at DEVNAME.
						strList = str.Split(space);
						if (strList.Length == 4)
						{
							nodeName = "";
							curCommand = SerialCommand.NONE;
						}
						else if (strList.Length == 5)
						{
							nodeName = strList[4].Trim();
							curCommand = SerialCommand.NONE;
						}
					}
					break;

				case SerialCommand.RADIO:
					// Order matters: 'NOT CONNECTED' also contains 'CONNECTED', and so may an RSSI
					// line, so both are tested before the plain CONNECTED branch. The RSSI branch
					// only paints the menu item and leaves curCommand set.
					if (str.Contains("NOT CONNECTED"))
					{
						radioStateMenuItem.Text = "Disconnected";
						radioStateMenuItem.ForeColor = Color.Red;
						radioStateMenuItem.BackColor = SystemColors.Control;
						curCommand = SerialCommand.NONE;
					}
					else if (str.Contains("RSSI="))
					{
						strList = str.Split('=');
						// 3D3 style
						if (strList.Length == 2)
						{
							sbyte rssi = 0;
							if (sbyte.TryParse(strList[1], out rssi))
							{
								radioStateMenuItem.ForeColor = SystemColors.ControlText;
								if (rssi >= -75)
								{
									radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
									radioStateMenuItem.BackColor = Color.LawnGreen;
								}
								else if (rssi >= -90)
								{
									radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
									radioStateMenuItem.BackColor = Color.Yellow;
								}
								else
								{
									radioStateMenuItem.Text = "Connected " + rssi.ToString() + "dBm";
									radioStateMenuItem.BackColor = Color.Red;
								}
							}
						}
					}
					else if (str.Contains("CONNECTED"))
					{
						// A plain CONNECTED overwrites the text only while it still reads Unknown,
						// so an RSSI reading shown just before is kept.
						if (radioStateMenuItem.Text == "Unknown")
						{
							radioStateMenuItem.Text = "Connected";
							radioStateMenuItem.ForeColor = SystemColors.ControlText;
							radioStateMenuItem.BackColor = Color.LawnGreen;
						}
						curCommand = SerialCommand.NONE;
					}
					else if (str.Contains("* invalid operand"))
					{
						// An invalid operand reply resets the indicator to neutral colours and
						// completes the command.
						radioStateMenuItem.Text = "Unknown";
						radioStateMenuItem.ForeColor = SystemColors.ControlText;
						radioStateMenuItem.BackColor = SystemColors.Control;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.RADIO_POWER:
					// The power setting is confirmed by a '----power =' line; nothing in it is
					// stored.
					if (str.Contains("----power ="))
					{
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.RADIO_SHOW:
					if (str.Contains("Radio group select"))
					{
						// Takes the fourth space-separated token as the group number, so the line
						// needs at least four tokens. A non-numeric value stores unknown_uint.
						UInt32 i = unknown_uint;
						strList = str.Split(' ');
						if (UInt32.TryParse(strList[3], out i))
						{
							currentRadioGroup = i;
						}
						else
						{
							currentRadioGroup = unknown_uint;
						}
					}
					else if (str.Contains("radio_power ="))
					{
						strList = str.Split('=');
						if (strList.Length != 2)
						{
							return;
						}
						strList[1] = strList[1].Trim();
						// Trailing dashes are stripped before Int16.Parse, which, unlike the
						// TryParse calls around it, throws on text that is not a whole number.
						// Only a power of -20 maps to range index 1; every other value maps to 0.
						strList[1] = strList[1].TrimEnd('-');
						short pwr = Int16.Parse(strList[1]);
						if (range_mode_supported)
						{
							this.radiorangebox.Enabled = true;
							this.lblRadioRange.Enabled = true;
							if (pwr == -20)
							{
								currentRadioRangeIdx = 1;
							}
							else
							{
								currentRadioRangeIdx = 0;
							}
						}
						else
						{
							// Without range mode support, the range controls are disabled and show
							// Unknown; currentRadioRangeIdx keeps its previous value.
							this.radiorangebox.Enabled = false;
							this.lblRadioRange.Enabled = false;
							this.radiorangebox.Text = "Unknown";
						}
					}
					else if (str.Contains("node_address ="))
					{
						strList = str.Split('=');
						if (strList.Length != 2)
						{
							return;
						}
						strList[1] = strList[1].Trim();
						strList[1] = strList[1].TrimEnd('-');
						// The node address is copied as text, after trailing dashes are removed,
						// with no numeric check.
						lvConfigList.Items[(int)CONFIG_LIST.RADIO_ADDR].SubItems[1].Text = strList[1];
					}
					else if (str.Contains("corporate ID ="))
					{
						strList = str.Split('=');
						if (strList.Length != 2)
						{
							return;
						}
						strList[1] = strList[1].Trim();

						// if crypto is on, skip corph ID
						if (cbCryptoOn.Checked == true)
						{
							return;
						}

						// An unparseable corporate ID stores unknown_uint rather than keeping the
						// old value.
						UInt32 i = unknown_uint;
						if (UInt32.TryParse(strList[1], out i))
						{
							currentCorpID = i;
						}
						else
						{
							currentCorpID = unknown_uint;
						}
					}
					else if (str.Contains("network ="))
					{
						strList = str.Split('=');
						if (strList.Length != 2)
						{
							return;
						}
						strList[1] = strList[1].Trim();
						strList[1] = strList[1].TrimEnd('-');
						UInt32 i_asc = 0;
						if (!UInt32.TryParse(strList[1], out i_asc))
						{
							return;
						}
						// Example: a value of 18 gives (18 - 16) % 8 = 2. The arithmetic is
						// unsigned, so a value below 16 wraps before the modulo; for example 5
						// gives 4294967285 % 8 = 5. The result is always 0..7 and is kept only if
						// it is below the network combo box item count.
						UInt32 i = unknown_uint;
						i = (i_asc - 0x10) % 8;
						if ((i >= 0) && (i < cbRadioNetwork.Items.Count))
						{
							currentNetworkIndex = i;
						}
						else
						{
							currentNetworkIndex = unknown_uint;
						}
					}
					else if (str.Contains("uart1_baud ="))
					{
						// The uart1_baud line is taken as the end of the show output. The group,
						// power, address, corp ID and network lines before it only store values.
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.RADIO_CAL:
					// no cal status byte; look for key
					if (str.Contains("key         ="))
					{
						strList = str.Split('=');
						int key = 0;
						// strList[1] is the text after the first '='. After trimming, its first
						// two characters are dropped, because HexNumber parsing accepts no prefix,
						// and the rest is read as hexadecimal. Only a key that parses completes
						// the command, and any key other than 0x2001 shows the calibration
						// warning.
						if ((strList[1].Length >= 2) && int.TryParse(strList[1].Trim().Substring(2), System.Globalization.NumberStyles.HexNumber, null, out key))
						{
							curCommand = SerialCommand.NONE;
							if (key != 0x2001)
							{
								MessageBox.Show("Radio is not calibrated!\nPerform calibration.", "Radio Not Calibrated", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							}
						}
					}
					break;

				case SerialCommand.PROGRAM_LIST:
					if (str.Contains("MODBUS Slave ID"))
					{
						// The colon split drops empty entries, and byte.TryParse accepts the
						// leading space left after the colon. PROGRAM_LIST completes only on the
						// UART Mode line, so the ID and baud lines must come before it.
						strList = str.Split(colon, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length != 2)
						{
							return;
						}
						byte id = byte.MaxValue;
						if (byte.TryParse(strList[1], out id))
						{
							modbusId = id;
						}
						else
						{
							return;
						}
					}
					else if (str.Contains("RS485 Baud Rate"))
					{
						strList = str.Split(colon, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length != 2)
						{
							return;
						}
						ushort baud = ushort.MaxValue;
						if (ushort.TryParse(strList[1], out baud))
						{
							// Example: 9600 gives a factor of 8 and 19200 gives 16. Rates above
							// 65535 do not fit a ushort, so TryParse fails and the line is skipped
							// with baudRateFactor unchanged.
							baudRateFactor = (byte)((baud) / 1200);
						}
						else
						{
							return;
						}
					}
					else if (str.Contains("RS485 UART Mode"))
					{
						strList = str.Split(colon, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length != 2)
						{
							return;
						}
						byte mode;
						// The UART mode is read as hexadecimal, so '1A' stores 26.
						if (byte.TryParse(strList[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out mode))
						{
							uartMode = mode;
							curCommand = SerialCommand.NONE;
						}
						else
						{
							return;
						}
					}
					break;

				case SerialCommand.PROGRAM_ID:
					// Same parse as the list case, but PROGRAM_ID completes as soon as the slave
					// ID is read.
					if (str.Contains("MODBUS Slave ID"))
					{
						strList = str.Split(colon, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length != 2)
						{
							return;
						}
						byte id = byte.MaxValue;
						if (byte.TryParse(strList[1], out id))
						{
							modbusId = id;
							curCommand = SerialCommand.NONE;
						}
						else
						{
							return;
						}
					}
					break;

				case SerialCommand.PROGRAM_BAUD:
					// Same baud conversion as the list case; here the command completes once the
					// rate is read.
					if (str.Contains("RS485 Baud Rate"))
					{
						strList = str.Split(colon, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length != 2)
						{
							return;
						}
						ushort baud = ushort.MaxValue;
						if (ushort.TryParse(strList[1], out baud))
						{
							baudRateFactor = (byte)((baud) / 1200);
							curCommand = SerialCommand.NONE;
						}
						else
						{
							return;
						}
					}
					break;

				case SerialCommand.PROGRAM_UART:
					// Same hexadecimal mode parse as the list case; here it completes
					// PROGRAM_UART.
					if (str.Contains("RS485 UART Mode"))
					{
						strList = str.Split(colon, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length != 2)
						{
							return;
						}
						byte mode;
						if (byte.TryParse(strList[1].Trim(), System.Globalization.NumberStyles.HexNumber, null, out mode))
						{
							uartMode = mode;
							curCommand = SerialCommand.NONE;
						}
						else
						{
							return;
						}
					}
					break;

				case SerialCommand.PROGRAM_RELAY:
					// Any 'Setting Relay' line confirms the relay command; nothing is stored.
					if (str.Contains("Setting Relay"))
					{
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CHECKIN_INTERVAL:
					if (str.Contains("Checkin Interval set to"))
					{
						// Split on single spaces, the reply must give exactly six tokens, with the
						// number fifth. A number that fails to parse leaves checkinIntSeconds
						// unchanged but still completes the command.
						strList = str.Split(space);
						if (strList.Length != 6)
						{
							return;
						}
						ushort val = ushort.MaxValue;
						if (ushort.TryParse(strList[4], out val))
						{
							checkinIntSeconds = val;
						}
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.RADIO_CORPID:
					if (str.Contains("----corporate ID ="))
					{
						// Substring(19) skips the 18-character '----corporate ID =' prefix plus
						// one following character, so the prefix must start the trimmed line. The
						// last four characters are then cut off. A line shorter than 23 characters
						// makes these Substring calls throw.
						string id = str.Substring(19);
						id = id.Substring(0, (id.Length - 4));

						// if crypto is on, skip corph ID
						if (!cbCryptoOn.Checked)
						{
							UInt32 i = unknown_uint;
							if (UInt32.TryParse(id, out i))
							{
								currentCorpID = i;
							}
							else
							{
								currentCorpID = unknown_uint;
							}
						}

						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.RADIO_KEY:

					if (str.Contains("Key: "))
					{
						// Password masking is switched off on every key reply; whether the key is
						// hidden is carried by currentCryptoHide instead.
						tbCryptoKey.UseSystemPasswordChar = false;

						// Substring(5) removes 'Key: ', which must start the trimmed line. 'Not
						// Set' means encryption off with an empty key. 'Not Readable' means
						// encryption on with a placeholder in place of the key. Any other text is
						// the key itself, copied to both currentCryptoKey and passphrase.
						string keyval = str.Substring(5);
						if (keyval == "Not Set")
						{
							currentCryptoOn = 0;
							currentCryptoHide = false;
							currentCryptoKey = "";
							passphrase = "";
						}
						else if (keyval == "Not Readable")
						{
							currentCryptoOn = 1;
							currentCryptoHide = true;
							currentCryptoKey = "<not shown>";
							passphrase = "<not shown>";
						}
						else
						{
							currentCryptoOn = 1;
							currentCryptoHide = false;
							currentCryptoKey = keyval;
							passphrase = keyval;
						}

						curCommand = SerialCommand.NONE;
					}

					break;

				case SerialCommand.RADIO_GROUP:
				case SerialCommand.RADIO_NETWORK:

					// Group and network commands share one confirmation. An invalid operand reply
					// also ends the wait, so a rejected value does not leave the command pending.
					if (str.Contains("----network group ="))
					{
						curCommand = SerialCommand.NONE;
					}
					else if (str.Contains("* invalid operand"))
					{
						curCommand = SerialCommand.NONE;
					}

					break;

				// These commands read nothing from the text stream in this method. The case only
				// keeps their lines away from the default branch, and this method never clears
				// curCommand for them.
				case SerialCommand.STATUS:
				case SerialCommand.CIC_PR:
				case SerialCommand.CIC_DR:
				case SerialCommand.CIC_AUTOCALINT:
				case SerialCommand.CIC_KFACTOR:
				case SerialCommand.CIC_PRESS_SENSOR:
				case SerialCommand.CIC_CALDELAY:
				case SerialCommand.CIC_FLC_FAILCOUNT:
				case SerialCommand.CIC_UNITS:
				case SerialCommand.FTV2_UNITS:
				case SerialCommand.FTV2_CONTRACT_PERIOD:
				case SerialCommand.FTV2_CLEAR_VOL:
				case SerialCommand.FTV2_LOG_SHOW:
				case SerialCommand.FTV2_LOG_ERASE:
				case SerialCommand.FTV2_LCD_ALWAYS_ON:
				case SerialCommand.FTV2_BATCHMODE:
				case SerialCommand.FTV2_GRANDTOTAL_ZERO_ENABLE:
				case SerialCommand.FTV2_BATCH_ZERO_ENABLE:
				case SerialCommand.FTV2_LOG_REGISTERS:
				case SerialCommand.FTV2_ZERO_VOLUMERESETTABLE:
				case SerialCommand.FTV2_RESETTABLE_MODE:
				case SerialCommand.FTV2_RESETTABLE_PERIOD:
				case SerialCommand.PJM_SAMPLE_PERIOD_SEC:
				case SerialCommand.MODQ_UNITS:
				case SerialCommand.MODQ_CONTRACT_PERIOD:
				case SerialCommand.MODQ_CONTRACT_DAY_OF_MONTH:
				case SerialCommand.MODQ_CLEAR_VOL:
				case SerialCommand.MODQ_LOG_SHOW:
				case SerialCommand.MODQ_LOG_ERASE:
				case SerialCommand.MODQ_LCD_ALWAYS_ON:
				case SerialCommand.MODQ_BATCHMODE:
				case SerialCommand.MODQ_GRANDTOTAL_ZERO_ENABLE:
				case SerialCommand.MODQ_BATCH_ZERO_ENABLE:
				case SerialCommand.MODQ_PULSE_OUT_ENABLE:
				case SerialCommand.MODQ_PULSE_OUT_SCALE:
				case SerialCommand.MODQ_PULSE_OUT_WIDTH:
				case SerialCommand.MODQ_KEYPAD_PIN:
				case SerialCommand.HART_ALARM_SOURCE:
				case SerialCommand.PROGRAM_ALARM_INTERVAL:
				case SerialCommand.RSD_EVENT_LOG:
				case SerialCommand.AM_DATA_RATE_HZ:
				case SerialCommand.AM_DEBUG:
				case SerialCommand.FTV2_DISPLAY_CONFIG:
				case SerialCommand.MODQ_LOW_FLOW_CUTOFF:
				case SerialCommand.FTV2_LOW_FLOW_CUTOFF:
				case SerialCommand.MODBUS_COMMAND:
					break;

				case SerialCommand.CLOCK:
					if (str.Contains("Current Time:"))
					{
						DateTime dt;
						// The date text starts after the first colon, so any colons inside the
						// time stay in it. DateTime.TryParse uses the current culture. A failed
						// parse is treated as an unset clock: the user is warned and the exchange
						// aborts.
						if (DateTime.TryParse(str.Substring(str.IndexOf(':') + 1).Trim(), out dt))
						{
							cic_data.curTime = dt;
							curCommand = SerialCommand.NONE;
						}
						else
						{
							MessageBox.Show("The clock is not set.\nPlease set the clock to the current time.",
								"Clock Not Set",
								MessageBoxButtons.OK,
								MessageBoxIcon.Warning);
							curCommand = SerialCommand.ABORT;
							return;
						}
					}
					break;

				case SerialCommand.CIC_ZERO:
					if (str.Contains("CIC 0 Total Volume Zeroed") || str.Contains("CIC 1 Total Volume Zeroed"))
					{
						// A confirmation from either channel zeroes the period volume locally and
						// refreshes the register list without waiting for a fresh reading.
						cic_data.volPumpedThisPeriod = 0.0f;
						this.FILL_registerList();
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_CLEAR:
					if (str.Contains("CIC 0 Errors Cleared"))
					{
						// Only the channel 0 confirmation is recognised; it clears the stored
						// error bits and redraws the error table.
						cic_data.ErrorStatus = 0;
						this.FILL_errorStatus();
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_PUMP:
					if (str.Contains("CIC ") && str.Contains(" PUMP "))
					{
						strList = str.Split(' ');
						// The last space-separated word decides: exactly 'ON' means running, and
						// anything else means off.
						cic_data.pumpOn = (strList[strList.Length - 1] == "ON");
						this.FILL_pumpStatus();
						curCommand = SerialCommand.NONE;
					}
					else if (str.Contains("CIC ") && str.Contains(" PUMPTYPE ="))
					{
						strList = str.Split('=');
						ushort pumpType;
						// applyPumpTypeChange runs only when the reported type differs from the
						// stored one, so a repeated type does no work. A value that fails to parse
						// is ignored, but the command completes either way.
						if (ushort.TryParse(strList[strList.Length - 1], out pumpType) && (pumpType != (int)cic_data.pumpType))
						{
							cic_data.pumpType = (Chem_Inj_Data_V3.CIC_PUMP_TYPE)pumpType;
							applyPumpTypeChange();
						}
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_PUMPRATE:
					if (str.Contains("CIC ") && str.Contains(" PUMPRATE ="))
					{
						strList = str.Split('=');
						ushort val;
						if (ushort.TryParse(strList[strList.Length - 1], out val))
						{
							cic_data.pumpRate = val;
							// The setpoint box is refreshed only when the value parsed; the
							// command completes regardless.
							FILL_pumpRateSetpoint();
						}
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_CALTIME:
					if (str.Contains("CIC ") && str.Contains(" CALTIMELIMIT ="))
					{
						strList = str.Split('=');
						ushort val;
						if (ushort.TryParse(strList[strList.Length - 1], out val))
						{
							cic_data.calTimeLimitMinutes = val;
							settings.tbCalTimeLimitVSP.Text = cic_data.calTimeLimitMinutes.ToString();
						}
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_PUMPRANGE_MV:
					if (str.Contains("CIC ") && str.Contains(" PUMPRANGEMV ="))
					{
						strList = str.Split('=');
						ushort val;
						if (ushort.TryParse(strList[strList.Length - 1], out val))
						{
							cic_data.pumpRangemV = val;
							// Use floats to make sure we don't lose precision
							float pressureInV = cic_data.pumpRangemV / 1000.0f;
							// Example: 3300 mV gives 3.3 and shows '3.3'. The invariant culture
							// keeps the decimal point a dot whatever the PC's locale.
							settings.tbPumpRange.Text = pressureInV.ToString("0.0", CultureInfo.InvariantCulture);
						}
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_VALVE:
					if (str.Contains("CIC ") && str.Contains(" VALVE "))
					{
						strList = str.Split(' ');
						// Exactly 'CLOSED' means closed; any other final word means open.
						cic_data.valveClosed = (strList[strList.Length - 1] == "CLOSED");
						this.FILL_valveStatus();
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_MODE:
					// Both channel spellings are accepted, one of them with a trailing space.
					// Convert.ToUInt16 throws on text that is not a number in range. The number is
					// cast to CIC_OP_MODE whether or not it names a member.
					if ((str.Contains("MODE0 =")) || (str.Contains("MODE1 = ")))
					{
						strList = str.Split('=');
						ushort mode = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.mode = (Chem_Inj_Data_V3.CIC_OP_MODE)mode;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_MINLEVEL:
					// The single-value setting cases from here on share one shape: match the
					// channel 0 or 1 label, take the text after the last '=', convert it, store it
					// in cic_data and complete the command.
					if ((str.Contains("MINLEVEL0 =")) || (str.Contains("MINLEVEL1 = ")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.MinTankLevel = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_MIN_COLUMN_LEVEL:
					if (str.Contains("MINCOLLEVEL0 ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.MinColumnLevel = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_VOLTAGE_ADJUST:
					if (str.Contains("VOLTAGEADJUST0 ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.VoltageAdjust = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_CONTRHR:
					if ((str.Contains("CONTRHR0 =")) || (str.Contains("CONTRHR1 =")))
					{
						strList = str.Split('=');
						// this should be hh:mm format
						strList2 = strList[strList.Length - 1].Trim().Split(colon);
						if (strList2.Length != 2)
						{
							return;
						}
						// Example: '06:30' saves hour 6 and minute 30. Convert.ToUInt16 accepts
						// the leading zero.
						this.saveContractHour(Convert.ToUInt16(strList2[0]));
						this.saveContractMinute(Convert.ToUInt16(strList2[1]));
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_SCALE:
					if ((str.Contains("SCALE0 =")) || (str.Contains("SCALE1 =")))
					{
						strList = str.Split('=');
						strList2 = strList[strList.Length - 1].Trim().Split(' ');
						if (strList2.Length != 3)
						{
							return;
						}
						// format is xx.x - yy.y
						float scaleLow = Convert.ToSingle(strList2[0]);
						// Example: '4.0 - 20.0' splits into '4.0', '-' and '20.0'; tokens 0 and 2
						// become scaleLow 4 and scaleHigh 20. Convert.ToSingle reads the text with
						// the current culture's number format.
						float scaleHigh = Convert.ToSingle(strList2[2]);
						cic_data.scaleLow = scaleLow;
						cic_data.scaleHigh = scaleHigh;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_SG:
					if ((str.Contains("SG0 =")) || (str.Contains("SG1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.specificGravity = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_MD:
					if ((str.Contains("MD0 =")) || (str.Contains("MD1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						// With bMeasuredDepthRetained set, the value updates the measured depth
						// held by specGrav. Otherwise the same number is treated as a specific
						// gravity, stored in cic_data and passed to specGrav.
						if (bMeasuredDepthRetained)
						{
							specGrav.updateMeasDepth(val);
						}
						else
						{
							cic_data.specificGravity = val;
							specGrav.updateSpecGrav(val);
						}
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_OFFS:
					if ((str.Contains("OFFS0 =")) || (str.Contains("OFFS1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sensorOffset = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_QPV:
					if ((str.Contains("QPV0 =")) || (str.Contains("QPV1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.quartsPerUnitVolume = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_TB:
					if ((str.Contains("TB0 =")) || (str.Contains("TB1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.Timebase = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_AUTOVOL:
					if ((str.Contains("AUTOVOL0 = ")) || (str.Contains("AUTOVOL1 = ")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.dosingAmount = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_POT:
					if ((str.Contains("POT0 =")) || (str.Contains("POT1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.POT = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_POI:
					if ((str.Contains("POI0 =")) || (str.Contains("POI1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.POI = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_TDIAM:
					if ((str.Contains("TDIAM0 =")) || (str.Contains("TDIAM1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sightTubeDiam = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_THEIGHT:
					if ((str.Contains("THEIGHT0 =")) || (str.Contains("THEIGHT1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sightTubeTop = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_TOFFSET:
					if ((str.Contains("TOFFSET0 =")) || (str.Contains("TOFFSET1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sightTubeBottom = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_ZEROGET:
					if ((str.Contains("ZEROGET0 =")) || (str.Contains("ZEROGET1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						// ZEROGET, ZEROSET and ZERORESET each report the resulting offset, so all
						// three overwrite zeroOffset with the value in their reply.
						cic_data.zeroOffset = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_ZEROSET:
					if ((str.Contains("ZEROSET0 =")) || (str.Contains("ZEROSET1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.zeroOffset = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_ZERORESET:
					if ((str.Contains("ZERORESET0 =")) || (str.Contains("ZERORESET1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.zeroOffset = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_HIGHTEMP:
					if ((str.Contains("HIGHTEMP0 =")) || (str.Contains("HIGHTEMP1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.hightempShutoff = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_TEMP_SENSOR:
					if ((str.Contains("TEMP.SENSOR0 =")) || (str.Contains("TEMP.SENSOR1 =")))
					{
						strList = str.Split('=');
						// Convert.ToByte limits the sensor bits to 0..255; larger values throw.
						byte val = Convert.ToByte(strList[strList.Length - 1].Trim());
						cic_data.tempSensorBits = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_FLC_MINCHANGE:
					if ((str.Contains("FLC.MINCHANGE0 =")) || (str.Contains("FLC.MINCHANGE1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.minChangeFLC = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_FLC_INTERVAL:
					if ((str.Contains("FLC.INTERVAL0 =")) || (str.Contains("FLC.INTERVAL1 = ")))
					{
						strList = str.Split('=');
						UInt32 val = Convert.ToUInt32(strList[strList.Length - 1].Trim());
						cic_data.intervalFLC = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				/***** Modbus Settings *****/
				case SerialCommand.CIC_MB_GET:
				case SerialCommand.CIC_MB_SET:
					if ((str.Contains("IP: ")))
					{
						mbSettings.deviceDetected(true);

						strList = str.Split(colon);
						// [0] = "IP", [1] = "###.###.###.###\n"
						if (strList.Length != 2)
						{
							return;
						}
						// split again on dots
						string[] splitIP = strList[1].Split('.');
						if (splitIP.Length != 4)
						{
							return;
						}
						//parse each quad...
						UInt16 quad1 = 0; UInt16 quad2 = 0; UInt16 quad3 = 0; UInt16 quad4 = 0;
						if (!UInt16.TryParse(splitIP[0], out quad1) || !UInt16.TryParse(splitIP[1], out quad2) || !UInt16.TryParse(splitIP[2], out quad3) || !UInt16.TryParse(splitIP[3], out quad4))
						{
							return;
						}
						// then do work with those quads...
						cic_data.mbIPaddress[0] = quad1; cic_data.mbIPaddress[1] = quad2; cic_data.mbIPaddress[2] = quad3; cic_data.mbIPaddress[3] = quad4;
						FILL_modbusSettingsIP();
					}
					else if ((str.Contains("GW: ")))
					{
						// Gateway lines follow the same colon, dot and four-part rules as the IP
						// line.
						strList = str.Split(colon);
						// [0] = "GW", [1] = "###.###.###.###\n"
						if (strList.Length != 2)
						{
							return;
						}
						// split again on dots
						string[] splitGW = strList[1].Split('.');
						if (splitGW.Length != 4)
						{
							return;
						}
						//parse each quad...
						UInt16 quad1 = 0; UInt16 quad2 = 0; UInt16 quad3 = 0; UInt16 quad4 = 0;
						if (!UInt16.TryParse(splitGW[0], out quad1) || !UInt16.TryParse(splitGW[1], out quad2) || !UInt16.TryParse(splitGW[2], out quad3) || !UInt16.TryParse(splitGW[3], out quad4))
						{
							return;
						}
						// then do work with those quads...
						cic_data.mbGWaddress[0] = quad1; cic_data.mbGWaddress[1] = quad2; cic_data.mbGWaddress[2] = quad3; cic_data.mbGWaddress[3] = quad4;
						FILL_modbusSettingsGW();
					}
					else if ((str.Contains("NET: ")))
					{
						// Netmask lines follow the same colon, dot and four-part rules as the IP
						// line.
						strList = str.Split(colon);
						// [0] = "NET", [1] = "###.###.###.###\n"
						if (strList.Length != 2)
						{
							return;
						}
						// split again on dots
						string[] splitNET = strList[1].Split('.');
						if (splitNET.Length != 4)
						{
							return;
						}
						//parse each quad...
						UInt16 quad1 = 0; UInt16 quad2 = 0; UInt16 quad3 = 0; UInt16 quad4 = 0;
						if (!UInt16.TryParse(splitNET[0], out quad1) || !UInt16.TryParse(splitNET[1], out quad2) || !UInt16.TryParse(splitNET[2], out quad3) || !UInt16.TryParse(splitNET[3], out quad4))
						{
							return;
						}
						// then do work with those quads...
						cic_data.mbNetmask[0] = quad1; cic_data.mbNetmask[1] = quad2; cic_data.mbNetmask[2] = quad3; cic_data.mbNetmask[3] = quad4;
						FILL_modbusSettingsNET();
					}
					else if ((str.Contains("DHCP: ")))
					{
						strList = str.Split(colon);
						// [0] = "DHCP", [1] = "#\n"
						UInt16 val = Convert.ToUInt16(strList[1]);
						cic_data.mbUseDHCP = val;
						// Make sure the checkbox is shown in dialog 
						mbSettings.useDHCP.Checked = (cic_data.mbUseDHCP == 0x01);
						curCommand = SerialCommand.NONE;
					}
					else if ((str.Contains("xPico: Not Detected")) || (str.Contains("xPico not detected")))
					{
						// Either wording of the not-detected reply marks the add-on absent and
						// completes the command.
						mbSettings.deviceDetected(false);
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.CIC_SHOW:
					if ((str.Contains("MODE0 =")) || (str.Contains("MODE1 = ")))
					{
						// CIC_SHOW is one multi-line dump, and only the ERRORS line at its end
						// completes the command. Branch order matters where one label contains
						// another: 'CALCPOT0 =' contains 'POT0 =' and 'CALCPOI0 =' contains 'POI0
						// =', so the CALC forms are tested first.
						strList = str.Split('=');
						ushort mode = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.mode = (Chem_Inj_Data_V3.CIC_OP_MODE)mode;
					}
					else if ((str.Contains("MINLEVEL0 =")) || (str.Contains("MINLEVEL1 = ")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.MinTankLevel = val;
					}
					else if (str.Contains("MINCOLLEVEL0 ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.MinColumnLevel = val;
					}
					else if (str.Contains("VOLTAGEADJUST0 ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.VoltageAdjust = val;
					}
					else if (str.Contains("PUMPCONSTANTMV0 ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						// This dump line supplies the voltage recorded at calibration, in mV.
						cic_data.voltageAtCalibration_mV = val;
					}
					else if ((str.Contains("SCALE0 =")) || (str.Contains("SCALE1 =")))
					{
						strList = str.Split('=');
						strList2 = strList[strList.Length - 1].Trim().Split(' ');
						if (strList2.Length != 3)
						{
							return;
						}
						// format is xx.x - yy.y
						float scaleLow = Convert.ToSingle(strList2[0]);
						float scaleHigh = Convert.ToSingle(strList2[2]);
						cic_data.scaleLow = scaleLow;
						cic_data.scaleHigh = scaleHigh;
					}
					else if ((str.Contains("CALCPOT0 =")) || (str.Contains("CALCPOT1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.calcPOT = val;
					}
					else if ((str.Contains("CALCPOI0 =")) || (str.Contains("CALCPOI1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.calcPOI = val;
					}
					else if ((str.Contains("POT0 =")) || (str.Contains("POT1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.POT = val;
					}
					else if ((str.Contains("POI0 =")) || (str.Contains("POI1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.POI = val;
					}
					else if ((str.Contains("QPV0 =")) || (str.Contains("QPV1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.quartsPerUnitVolume = val;
					}
					else if ((str.Contains("TB0 =")) || (str.Contains("TB1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.Timebase = val;
					}
					else if ((str.Contains("AUTOVOL0 = ")) || (str.Contains("AUTOVOL1 = ")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.dosingAmount = val;
					}
					else if ((str.Contains("PUMPDQ0 =")) || (str.Contains("PUMPDQ1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.pumpDailyQuarts = val;
					}
					else if ((str.Contains("CALCDQ0 =")) || (str.Contains("CALCDQ1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.calcDailyQuarts = val;
					}
					else if ((str.Contains("LASTCAL0 =")) || (str.Contains("LASTCAL1 =")))
					{
						strList = str.Split('=');
						DateTime val;
						// A date that will not parse returns, leaving lastCalTime unchanged; the
						// command stays open for the rest of the dump.
						if (!DateTime.TryParse(strList[strList.Length - 1].Trim(), out val))
						{
							return;
						}
						cic_data.lastCalTime = val;
					}
					else if ((str.Contains("CONTRHR0 =")) || (str.Contains("CONTRHR1 =")))
					{
						strList = str.Split('=');
						// this should be hh:mm format
						strList2 = strList[strList.Length - 1].Trim().Split(colon);
						if (strList2.Length != 2)
						{
							return;
						}
						this.saveContractHour(Convert.ToUInt16(strList2[0]));
						this.saveContractMinute(Convert.ToUInt16(strList2[1]));
					}
					else if ((str.Contains("SG0 =")) || (str.Contains("SG1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.specificGravity = val;
					}
					else if ((str.Contains("MD0 =")) || (str.Contains("MD1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						// Here MD always goes to the measured depth, unlike the CIC_MD case, which
						// checks bMeasuredDepthRetained.
						specGrav.updateMeasDepth(val);
					}
					else if ((str.Contains("OFFS0 =")) || (str.Contains("OFFS1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sensorOffset = val;
					}
					else if ((str.Contains("TDIAM0 =")) || (str.Contains("TDIAM1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sightTubeDiam = val;
					}
					else if ((str.Contains("THEIGHT0 =")) || (str.Contains("THEIGHT1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sightTubeTop = val;
					}
					else if ((str.Contains("TOFFSET0 =")) || (str.Contains("TOFFSET1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.sightTubeBottom = val;
					}
					else if ((str.Contains("TEMP.SENSOR0 =")) || (str.Contains("TEMP.SENSOR1 =")))
					{
						strList = str.Split('=');
						byte val = Convert.ToByte(strList[strList.Length - 1].Trim());
						cic_data.tempSensorBits = val;
					}
					else if ((str.Contains("HIGHTEMP0 =")) || (str.Contains("HIGHTEMP1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.hightempShutoff = val;
					}
					else if ((str.Contains("PUMPCONST0 =")) || (str.Contains("PUMPCONST1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.pumpConstant = val;
					}
					else if (str.Contains("PUMPCONSTATCAL ="))
					{
						// Two spellings of the calibration pump constant are accepted. The
						// PUMPCONSTATCAL form is used only on a manual-cal unit with
						// bPumpConstInQPD also set. The PUMPCONSTANTCAL form is used on any
						// manual-cal unit, and other units ignore both.
						if (bDeviceIsManualCal && bPumpConstInQPD)
						{
							strList = str.Split('=');
							float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
							cic_data.pumpConstantAtCalibration = val;
						}
					}
					else if (str.Contains("PUMPCONSTANTCAL ="))
					{
						if (bDeviceIsManualCal)
						{
							strList = str.Split('=');
							float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
							cic_data.pumpConstantAtCalibration = val;
						}
					}
					else if ((str.Contains("PUMP0 =")) || (str.Contains("PUMP1 =")))
					{
						strList = str.Split('=');
						cic_data.pumpOn = (strList[strList.Length - 1].Trim() == "ON");
						this.FILL_pumpStatus();
					}
					else if ((str.Contains("VALVE0 =")) || (str.Contains("VALVE1 =")))
					{
						strList = str.Split('=');
						cic_data.valveClosed = (strList[strList.Length - 1].Trim() == "CLOSED");
						this.FILL_valveStatus();
					}
					else if ((str.Contains("TEMP0=")) || (str.Contains("TEMP1=")))
					{
						strList = str.Split('=');
						// TEMP lines have no space before '=' and are read as signed 16-bit, so
						// negative temperatures are kept.
						Int16 val = Convert.ToInt16(strList[strList.Length - 1]);
						cic_data.internalTemp = val;
					}
					else if ((str.Contains("AI0=")) || (str.Contains("AI1=")))
					{
						strList = str.Split('=');
						// The unit suffix is removed and the remaining digits are read as
						// hexadecimal, so '04B3' gives 1203. The ISENSE and AVGCURR lines below
						// use the same conversion.
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1].Replace("mV", "").Replace("uA", "").Trim(), 16);
						cic_data.analog_mV = val;
					}
					else if ((str.Contains("ISENSE0=")) || (str.Contains("ISENSE1=")))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
						cic_data.pump_current = val;
					}
					else if ((str.Contains("AVGCURR0=")) || (str.Contains("AVGCURR1=")))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
						cic_data.avg_current = val;
					}
					else if ((str.Contains("SCALED0=")) || (str.Contains("SCALED1=")))
					{
						strList = str.Split('=');
						// The eight hex digits are the bit pattern of a 32-bit float. BitConverter
						// writes the integer's bytes and reads them back as a float in the same
						// byte order, so '3F800000' gives 1.0 and '41200000' gives 10.0.
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.analog_scaled = val;
					}
					else if ((str.Contains("DEPTH0=")) || (str.Contains("DEPTH1=")))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.tankLevel = val;
					}
					else if ((str.Contains("VOLUMETHIS0=")) || (str.Contains("VOLUMETHIS1=")))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.volPumpedThisPeriod = val;
					}
					else if ((str.Contains("VOLUMELAST0=")) || (str.Contains("VOLUMELAST1=")))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.volPumpedLastPeriod = val;
					}
					else if ((str.Contains("FLC.MINCHANGE0 =")) || (str.Contains("FLC.MINCHANGE1 =")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.minChangeFLC = val;
					}
					else if ((str.Contains("FLC.INTERVAL0 =")) || (str.Contains("FLC.INTERVAL1 = ")))
					{
						strList = str.Split('=');
						UInt32 val = Convert.ToUInt32(strList[strList.Length - 1].Trim());
						cic_data.intervalFLC = val;
					}
					else if (str.Contains("PUMPTYPE ="))
					{
						strList = str.Split('=');
						ushort pumpType = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						if (pumpType != (int)cic_data.pumpType)
						{
							cic_data.pumpType = (Chem_Inj_Data_V3.CIC_PUMP_TYPE)pumpType;
							applyPumpTypeChange();
						}
					}
					else if (str.Contains("PRSETPOINT ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.pumpRate = val;
						FILL_pumpRateSetpoint();
					}
					else if (str.Contains("PRACTUAL ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						// The actual rate is always stored, even when the text box is not updated.
						cic_data.actualPumpRate = val;
						// Don't show actual pump rate in manual mode, it is sluggish
						if (Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL != cic_data.mode)
						{
							this.tbPumpRate.Text = cic_data.actualPumpRate.ToString();
						}
					}
					else if (str.Contains("SLOPE ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.pumpSlope = val;
					}
					else if (str.Contains("CALTIMELIMIT ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.calTimeLimitMinutes = val;
						settings.tbCalTimeLimitVSP.Text = cic_data.calTimeLimitMinutes.ToString();
					}
					else if (str.Contains("PUMPRANGEMV ="))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						cic_data.pumpRangemV = val;
						// Use floats to make sure we don't lose precision
						float pressureInV = cic_data.pumpRangemV / 1000.0f;
						settings.tbPumpRange.Text = pressureInV.ToString("0.0", CultureInfo.InvariantCulture);
					}
					else if ((str.Contains("ERRORS0 =")) || (str.Contains("ERRORS1 =")))
					{
						strList = str.Split('=');
						ushort val = Convert.ToUInt16(strList[strList.Length - 1].Trim());
						// ERRORS is the last line of the dump; it refreshes the error table and
						// completes CIC_SHOW.
						cic_data.ErrorStatus = val;
						this.FILL_errorStatus();
						curCommand = SerialCommand.NONE;
					}
					break;	// End of SerialCommands.CIC_SHOW

				case SerialCommand.CIC_LOG_TYPE:
					{
						// A break inside these braces leaves the switch, so a line that is not a
						// usable Log Type reply is ignored and the command stays pending. The
						// third space-separated token is the type. A value of 1 selects the
						// pump-constant view and any other number the volume view, with the radio
						// button and column header set to match.
						if (!str.Contains("Log Type"))
						{
							break;
						}

						strList = str.Split(space, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length < 3)
						{
							break;
						}

						int logtype;
						if (!int.TryParse(strList[2], out logtype))
						{
							break;
						}

						if (logtype == 1)
						{
							hourlyVolume.pumpConst.Checked = true;
							hourlyVolume.volumeLog.Columns[1].Text = "Pump Constant (qt/hr)";
						}
						else
						{
							hourlyVolume.volPumped.Checked = true;
							hourlyVolume.volumeLog.Columns[1].Text = "Vol. Pumped (qt)";
						}
						hourlyVolume.volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);

						curCommand = SerialCommand.NONE;
					}
					break;
				case SerialCommand.CIC_LOG_SHOW:
					if (str.Contains("LOG"))
					{
						// Each row is comma separated with at least five fields. In order they are
						// a label containing LOG, seconds since the start of 2000, the volume, the
						// pump constant in ten-thousandths, and the temperature in hundredths of a
						// degree C. If any field fails to parse, only that row is dropped.
						strList = str.Split(comma, StringSplitOptions.RemoveEmptyEntries);
						if (strList.Length < 5)
						{
							break;
						}

						UInt32 binTime;
						float vol;
						UInt16 pumpConst, temperature;
						decimal sngl_pumpConst = 0.0m, float_temp = 0.0m, temp_F = 0.0m;

						if (!UInt32.TryParse(strList[1], out binTime) ||
							 !float.TryParse(strList[2], out vol) ||
							 !UInt16.TryParse(strList[3], out pumpConst) ||
							 !UInt16.TryParse(strList[4], out temperature))
						{
							break;
						}

						DateTime time = new DateTime(2000, 01, 01, 00, 00, 00);
						time = time.AddSeconds(binTime);
						// Example: 86400 seconds gives midnight one day after the base date. A
						// pump constant of 12340 gives 1.234. A temperature of 2150 gives 21.50 C
						// and 1.8 × 21.5 + 32 = 70.7 F.
						sngl_pumpConst = ((decimal)pumpConst) / 10000.0m;

						// don't display temp if out of range
						// units are C and F
						if (temperature != (ushort)0xFFFF)
						{
							float_temp = ((decimal)temperature) / 100.0m;
							temp_F = ((1.8m * float_temp) + 32.0m);	// convert C to F
						}

						ListViewItem item = hourlyVolume.volumeLog.Items.Add(time.ToString("MM/dd/yy HH:mm"));
						item.SubItems.Add(vol.ToString("0.000000"));
						item.SubItems.Add(sngl_pumpConst.ToString("0.000"));
						// The 0xFFFF marker leaves both temperature cells empty, so the row still
						// has the same number of columns as the others.
						if (temperature != (ushort)0xFFFF)	// range
						{
							item.SubItems.Add(float_temp.ToString("0.0"));
							item.SubItems.Add(temp_F.ToString("0.0"));
						}
						else
						{
							item.SubItems.Add("");
							item.SubItems.Add("");
						}

						// Each row moves cmdEnd to now plus 10 s when chkTCP is checked, or 5 s
						// otherwise. cmdEnd therefore stays a few seconds past the most recent
						// row, however long the log is.
						this.cmdEnd = DateTime.Now.AddSeconds(chkTCP.Checked ? 10 : 5);
					}
					else if (str == "!")
					{
						hourlyVolume.volumeLog.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
						curCommand = SerialCommand.NONE;
					}
					break;
				case SerialCommand.CIC_LOG_ERASE:
					// An erase is confirmed by the same lone '!' that ends a log listing.
					if (str == "!")
					{
						curCommand = SerialCommand.NONE;
					}
					break;

				// Autocal
				case SerialCommand.CIC_0_MARKCAL:
					if ((str.Contains("LASTCAL0 =")) || (str.Contains("LASTCAL1 =")))
					{
						strList = str.Split('=');
						DateTime val;
						// A date that fails to parse leaves lastCalTime unchanged and the mark-cal
						// command pending.
						if (!DateTime.TryParse(strList[strList.Length - 1].Trim(), out val))
						{
							break;
						}
						cic_data.lastCalTime = val;
						curCommand = SerialCommand.NONE;
					}
					break;

				case SerialCommand.NONE:
				case SerialCommand.CHECKIN:
				case SerialCommand.CIC_0_CALSTART:
				case SerialCommand.CIC_0_CALFINISH:
				case SerialCommand.CIC_0_CALABORT:
				case SerialCommand.CIC_CAL_SETUP:
				case SerialCommand.CIC_CAL_SAVE:
				case SerialCommand.CIC_CAL_REDO:
				case SerialCommand.CIC_CAL_DONE:
					// Lines arriving while idle, during check-in or during any calibration step
					// are unsolicited reports, parsed the same way whichever of these commands is
					// pending. Lower-case labels without spaces, such as 'mode0=' or 'Tb0=', set
					// these reports apart from the upper-case CIC_SHOW labels. curCommand is
					// cleared only by the replies that end a check-in or a calibration step.
					if (str.Contains("mode0=") || str.Contains("mode1="))
					{
						// mode0=5 (CAL_MODE)
						strList = str.Split('=');
						UInt16 num = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.mode = (Chem_Inj_Data_V3.CIC_OP_MODE)num;
					}
					else if (str.Contains("caltimelimit="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.calTimeLimitMinutes = val;
						settings.tbCalTimeLimitVSP.Text = cic_data.calTimeLimitMinutes.ToString();
					}
					else if (str.Contains("pumpRangemV="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.pumpRangemV = val;
						// Use floats to make sure we don't lose precision
						float pressureInV = cic_data.pumpRangemV / 1000.0f;
						settings.tbPumpRange.Text = pressureInV.ToString("0.0", CultureInfo.InvariantCulture);
					}
					else if (str.Contains("PRsetpoint="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.pumpRate = val;
						FILL_pumpRateSetpoint();
					}
					else if (str.Contains("Mv0=") || str.Contains("Mv1="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.MasterVolume = val;
					}
					else if (str.Contains("Tb0=") || str.Contains("Tb1="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.Timebase = val;
					}
					else if (str.Contains("ERRORS0=") || str.Contains("ERRORS1="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.ErrorStatus = val;
						// update the tbl
						this.FILL_errorStatus();
						// For Modbus, update the error status in the register list.
						// (This is so that clearing errors works.)
						lvRegisterList.Items[5].SubItems[2].Text = cic_data.ErrorStatus.ToString();
					}
					else if ((str.Contains("calcPOT0=")) || (str.Contains("calcPOT1=")))
					{
						// This is tested before the plain POT0= branch below because 'calcPOT0='
						// also contains 'POT0='. The same holds for calcPOI and POI.
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.calcPOT = val;
					}
					else if ((str.Contains("calcPOI0=")) || (str.Contains("calcPOI1=")))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.calcPOI = val;
					}
					else if (str.Contains("PRactual="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.actualPumpRate = val;
						// Don't show actual pump rate in manual mode, it is sluggish
						if (Chem_Inj_Data_V3.CIC_OP_MODE.MANUAL != cic_data.mode)
						{
							this.tbPumpRate.Text = cic_data.actualPumpRate.ToString();
						}
					}
					else if ((str.Contains("POT0=")) || (str.Contains("POT1=")))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.POT = val;
					}
					else if (str.Contains("slope="))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.pumpSlope = val;
					}
					else if ((str.Contains("POI0=")) || (str.Contains("POI1=")))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.POI = val;
					}
					else if ((str.Contains("LastCalHrs0=")) || (str.Contains("LastCalHrs1=")))
					{
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1]);
						cic_data.hoursSinceCal = val;
					}
					else if ((str.Contains("Temp0=")) || (str.Contains("Temp1=")))
					{
						strList = str.Split('=');
						short val = Convert.ToInt16(strList[strList.Length - 1]);
						cic_data.internalTemp = val;
					}
					else if ((str.Contains("ai0=")) || (str.Contains("ai1=")))
					{
						// ai0=87.1mV or ai1=19.9mV (20mA unit)
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1].Replace("mV", "").Replace("uA", "").Trim(), 16);
						cic_data.analog_mV = val;
					}
					else if ((str.Contains("isense0=")) || (str.Contains("isense1=")))
					{
						// isense0=1203mA
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
						cic_data.pump_current = val;
					}
					else if ((str.Contains("avgcurr0=")) || (str.Contains("avgcurr1=")))
					{
						// avgcurr0==1182V or avgcurr1==1182V => 1.182A
						strList = str.Split('=');
						UInt16 val = Convert.ToUInt16(strList[strList.Length - 1].Replace("mA", "").Replace("V", "").Trim(), 16);
						cic_data.avg_current = val;
					}
					else if ((str.Contains("PumpConst0=")) || (str.Contains("PumpConst1=")))
					{
						// PumpConst0=43E61DEB => 452.23 qt
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.pumpConstant = val;
					}
					else if ((str.Contains("Da0=")) || (str.Contains("Da1=")))
					{
						// Da0=4180F284 => 0 (float)
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.dosingAmount = val;
					}
					else if (str.Contains("PumpDQ0="))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.pumpDailyQuarts = val;
					}
					else if (str.Contains("CalcDQ0="))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.calcDailyQuarts = val;
					}
					else if ((str.Contains("scaled0=")) || (str.Contains("scaled1=")))
					{
						// scaled0=4238999C  => 46.149 qt/min
						// should be in Quarts / Minute
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.analog_scaled = val;
					}
					else if ((str.Contains("depth0=")) || (str.Contains("depth1=")))
					{
						// depth0=425B2FED => 54.7689 quarts
						// add in new tank level value
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.tankLevel = val;
						// During a check-in, the depth line does not refresh the register list.
						// The battery line that ends the check-in refreshes it once, with every
						// value in place.
						if (curCommand != SerialCommand.CHECKIN)
						{
							this.FILL_registerList();
						}
					}
					else if ((str.Contains("volumeThis0=")) || (str.Contains("volumeThis1=")))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.volPumpedThisPeriod = val;
					}
					else if ((str.Contains("volumeLast0=")) || (str.Contains("volumeLast1=")))
					{
						strList = str.Split('=');
						UInt32 val32 = Convert.ToUInt32(strList[strList.Length - 1], 16);
						float val = BitConverter.ToSingle(BitConverter.GetBytes(val32), 0);
						cic_data.volPumpedLastPeriod = val;
					}
					else if (str.Contains("CIC ") && str.Contains(" PUMP "))
					{
						// per asynchronous updates to status change
						strList = str.Split(' ');
						cic_data.pumpOn = (strList[strList.Length - 1] == "ON");
						this.FILL_pumpStatus();
					}
					else if (str.Contains("CIC ") && str.Contains(" VALVE "))
					{
						// per asynchronous updates to status change
						strList = str.Split(' ');
						cic_data.valveClosed = (strList[strList.Length - 1] == "CLOSED");
						this.FILL_valveStatus();
					}
					else if ((str.Contains("hightemp0=")) || (str.Contains("hightemp1=")))
					{
						strList = str.Split('=');
						float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
						cic_data.hightempShutoff = val;
					}
					else if (str.Contains("battery"))
					{
						strList = str.Split(' ');
						// Only a battery line whose last word ends in ')' counts. For example, a
						// last word of '(3600mV)' is stripped to '3600mV' and shown as '3600' in
						// register row 22. This line triggers the register and error refreshes and
						// ends a pending CHECKIN. Battery lines without the bracketed value are
						// ignored.
						if (strList[strList.Length - 1].EndsWith(")"))
						{
							// Remove parens
							strList[strList.Length - 1] = strList[strList.Length - 1].Trim(new char[] { '(', ')' });
							this.FILL_registerList();
							this.FILL_errorStatus();
							lvRegisterList.Items[22].SubItems[2].Text = strList[strList.Length - 1].Replace("mV", "");

							if (curCommand == SerialCommand.CHECKIN)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("Checkin already in progress") || str.Contains("No Neighbors in 5 Checkins"))
					{
						// Either message means no check-in report will follow, so a pending
						// CHECKIN is released. In any other state the line changes nothing.
						if (curCommand == SerialCommand.CHECKIN)
						{
							curCommand = SerialCommand.NONE;
						}
					}   // End of non-serial bound sub menu commands

					// Calibration parsing
					else if ((str.Contains("MANUAL CAL via LCD")))
					{
						// Only a manual-cal unit reacts. Calibration started from the LCD sets
						// bCalibratingViaLCD and ends whichever of five calibration commands is
						// pending, so that request does not wait any longer.
						if (bDeviceIsManualCal)
						{
							bCalibratingViaLCD = true;

							if (curCommand == SerialCommand.CIC_CAL_SETUP)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_0_CALABORT)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_CAL_SAVE)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_CAL_DONE)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL in progress"))
					{
						if (bDeviceIsManualCal)
						{
							// The bManualCal outcome flags are only ever set to true in this
							// method and never reset here. Each one records that its message was
							// seen.
							bManualCalInProgress = true;

							if (curCommand == SerialCommand.CIC_CAL_SETUP)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Invalid Param"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalInvalidParam = true;

							if (curCommand == SerialCommand.CIC_CAL_SETUP)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Waiting for Valve Close"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalWaitingValveClose = true;

							if (curCommand == SerialCommand.CIC_CAL_SETUP)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_CAL_REDO)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL not active"))
					{
						// response after abort if cal is not active
						if (bDeviceIsManualCal)
						{
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALABORT)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Cancelled"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCancelled = true;
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALABORT)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL not setup"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalNotSetup = true;
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Low Level"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalLowLevel = true;
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Started"))
					{
						if (bDeviceIsManualCal)
						{
							// Started marks calibration active but completes no command. The
							// outcome lines that follow, such as Failed, Success, Timed Out or
							// Cancelled, are the ones that end a pending CIC_0_CALSTART.
							cic_data.calActive = true;
							this.FILL_calStatus();
						}
					}
					else if (str.Contains("MANUAL CAL Failed"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalFailed = true;
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Success"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalSuccess = true;
							cic_data.calActive = false;
							this.FILL_calStatus();

							// MANUAL CAL Success, %f, %u
							// Pump Constant
							// Pump Voltage
							strList = str.Split(',');
							// Example: 'MANUAL CAL Success, 1.25, 12000' splits into three parts,
							// giving manualCalPumpConstant 1.25 and manualCalVoltage 12000. With
							// only two parts, the voltage keeps its previous value.
							if (2 <= strList.Length)
							{
								manualCalPumpConstant = Convert.ToSingle(strList[1].Trim());

								if (3 == strList.Length)
								{
									manualCalVoltage = Convert.ToSingle(strList[2].Trim());
								}
							}

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Timed Out"))
					{
						if (bDeviceIsManualCal)
						{
							bManualCalTimedOut = true;
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_CAL_SETUP)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Saved"))
					{
						if (bDeviceIsManualCal)
						{
							cic_data.calActive = false;
							this.FILL_calStatus();

							// MANUAL CAL Saved, %f, %u
							// Pump Constant
							// Pump Voltage
							strList = str.Split('=');
							// Unlike Success, this reply is split on '=' first, so it must contain
							// exactly one '='. The text after it is split on commas into the pump
							// constant and the calibration voltage in mV. The constant is also
							// copied to pumpConstantAtCalibration, and both views are refreshed
							// even when the values were not read.
							if (2 == strList.Length)
							{
								string[] params_str = strList[1].Split(',');
								cic_data.pumpConstant = Convert.ToSingle(params_str[0].Trim());
								cic_data.pumpConstantAtCalibration = cic_data.pumpConstant;
								cic_data.voltageAtCalibration_mV = Convert.ToUInt16(params_str[1].Trim());
							}

							this.FILL_registerList();
							this.FILL_calibrationData();

							if (curCommand == SerialCommand.CIC_CAL_SAVE)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("MANUAL CAL Done"))
					{
						// Done completes CIC_CAL_DONE without checking the unit type.
						if (curCommand == SerialCommand.CIC_CAL_DONE)
						{
							curCommand = SerialCommand.NONE;
						}
					}
					else if ((str.Contains("CIC 0 Calibration Started")) || (str.Contains("CIC 0 Cal Update Started")))
					{
						// The 'CIC 0 ...' messages belong to automatic calibration and are ignored
						// on a manual-cal unit. The Calibration and Cal Update wordings are
						// handled alike.
						if (!bDeviceIsManualCal)
						{
							cic_data.calActive = true;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if ((str.Contains("CIC 0 Cal Cancelled")) || (str.Contains("CIC 0 Cal Update Cancelled")) || (str.Contains("CIC 0 Calibration Cancelled")))
					{
						if (!bDeviceIsManualCal)
						{
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_0_CALFINISH)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if ((str.Contains("CIC 0 Cal in Progress")) || (str.Contains("CIC 0 Cal Update in Progress")))
					{
						if (!bDeviceIsManualCal)
						{
							cic_data.calActive = true;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if ((str.Contains("CIC 0 Calibration Successful: Pump Constant =")) || (str.Contains("CIC 0 Cal Update Successful: Pump Constant =")))
					{
						if (!bDeviceIsManualCal)
						{
							cic_data.calActive = false;
							this.FILL_calStatus();

							strList = str.Split('=');
							// The new pump constant is the text after the last '=' on the success
							// line.
							float val = Convert.ToSingle(strList[strList.Length - 1].Trim());
							cic_data.pumpConstant = val;
							this.FILL_registerList();
							this.FILL_calibrationData();

							if (curCommand == SerialCommand.CIC_0_CALFINISH)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if ((str.Contains("CIC 0 Calibration Aborted")) || (str.Contains("CIC 0 Cal Update Aborted")) || (str.Contains("cic 0 calabort")))
					{
						// The lower-case 'cic 0 calabort' text is also accepted as an abort
						// confirmation.
						if (!bDeviceIsManualCal)
						{
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALABORT)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if ((str.Contains("CIC 0 Calibration Failed:")) || (str.Contains("CIC 0 Cal Update Failed:")))
					{
						if (!bDeviceIsManualCal)
						{
							cic_data.calActive = false;
							this.FILL_calStatus();

							if (curCommand == SerialCommand.CIC_0_CALFINISH)
							{
								curCommand = SerialCommand.NONE;
							}
							else if (curCommand == SerialCommand.CIC_0_CALSTART)
							{
								curCommand = SerialCommand.NONE;
							}
						}
					}
					else if (str.Contains("CIC 0 PUMP"))
					{
						strList = str.Split(' ');
						cic_data.pumpOn = (strList[strList.Length - 1] == "ON");
						this.FILL_pumpStatus();
					}
					else if (str.Contains("CIC 0 VALVE"))
					{
						strList = str.Split(' ');
						cic_data.valveClosed = (strList[strList.Length - 1] == "CLOSED");
						this.FILL_valveStatus();
					}

					// Modbus Settings
					if ((str.Contains("IP: ")))
					{
						// This is a separate if, not part of the chain above, so a line handled
						// there is tested again here. These Modbus lines are parsed as in the
						// CIC_MB cases but never change curCommand. Their early returns leave the
						// whole method.
						mbSettings.deviceDetected(true);

						strList = str.Split(colon);
						// [0] = "IP", [1] = "###.###.###.###\n"
						if (strList.Length != 2)
						{
							return;
						}
						// split again on dots
						string[] splitIP = strList[1].Split('.');
						if (splitIP.Length != 4)
						{
							return;
						}
						//parse each quad...
						UInt16 quad1 = 0; UInt16 quad2 = 0; UInt16 quad3 = 0; UInt16 quad4 = 0;
						if (!UInt16.TryParse(splitIP[0], out quad1) || !UInt16.TryParse(splitIP[1], out quad2) || !UInt16.TryParse(splitIP[2], out quad3) || !UInt16.TryParse(splitIP[3], out quad4))
						{
							return;
						}
						// then do work with those quads...
						cic_data.mbIPaddress[0] = quad1; cic_data.mbIPaddress[1] = quad2; cic_data.mbIPaddress[2] = quad3; cic_data.mbIPaddress[3] = quad4;
						FILL_modbusSettingsIP();
					}
					else if ((str.Contains("GW: ")))
					{
						strList = str.Split(colon);
						// [0] = "GW", [1] = "###.###.###.###\n"
						if (strList.Length != 2)
						{
							return;
						}
						// split again on dots
						string[] splitGW = strList[1].Split('.');
						if (splitGW.Length != 4)
						{
							return;
						}
						//parse each quad...
						UInt16 quad1 = 0; UInt16 quad2 = 0; UInt16 quad3 = 0; UInt16 quad4 = 0;
						if (!UInt16.TryParse(splitGW[0], out quad1) || !UInt16.TryParse(splitGW[1], out quad2) || !UInt16.TryParse(splitGW[2], out quad3) || !UInt16.TryParse(splitGW[3], out quad4))
						{
							return;
						}
						// then do work with those quads...
						cic_data.mbGWaddress[0] = quad1; cic_data.mbGWaddress[1] = quad2; cic_data.mbGWaddress[2] = quad3; cic_data.mbGWaddress[3] = quad4;
						FILL_modbusSettingsGW();
					}
					else if ((str.Contains("NET: ")))
					{
						strList = str.Split(colon);
						// [0] = "NET", [1] = "###.###.###.###\n"
						if (strList.Length != 2)
						{
							return;
						}
						// split again on dots
						string[] splitNET = strList[1].Split('.');
						if (splitNET.Length != 4)
						{
							return;
						}
						//parse each quad...
						UInt16 quad1 = 0; UInt16 quad2 = 0; UInt16 quad3 = 0; UInt16 quad4 = 0;
						if (!UInt16.TryParse(splitNET[0], out quad1) || !UInt16.TryParse(splitNET[1], out quad2) || !UInt16.TryParse(splitNET[2], out quad3) || !UInt16.TryParse(splitNET[3], out quad4))
						{
							return;
						}
						// then do work with those quads...
						cic_data.mbNetmask[0] = quad1; cic_data.mbNetmask[1] = quad2; cic_data.mbNetmask[2] = quad3; cic_data.mbNetmask[3] = quad4;
						FILL_modbusSettingsNET();
					}
					else if ((str.Contains("DHCP: ")))
					{
						strList = str.Split(colon);
						// [0] = "DHCP", [1] = "#\n"
						UInt16 val = Convert.ToUInt16(strList[1]);
						// Only a value of 1 ticks the DHCP checkbox; no command completes here.
						cic_data.mbUseDHCP = val;
						// Make sure the checkbox is shown in dialog
						mbSettings.useDHCP.Checked = (cic_data.mbUseDHCP == 0x01);
					}
					else if ((str.Contains("xPico: Not Detected")) || (str.Contains("xPico not detected")))
					{
						mbSettings.deviceDetected(false);
					}
					/***** End Modbus Settings *****/
					break;

				case SerialCommand.SFFS_CREATE:
				case SerialCommand.SFFS_WRITE:
				case SerialCommand.SFFS_BOOTUPGRADE:
				case SerialCommand.SFFS_APPUPGRADE:
				case SerialCommand.SFFS_RADIOUPGRADE:
				case SerialCommand.SFFS_ERASE:
				case SerialCommand.SFFS_WRITE_DATA:
				case SerialCommand.SFFS_CHECKFILE:
					// Any line containing OK completes the file-system step, and any containing
					// FAILED aborts it; other progress lines are ignored. OK is tested first, so a
					// line with both words counts as success.
					if (str.Contains("OK"))
					{
						curCommand = SerialCommand.NONE;
					}
					else if (str.Contains("FAILED"))
					{
						curCommand = SerialCommand.ABORT;
					}
					break;

				case SerialCommand.SFFS_BLINFO:
					// Splits on '=' and space, so 'BLVER=5' gives 'BLVER' and '5' and stores
					// version 5; int.Parse throws if that token is not an integer. Every line
					// completes the command whether it matches or not, so only the first reply
					// line is examined.
					strList = str.Split('=', ' ');
					if (strList[0] == "BLVER")
					{
						this.bootloader_version = int.Parse(strList[1]);
						curCommand = SerialCommand.NONE;

						// The bootloader update check runs only when bRemoteConfig is false.
						if (!this.bRemoteConfig)
						{
							this.bootloaderUpdateAvailable.Visible =
								frmMain.checkforMainboardUpdate("cic2_bootloader", this.bootloader_version, false);
						}
					}
					else
					{
						// shouldn't be here... just ignore
						curCommand = SerialCommand.NONE;
					}
					break;

				// Commands with no case here ignore all text.
				default:
					break;
			}
		}

	}
}
