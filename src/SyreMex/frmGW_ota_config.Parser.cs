/*
 * Handles gateway text responses to over-the-air configuration requests and updates this form, its
 * child calibration forms and its parent gateway form. "OTA RSP PDU" lines forward their last
 * field to any open editor forms. Other "OTA RSP" lines are decoded into an ota_frame, dropped
 * unless the frame's sequence number matches the stored one, and then handled according to the
 * pending curCommand. An acknowledgement (command 0xff) writes the result and clears both this
 * form's and the parent's pending commands. Command 254 marks the request rejected. GET_ALL_PARAMS
 * collects a packet bitmask across several frames and completes only once every packet has
 * arrived.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using static SyreMex.sfConfig;

namespace SyreMex
{
	public partial class frmGW_ota_config : Form, IToolkitForm, IRemoteConfig
	{
		/// <summary>
		/// Runs once per received response line. A line that matches no rule, or has the wrong
		/// number of fields, is ignored and leaves the pending commands in place.
		/// </summary>
		public void ParseConfigResponse(string response)
		{
			// This check must come before the "OTA RSP " branch, because that shorter prefix would
			// also match PDU lines.
			if (response.StartsWith("OTA RSP PDU "))
			{
				string[] pdu = response.Split(' ');
				// Only a line with exactly four space-separated fields is accepted, and its fourth
				// field is passed on unchanged.
				if (pdu.Length == 4)
				{
					if (ElectrolabConfig != null)
					{
						ElectrolabConfig.responseStr = pdu[3];
					}
					if (mbedit != null)
					{
						mbedit.responseStr = pdu[3];
					}
					this.ncconfiglabel.Text = "Success";
					this.theParent.curCommand = frmGW.GWCommand.NONE;
					this.curCommand = NCConfigCommand.NONE;
				}
			}
			else if (response.StartsWith("OTA RSP "))
			{
				string[] dads_data = response.Split(' ');
				// Field 2 holds the frame text parsed by ota_frame, so at least three fields are
				// needed.
				if (dads_data.Length >= 3)
				{
					int data_pos = 0;

					ota_frame of = new ota_frame(dads_data[2]);
					// A reply whose sequence number differs from the last request's seqnum is
					// dropped, so a late reply cannot complete a newer request.
					if (of.seqnum == seqnum)
					{
						switch (curCommand)
						{
							case NCConfigCommand.ZERO:
								{
									if (of.command == 0xff)
									{
										if (lastDevType == 52)
										{
											// Reads a float from payload offset 2, in inches. For
											// example, 30 gives feet = 2.5, truncated to 2, and
											// inches = 30 % 12 = 6, shown as "2 ft 6.0 in".
											float temp = BitConverter.ToSingle(of.payload, 2); //inches !!
											float feet = temp / 12;
											feet = (float)(Math.Truncate(feet));
											float inches = temp % 12;

											this.ncconfiglabel.Text = this.floatScoutCal.calstatus.Text = "Success";
											floatScoutCal.lbloffset.Text = "Level Offset: " + feet.ToString() + " ft  " + inches.ToString("0.0") + " in";

											float curcalo;
											float curft;
											float curin;
											// A box that fails to parse contributes 0. The reading
											// is shown only if at least one box parsed and the
											// total is not negative. For example, 5 ft 3 in is 63
											// in, minus an offset of 30 leaves 33, shown as "2 ft
											// 9.0 in".
											bool fg = float.TryParse(floatScoutCal.zeroval_ft.Text, out curft);
											bool ig = float.TryParse(floatScoutCal.zeroval_in.Text, out curin);
											curcalo = curft * 12 + curin;

											if (curcalo >= 0 && (fg || ig))
											{
												curcalo -= temp;
												curft = curcalo / 12;
												curft = (float)(Math.Truncate(curft));
												curin = curcalo % 12;

												floatScoutCal.lblnonzeroed.Text = "Uncalibrated Reading: " + curft.ToString() + " ft  " + curin.ToString("0.0") + " in";
											}
											else
											{
												floatScoutCal.lblnonzeroed.Text = "Uncalibrated Reading:";
											}
										}
										else if (lastDevType == 50 || lastDevType == 51)
										{
											float temp = BitConverter.ToSingle(of.payload, 2);
											this.ncconfiglabel.Text = "Success";

											if (zero.btnF.Checked)
											{
												// When btnF is checked, the offset is multiplied by
												// 1.8 before display, so 10 is shown as 18.
												temp *= 1.8f;
											}

											zero.lbloffset.Text = "Zero Offset: " + temp.ToString() + " " + zero.unitslow.Text;
											float currentnz;
											if (float.TryParse(zero.zeroval.Text, out currentnz))
											{
												// The offset is subtracted from the value typed in
												// zeroval. For example, 25 with an offset of 5 is
												// shown as 20.
												currentnz -= temp;
												zero.lblnonzeroed.Text = "Non-Zeroed Reading: " + currentnz.ToString() + " " + zero.unitslow.Text;
											}
										}
										else if (lastDevType == 46)
										{
											float temp = BitConverter.ToSingle(of.payload, 2);
											this.ncconfiglabel.Text = "Success";

											if (zeroA2.btnF.Checked)
											{
												temp *= 1.8f;
											}

											zeroA2.lbloffset.Text = "Zero Offset: " + temp.ToString() + " " + zeroA2.unitslow.Text;
											float currentnz;
											if (float.TryParse(zeroA2.zeroval.Text, out currentnz))
											{
												currentnz -= temp;
												zeroA2.lblnonzeroed.Text = "Non-Zeroed Reading: " + currentnz.ToString() + " " + zeroA2.unitslow.Text;
											}
										}
										else
										{
											float temp = BitConverter.ToSingle(of.payload, 2);
											this.ncconfiglabel.Text = "Success";

											float scalelow;
											float scalehigh;
											// For a scaled zero, the raw offset is converted to
											// units using channel A's or channel B's scale boxes,
											// chosen by chAzero. If the type is "None" or a bound
											// fails to parse, the raw value is shown instead.
											if (btnScaledzero.Checked)
											{
												if (chAzero.Checked)
												{
													if (scaletypeboxA.Text != "None" && float.TryParse(scalelowboxA.Text, out scalelow) && float.TryParse(scalehighboxA.Text, out scalehigh))
													{
														if (scaletypeboxA.Text == "4-20mA")
															temp = (float)Scaling.convert_mA_to_units((decimal)temp, (decimal)scalelow, (decimal)scalehigh);
														else
															temp = (float)Scaling.convert_V_to_units((decimal)temp, (decimal)scalelow, (decimal)scalehigh);
													}
												}
												else
												{
													if (scaletypeboxB.Text != "None" && float.TryParse(scalelowboxB.Text, out scalelow) && float.TryParse(scalehighboxB.Text, out scalehigh))
													{
														if (scaletypeboxB.Text == "4-20mA")
															temp = (float)Scaling.convert_mA_to_units((decimal)temp, (decimal)scalelow, (decimal)scalehigh);
														else
															temp = (float)Scaling.convert_V_to_units((decimal)temp, (decimal)scalelow, (decimal)scalehigh);
													}
												}
											}

											string value = "Success. Zero Offset: " + temp.ToString();

											this.setZeroLabelText(FontColor.BLACK, value);

										}
										// These resets sit inside the 0xff check, so a ZERO reply
										// with any other command byte leaves the request pending.
										this.theParent.curCommand = frmGW.GWCommand.NONE;
										this.curCommand = NCConfigCommand.NONE;
									}
								} break;
							case NCConfigCommand.GET_PARAM:
								if (of.command == 0xff)
								{
									// Reads only the single tag at the start of the payload, and
									// the byte count it returns is not used.
									parseTag(of, data_pos);

									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.GET_ALL_PARAMS:
								// The packet_index byte holds the packet total under total_mask
								// and a 1-based index in the bits shifted down by 4. For example,
								// total 3 and index 2 set bit 1 of packet_mask, and the target
								// becomes 2^3 - 1 = 7.
								packet_total = (of.packet_index & total_mask);
								packet_index = (of.packet_index & index_mask) >> 4;

								//generate packet mask
								packet_mask |= 1 << (packet_index - 1);
								packet_mask_target = (int)(Math.Pow(2, packet_total)) - 1;
								if (of.command == 0xff)
								{
									int ret;
									// parseTag returns the number of bytes it consumed. A return
									// of 0 ends the loop so it cannot spin in place, and at least
									// two bytes must remain before each tag is read.
									while (data_pos + 1 < of.payload.Length)
									{
										if ((ret = parseTag(of, data_pos)) == 0)
										{
											break;
										}
										data_pos += ret;
									}
									// The request finishes only when a bit has been set for every
									// packet index. Until then the commands stay pending so that
									// later frames are processed.
									if (packet_mask == packet_mask_target)
									{
										this.ncconfiglabel.Text = "Success";
										this.theParent.curCommand = frmGW.GWCommand.NONE;
										this.curCommand = NCConfigCommand.NONE;
									}
								}
								break;
							case NCConfigCommand.SET_PARAM:
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.CHECKIN:
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.SENSOR_A_POWER:
								if (of.command == 0xff)
								{
									// Any nonzero first payload byte means the sensor is on. The
									// button text then offers the next action: "Always On" when
									// alwaysOn is set, otherwise "Turn Off", or "Turn On" when the
									// sensor is off.
									sensorOn = (of.payload[0] == 0) ? false : true;
									if (sensorOn)
									{
										if (alwaysOn)
											set_sensorpower("Always On");
										else
											set_sensorpower("Turn Off");
									}
									else
									{
										set_sensorpower("Turn On");
									}
									// When alwaysOn is set, the list shows ALWAYS ON whatever
									// state the payload reported.
									if (alwaysOn)
									{
										AddOrUpdateListViewItem("Sensor Power", "ALWAYS ON");
									}
									else if (this.sensorOn)
									{
										// Device types 37 and 38 show which channel is powered.
										if (lastDevType == 37 || lastDevType == 38)
											AddOrUpdateListViewItem("Sensor Power", "Ch A ON");
										else
											AddOrUpdateListViewItem("Sensor Power", "ON");
									}
									else
									{
										AddOrUpdateListViewItem("Sensor Power", "OFF");
									}
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.SENSOR_B_POWER:
								if (of.command == 0xff)
								{
									// Same handling as channel A; only the list text names channel
									// B.
									sensorOn = (of.payload[0] == 0) ? false : true;
									if (sensorOn)
									{
										if (alwaysOn)
											set_sensorpower("Always On");
										else
											set_sensorpower("Turn Off");
									}
									else
									{
										set_sensorpower("Turn On");
									}
									if (alwaysOn)
									{
										AddOrUpdateListViewItem("Sensor Power", "ALWAYS ON");
									}
									else if (this.sensorOn)
									{
										if (lastDevType == 37 || lastDevType == 38)
											AddOrUpdateListViewItem("Sensor Power", "Ch B ON");
										else
											AddOrUpdateListViewItem("Sensor Power", "ON");
									}
									else
									{
										AddOrUpdateListViewItem("Sensor Power", "OFF");
									}
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.RELAY1_CTRL:
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.RELAY2_CTRL:
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.CLEAR_COUNTER:
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.NWK_PROVISION:
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Success";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							case NCConfigCommand.RESET_SENSOR_CAL:
								if (of.command == 0xff)
								{
									// The calibration form is reset to an offset of 0 and a scale
									// of 1. If cal is null, no label changes, but the pending
									// commands are still cleared.
									if (cal != null)
									{
										cal.updateCalOffset(0.0f);
										cal.updateCalScale(1.0f);
										setZeroLabelText(FontColor.BLACK, "Success. Zero Offset: 0.0");
									}
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
							default:
								// Any other pending command, including NONE, is still completed by
								// an acknowledgement.
								if (of.command == 0xff)
								{
									this.ncconfiglabel.Text = "Unknown request accepted";
									this.theParent.curCommand = frmGW.GWCommand.NONE;
									this.curCommand = NCConfigCommand.NONE;
								}
								break;
						}
						// This check runs after the switch for every command. It sets NAK rather
						// than NONE, so callers can tell a rejection apart from a completed
						// request.
						if (of.command == 254)
						{
							this.ncconfiglabel.Text = "Request was not accepted";
							this.theParent.curCommand = frmGW.GWCommand.NONE;
							this.curCommand = NCConfigCommand.NAK;
						}
					}
				}
			}
		}
	}
}
