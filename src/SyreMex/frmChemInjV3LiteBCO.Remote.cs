/*
 * Handles the remote-configuration exchange with a field device over the gateway's radio link: it
 * builds outgoing OTA request frames, decodes the replies into the shared cic_data model, and
 * refreshes the form. Each RC_ sender bumps seqnum, clears the sub-packet masks, records the
 * command in curOtaCommand, locks the buttons and sends a "radio ota pkt" string through
 * theParent.mbcommand, then unlocks and logs the result. ParseConfigResponse drops any reply whose
 * sequence number differs from seqnum, chooses its handling from curOtaCommand, and resets
 * curOtaCommand and theParent.curCommand once a request has succeeded. The sequence number and
 * command must therefore be set before the frame is sent. parseTag decodes one tag/value entry at
 * a time for the parameter-read replies.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using SyreMex;
using System.IO.Ports;
using SyreMex;

namespace SyreMex
{
	public partial class frmChemInjV3LiteBCO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
	{
        #region Public Methods

        //////////////////////////////////////////////////////////////////////
		// parse response to remote config
		public void ParseConfigResponse(string response)
		{
			// Only gateway lines with the "OTA RSP " prefix are handled; any other text is ignored
			// without touching state.
			if (response.StartsWith("OTA RSP "))
			{
				// Splitting on single spaces puts the hex frame text in the third field, after
				// "OTA" and "RSP".
				string[] split = response.Split(' ');
				// Lines with fewer than three fields carry no frame and are dropped.
				if (split.Length >= 3)
				{
                    // The ota_frame constructor turns the text field into seqnum, command (used
                    // here as the status byte), packet_index and payload.
                    ota_frame frame = new ota_frame(split[2]);
					// A reply whose sequence number differs from the last one sent is ignored, so
					// late answers to an earlier request cannot change the form or close the
					// current command.
					if (frame.seqnum != seqnum)
						return;

					// Running read offset into frame.payload, shared by the tag loop and the cases
					// that read fields directly.
					int index = 0;
					// The reply is read according to the request this form last sent, not
					// according to anything in the frame beyond its status byte.
					switch (curOtaCommand)
					{
						case sfConfig.NCConfigCommand.GET_ALL_PARAMS:
                            // the GET_ALL_PARAMS call may involve multiple sub-packets whose index has been indicated by packet_mask
                            packet_total = frame.packet_index & total_mask;
							packet_index = (frame.packet_index & index_mask) >> 4;
							packet_mask = packet_mask | (1 << (packet_index - 1));
							// Target mask has one bit per expected sub-packet. For example a total
							// of 3 gives 2^3 - 1 = 7, and the mask reaches 7 only after
							// sub-packets 1, 2 and 3 have each arrived, in any order.
							packet_mask_target = (int)Math.Pow(2, packet_total) - 1;
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
                                // Keeps reading while at least two bytes remain. With a 5-byte
                                // payload whose first entry is a tag plus a 2-byte value, parseTag
                                // returns 3, index becomes 3, and 3 + 1 < 5 lets one more entry be
                                // read.
                                while (index + 1 < frame.payload.Length)
                                {
                                    // parseTag returns the bytes used, tag included, or 0 for an
                                    // unknown tag or too short a value. The 0 stops the loop
                                    // because the offset could not advance past that entry.
                                    int iCnt = parseTag(frame, index);
                                    if (0 == iCnt)
                                        break;
                                    index += iCnt;
                                }

								// The command stays open until every expected sub-packet has been
								// merged, so later sub-packets can still fill in parameters.
								if (packet_mask == packet_mask_target)
								{
									statuslabel.Text = "Success";
                                    theParent.curCommand = frmGW.GWCommand.NONE;
                                    curOtaCommand = sfConfig.NCConfigCommand.NONE;
								}
							}
							break;

						case sfConfig.NCConfigCommand.GET_PARAM:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								// get one field
								parseTag(frame, index);

								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.SET_PARAM:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.ZERO:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								// The reply's first payload byte is skipped and the zero offset is
								// read as a 4-byte float starting at offset 1.
								cic_data.zeroOffset = BitConverter.ToSingle(frame.payload, 1);
								zeroForm.FILL_zeroOffset();

								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.CHECKIN:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.MIOM_RELAY_CTRL:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								// The relay reply is two bytes: which output (0 for the pump, 1
								// for the valve) and its state, where 1 means on or closed. A
								// selector other than 0 or 1 changes no field but still reports
								// success.
								byte v1_v2 = frame.payload[index++];
								byte state = frame.payload[index++];

								if (v1_v2 == 0) // V1 -pump
								{
									cic_data.pumpOn = (1 == state);
									FILL_pumpStatus();
								}
								else if (v1_v2 == 1) // V2 -valve
								{
									cic_data.valveClosed = (1 == state);
									FILL_valveStatus();
								}

								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.NWK_PROVISION:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.CHEM_INJ_FORCE_CAL:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								cic_data.calActive = true;
								FILL_calStatus();

								statuslabel.Text = "Calibrating Pump... Please wait...";

								// set timer to clear calibration sequence
								if (Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE.MANUAL == cic_data.mode)
								{
									calFinished.Stop();
									// In manual mode the calFinished timer is restarted with 30 *
									// 60 * 1000 = 1,800,000 ms, i.e. 30 minutes, to end the
									// calibration display. Other modes do not arm the timer here.
									calFinished.Interval = 30 * 60 * 1000;
									calFinished.Start();
								}

								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.CMD_CHEM_INJ_ABORT_CAL:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								cic_data.calActive = false;
								FILL_calStatus();

								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.CMD_MB_TCP_SERVER:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								// The first payload byte tells whether the Modbus TCP entry
								// exists. The value 254 marks it absent; any other value is
								// followed by twelve address bytes.
								byte opt8 = frame.payload[index++];

								if (254 == opt8)
								{
									// no microip entry.
									mbSettings.deviceDetected(false);
								}
								else
								{
									mbSettings.deviceDetected(true);

									// The twelve bytes come in three groups of four, in order IP
									// address, gateway, netmask, each copied byte by byte into its
									// array.
									cic_data.mbIPaddress[0] = frame.payload[index++];
									cic_data.mbIPaddress[1] = frame.payload[index++];
									cic_data.mbIPaddress[2] = frame.payload[index++];
									cic_data.mbIPaddress[3] = frame.payload[index++];

									cic_data.mbGWaddress[0] = frame.payload[index++];
									cic_data.mbGWaddress[1] = frame.payload[index++];
									cic_data.mbGWaddress[2] = frame.payload[index++];
									cic_data.mbGWaddress[3] = frame.payload[index++];

									cic_data.mbNetmask[0] = frame.payload[index++];
									cic_data.mbNetmask[1] = frame.payload[index++];
									cic_data.mbNetmask[2] = frame.payload[index++];
									cic_data.mbNetmask[3] = frame.payload[index++];

									FILL_modbusSettingsIP();
									FILL_modbusSettingsGW();
									FILL_modbusSettingsNET();
								}

								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						case sfConfig.NCConfigCommand.CHEM_INJ_CLEAR_VOL:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								statuslabel.Text = "Success";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;

						default:
							if (frame.command == (byte)sfConfig.NCConfigStatus.SUCCESS)
							{
								statuslabel.Text = "Unknown request accepted";
								theParent.curCommand = frmGW.GWCommand.NONE;
								curOtaCommand = sfConfig.NCConfigCommand.NONE;
							}
							break;
					}

					// Checked after the switch for every command type. A refused request ends the
					// gateway command and leaves curOtaCommand as NAK rather than NONE.
					if (frame.command == (byte)sfConfig.NCConfigStatus.FAILURE)
					{
						statuslabel.Text = "Request was not accepted";
						theParent.curCommand = frmGW.GWCommand.NONE;
						curOtaCommand = sfConfig.NCConfigCommand.NAK;
					}
				}
			} // end valid OTA RSP
		}



        // parse response to remote config
		public int parseTag(ota_frame frame, int index)
		{
			// Entry offset, so each case can return how many bytes it consumed, tag byte included.
			int start = index;
			
			// At or past the end of the payload nothing is consumed; the 0 return makes the
			// caller's loop stop.
			if(index >= frame.payload.Length)
				return 0;

			// Each entry starts with a single tag byte, and its value follows at once.
			sfConfig.NCConfigTag tag = (sfConfig.NCConfigTag)frame.payload[index++];
			int val_len = sfConfig.getLengthfromTag((sfConfig.NCConfigTag)tag);
			// Value length comes from sfConfig's table for the tag. If the payload ends before
			// that many bytes, 0 is returned and no field is written.
			if(index + val_len > frame.payload.Length)
				return 0;

			switch (tag)
			{
				// Chem_Inj_Data:
				case sfConfig.NCConfigTag.CHECKIN_SENT:
					// A 2-byte unsigned value in BitConverter byte order, the same order the
					// checkin-interval sender uses to write it.
					checkinIntSeconds = BitConverter.ToUInt16(frame.payload, index); index += 2;
					return index - start;

				case sfConfig.NCConfigTag.MODBUS_ID:
					// Only IDs 1 through 240 are stored and pushed to the parent as the configured
					// Modbus device. Any other value, such as 0 or 250, is consumed and ignored.
					if (frame.payload[index] > 0 && frame.payload[index] < 241)
					{
                        modbusId = frame.payload[index];
                        theParent.configModbusDevice = modbusId;
					}
					index++;
					return index - start;

				case sfConfig.NCConfigTag.NAME:
					// The name is a fixed 10-byte field. Trailing NUL padding is trimmed, so a
					// 4-character name padded with six zeros becomes a 4-character string.
					string str = Encoding.Default.GetString(frame.payload, index, 10).TrimEnd('\0');
					nodeName = str;
					index += 10;
					return index - start;

				case sfConfig.NCConfigTag.MODBUS_BAUD:
					baudRateFactor = frame.payload[index++];
					return index - start;

				case sfConfig.NCConfigTag.MODBUS_UART:
					uartMode = frame.payload[index++];
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_MODE:
					// The raw byte is cast straight to the mode enum without a range check.
					cic_data.mode = (Chem_Inj_Data_V3_Lite_BCO.CIC_OP_MODE)frame.payload[index++];
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_CONTR_HR:
					// Hour and minute each arrive under their own tag and are stored through
					// separate helpers, so one reply may carry either or both.
					saveContractHour(frame.payload[index++]);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_CONTR_MIN:
					saveContractMinute(frame.payload[index++]);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BAV_BCT_UNITS:
					cic_data.bavBctUnits = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BAV_BCT:
					cic_data.bavBct = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BAV_VOLUME:
					cic_data.bavVolume = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BATT_BCT_UNITS:
					cic_data.battBctUnits = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BATT_BCT:
					cic_data.battBct = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BATT_RATIO:
					cic_data.battRatio = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BATV_MASTER_VOLUME:
					cic_data.batvMasterVolume = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BATV_VOLUME:
					cic_data.batvVolume = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_BOD_VOLUME:
					cic_data.bodVolume = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_PREFLUSH_UNITS:
					cic_data.preflushUnits = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

                case sfConfig.NCConfigTag.CIC_PREFLUSH_TIME:
					cic_data.preflushTime = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_SYNCFLUSH_PERCENT:
					cic_data.syncflush = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CIC_OVERFLUSH_UNITS:
					cic_data.overflushUnits = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

                case sfConfig.NCConfigTag.CIC_OVERFLUSH_TIME:
					cic_data.overflushTime = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CIC_TIMEBASE:
					cic_data.Timebase = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.TOTALIZER_TIMEBASE_UNITS:
					cic_data.Timebase = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_ERROR_BITS:
					cic_data.ErrorStatus = BitConverter.ToUInt16(frame.payload, index);
					// The error bits are shown on the form as soon as they are decoded, rather
					// than waiting for the full refresh.
					FILL_errorStatus();
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_CUR_TIME:
					// Seven bytes in order month, day, two-digit year, a fourth byte, hour,
					// minute, second. The fourth byte is read only to keep the offset right.
					byte mt; byte dt; byte yt; byte dayt; byte hrt; byte mint; byte sect;
					mt = frame.payload[index++];
					dt = frame.payload[index++];
					yt = frame.payload[index++];
					dayt = frame.payload[index++];
					hrt = frame.payload[index++];
					mint = frame.payload[index++];
					sect = frame.payload[index++];
					try
					{
					// The year byte is counted from 2000, so a byte value y becomes year 2000 + y.
					// An impossible date makes the constructor throw, the empty catch leaves
					// curTime unchanged, and seven bytes are still consumed.
					cic_data.curTime = new DateTime(2000 + yt, mt, dt, hrt, mint, sect);
					}
					catch
					{
					}

					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_PUMP_CONST:
					cic_data.pumpConstant = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_LAST_CAL_TIME:
					byte m; byte d; byte y; byte day; byte hr; byte min; byte sec;
					m = frame.payload[index++];
					d = frame.payload[index++];
					y = frame.payload[index++];
					day = frame.payload[index++];
					hr = frame.payload[index++];
					min = frame.payload[index++];
					sec = frame.payload[index++];
					
					try
					{
					// Same seven-byte layout as the current time. An invalid stamp keeps the
					// previous lastCalTime.
					cic_data.lastCalTime = new DateTime(2000 + y, m, d, hr, min, sec);
					}
					catch
					{
					}

					index += 7; // only the first time stamp is used, skip the second one
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV: 
					cic_data.specificGravity = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_SCALE_HIGH:
					cic_data.scaleHigh = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_SCALE_LOW:
					cic_data.scaleLow = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_SENSOR_OFFS:
					cic_data.sensorOffset = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.MIN_TANK_LEVEL: 
					cic_data.MinTankLevel = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CIC_V3_MIN_COLUMN_LEVEL: 
					cic_data.MinColumnLevel = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.CIC_V3_VOLTAGE_ADJUST: 
					cic_data.VoltageAdjust = BitConverter.ToUInt16(frame.payload, index);
					index += sizeof(UInt16);
					return index - start;

				case sfConfig.NCConfigTag.TEMP_SENSOR_BITS:
					cic_data.tempSensorBits = frame.payload[index++];
					return index - start;

				case sfConfig.NCConfigTag.HIGH_TEMP_SHUTOFF:
					cic_data.hightempShutoff = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.SIGHT_TUBE_TOP:
					cic_data.sightTubeTop = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.SIGHT_TUBE_BOTTOM:
					cic_data.sightTubeBottom = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_SIGHT_TUBE_DIAM:
					cic_data.sightTubeDiam = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.INTERVAL_FLC:
					cic_data.intervalFLC = BitConverter.ToUInt32(frame.payload, index);
					index += sizeof(UInt32);
					return index - start;

				case sfConfig.NCConfigTag.MIN_CHANGE_FLC:
					cic_data.minChangeFLC = BitConverter.ToSingle(frame.payload, index);
					index += sizeof(float);
					return index - start;

				case sfConfig.NCConfigTag.CHEM_INJ_OUTPUT_STATUS:
					byte infoBits = frame.payload[index++];
					// One status byte holds three flags: bit 0 pump on, bit 1 valve closed, bit 2
					// calibration active. For example 0x05 means pump on, valve open, calibration
					// active. Bit 2 is applied only when bForceCalActiveOTASupported is set.
					cic_data.pumpOn = ((infoBits & (1 << 0)) != 0);
					cic_data.valveClosed = ((infoBits & (1 << 1)) != 0);
					if (bForceCalActiveOTASupported)
					{
						cic_data.calActive = ((infoBits & (1 << 2)) != 0);
					}
					
					FILL_relayStatus();
					return index - start;

				default:
					return 0;
			}
		}


		#endregion Public Methods

		#region Device Communication Methods

		/// <summary>
		/// Marks the data as unsynced first, so a failed read leaves isSynced false. Only when
		/// RC_GET_AllParameters returns true is the flag set and the parameter and Modbus displays
		/// refilled.
		/// </summary>
		public bool RC_RefreshInfo()
		{
			cic_data.isSynced = false;
			bool bRes = RC_GET_AllParameters(false);
			if (bRes)
			{
				cic_data.isSynced = true;
				FILL_AllParameters();

				FILL_modbusSettings();
			}

			return bRes;
		}

		/// <summary>
		/// Sends a CHECKIN command with an empty payload and waits up to 5 seconds. The buttons are
		/// locked for the whole blocking call so no second request can change seqnum or
		/// curOtaCommand while it is in flight.
		/// </summary>
		public bool RC_forceCheckin()
		{
			statuslabel.Text = "Forcing device to checkin.";

			// A new sequence number lets ParseConfigResponse reject replies to earlier requests,
			// and the mask reset clears any partly collected GET_ALL_PARAMS state.
			seqnum++;
			packet_mask = 0;
			packet_mask_target = 0;

			ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.CHECKIN, new byte[] { });

			// Must be set before mbcommand is called, since the reply is dispatched by this value.
			curOtaCommand = sfConfig.NCConfigCommand.CHECKIN;
			lockButtons();

            string str = "radio ota pkt " + frame.ToString();

			bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
			unlockButtons();
			if (!bRes)
				statuslabel.Text = "Failed to force device to checkin";
			return bRes;
		}

		public bool RC_SET_checkinInterval()
		{
            // Three bytes: a tag byte followed by the first two bytes of the interval, in
            // BitConverter order.
            byte[] tagValBytes = new byte[3]{ 0x01, 0,0};
            // Only the first two bytes of readCheckinbox's result are sent, so the device receives
            // the low 16 bits on a little-endian machine. For example 300 becomes 0x2C, 0x01.
            byte[] intervalBytes = System.BitConverter.GetBytes(readCheckinbox());
            tagValBytes[1] = intervalBytes[0];
            tagValBytes[2] = intervalBytes[1];
            statuslabel.Text = "Setting checkin inteval...";

			seqnum++;
			packet_mask = 0;
			packet_mask_target = 0;

			ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, tagValBytes );

			curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
			lockButtons();
            string str = "radio ota pkt " + frame.ToString();
			bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
			unlockButtons();
			if (bRes)
			{
				statuslabel.Text = "Success";
				// The log entry and the form's change list both use the text box contents, not the
				// encoded value, and are written only after a successful send.
				theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set Checkin Interval to " + checkinbox.Text, true);
				changeLog.Add("Set Checkin Interval to " + checkinbox.Text);
			}
			else
				statuslabel.Text = "Timed out setting checkin inteval";
			return bRes;
		}

		private bool RC_SET_nodeName()
		{
            // Tag byte plus a fixed 10-byte name field. The new array is zero-filled, so a shorter
            // name is sent padded with NULs, which parseTag trims on the way back.
            byte[] valbuffer = new byte[11]; /* tag + 10*char */
            valbuffer[0] = 0x04;
            byte[] shortbuffer = new byte[10] { 00, 00, 00, 00, 00, 00, 00, 00, 00, 00 };
            Buffer.SetByte(shortbuffer, 0, 0);
            // An empty box sends ten zero bytes, which clears the name on the device.
            if ("" == nodenamebox.Text)
            {
                Buffer.BlockCopy(shortbuffer, 0, valbuffer, 1, 10); // Set with Nulls
                statuslabel.Text = "Clearing node name...";
            }
            else
            {
                // The name is encoded with the system default code page, the same encoding
                // parseTag uses to decode it.
                shortbuffer = Encoding.Default.GetBytes(nodenamebox.Text);
                Buffer.BlockCopy(shortbuffer, 0, valbuffer, 1, shortbuffer.Length);
                statuslabel.Text = "Setting node name...";
            }

			seqnum++;
			packet_mask = 0;
			packet_mask_target = 0;

			ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

			curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
			lockButtons();
            string str = "radio ota pkt " + frame.ToString();
			bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
			unlockButtons();
			if (bRes)
			{
				statuslabel.Text = "Success";
				if ("" == nodenamebox.Text)
				{
					theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Cleared Node Name", true);
					changeLog.Add("Cleared Node Name");
				}
				else
				{
					theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set Node Name to " + nodenamebox.Text, true);
					changeLog.Add("Set Node Name to " + nodenamebox.Text);
				}
			}
			else
			{
				if ("" == nodenamebox.Text)
					statuslabel.Text = "Timed out clearing node name";
				else
					statuslabel.Text = "Timed out setting node name";
			}

			return bRes;
		}

		private bool RC_SET_modbusId()
		{
			bool bRes = false;
			byte tmp = 0;

			// Text that doesn't parse as a byte (0 to 255) sends nothing and returns false with
			// the status label unchanged.
			if (byte.TryParse(modbusidbox.Text, out tmp))
			{
				byte[] valbuffer = new byte[2]; /* tag + 1*byte */
				valbuffer[0] = 0x03;
				valbuffer[1] = tmp;
				statuslabel.Text = "Setting Modbus ID...";

				seqnum++;
				packet_mask = 0;
				packet_mask_target = 0;
				ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);
				curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
				lockButtons();
                string str = "radio ota pkt " + frame.ToString();
				bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
				unlockButtons();
				if (bRes)
				{
					statuslabel.Text = "Success";
					theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set Modbus ID to " + tmp.ToString(), true);
					changeLog.Add("Set Modbus ID to " + tmp.ToString());
				}
				else
					statuslabel.Text = "Timed out setting Modbus ID";
			}

			return bRes;
		}

		public bool RC_SET_baud()
		{
			byte[] valbuffer = new byte[2]; /* tag + value*/
			valbuffer[0] = (byte)sfConfig.NCConfigTag.MODBUS_BAUD;
            // The box is translated to the one-byte factor the device stores, while the log
            // records the readable baud rate from readBaudbox.
            valbuffer[1] = readBaudboxFactor();
			statuslabel.Text = "Setting baud rate...";

			seqnum++;
			packet_mask = 0;
			packet_mask_target = 0;

			ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

			curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
			lockButtons();
            string str = "radio ota pkt " + frame.ToString();
			bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
			unlockButtons();
			if (bRes)
			{
				statuslabel.Text = "Success";
				theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set baud rate=" + readBaudbox().ToString(), true);
				changeLog.Add("Set baud rate=" + readBaudbox().ToString());
			}
			else
				statuslabel.Text = "Timed out setting baud rate";
			return bRes;
		}

		public bool RC_SET_uart()
		{
			byte[] valbuffer = new byte[2]; /* tag + value*/
			valbuffer[0] = (byte)sfConfig.NCConfigTag.MODBUS_UART;
            valbuffer[1] = readUartbox();
			statuslabel.Text = "Setting uart mode...";

			seqnum++;
			packet_mask = 0;
			packet_mask_target = 0;

			ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

			curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
			lockButtons();
            string str = "radio ota pkt " + frame.ToString();
			bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
			unlockButtons();
			if (bRes)
			{
				statuslabel.Text = "Success";
				theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set uart mode=" + readUartbox().ToString(), true);
				changeLog.Add("Set uart mode=" + readUartbox().ToString());
			}
			else
				statuslabel.Text = "Timed out setting uart mode";
			return bRes;
		}

		public bool RC_SET_controllerMode()
		{
			byte[] valbuffer = new byte[2]; /* tag + value*/
			valbuffer[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_MODE;
			int mode=0;
			// Where supported, the combo index is mapped to the device's mode number through
			// getModeIntFromIndex; otherwise the index itself is sent. The logged mode is the
			// value sent.
			if (bModeEnumChangeSupported)
			{
				mode = getModeIntFromIndex(cbMode.SelectedIndex);
			}
			else
			{
				mode = cbMode.SelectedIndex;
			}
			valbuffer[1] = (byte)mode;
			statuslabel.Text = "Setting operation mode...";

			seqnum++;
			packet_mask = 0;
			packet_mask_target = 0;

			ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

			curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
			lockButtons();
            string str = "radio ota pkt " + frame.ToString();
			bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
			unlockButtons();
			if (bRes)
			{
				statuslabel.Text = "Success";
				theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set controller mode=" + mode, true);
				changeLog.Add("Set controller mode=" + mode);
			}
			else
				statuslabel.Text = "Timed out setting operation mode";
			return bRes;
		}

		public bool RC_SET_contractHour()
		{
			bool bRes = false;
			DateTime tmp = new DateTime();

			// The picker value is formatted and parsed back into tmp; if that parse fails nothing
			// is sent and false is returned.
			if (DateTime.TryParse(dtpContractHour.Value.ToString(), out tmp))
			{
				// Hour and minute go as two tag/value pairs in one SET_PARAM frame. For example
				// 14:05 gives hour tag, 14, minute tag, 5, and the log shows "14:05".
				byte[] valbuffer = new byte[4]; /* tag + value*/
				valbuffer[0] = (byte)sfConfig.NCConfigTag.CHEM_INJ_CONTR_HR;
				valbuffer[1] = (byte)tmp.Hour;
				valbuffer[2] = (byte)sfConfig.NCConfigTag.CHEM_INJ_CONTR_MIN;
				valbuffer[3] = (byte)tmp.Minute;
				statuslabel.Text = "Setting contract hour...";

				seqnum++;
				packet_mask = 0;
				packet_mask_target = 0;
				ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);
				curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
				lockButtons();
                string str = "radio ota pkt " + frame.ToString();
				bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
				unlockButtons();
				if (bRes)
				{
					statuslabel.Text = "Success";
					theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set Contract Period=" + tmp.Hour.ToString("00") + ":" + tmp.Minute.ToString("00"), true);
					changeLog.Add("Set Contract Period=" + tmp.Hour.ToString("00") + ":" + tmp.Minute.ToString("00"));
				}
				else
					statuslabel.Text = "Timed out setting contract hour";
			}

			return bRes;
		}

        public bool RC_setBavCycleUnits()
        {
            byte[] valbuffer = new byte[2]; /* tag + value*/
            valbuffer[0] = (byte)sfConfig.NCConfigTag.CIC_BAV_BCT_UNITS;
            // The selected combo index is sent directly as a single value byte.
            int mode = cbBavBctUnits.SelectedIndex;
            valbuffer[1] = (byte)mode;
            statuslabel.Text = "Setting BAV Batch Cycle Time Units...";

            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;

            ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            string str = "radio ota pkt " + frame.ToString();
            bool bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
            unlockButtons();
            if (bRes)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set BAV Batch Cycle Time Units=" + mode, true);
                changeLog.Add("Set BAV Batch Cycle Time Units=" + mode);
            }
            else
                statuslabel.Text = "Timed out setting BAV Batch Cycle Time Units";
            return bRes;
        }

        public bool RC_setBavCycleTime()
        {
            bool bRes = false;

            // The parsed value goes into the tmpBavBct field, not a local, and float.TryParse sets
            // it to 0 when the text is invalid. Invalid text sends nothing and returns false.
            if (float.TryParse(tbBavBct.Text, out tmpBavBct))
            { 
            byte[] valbuffer = new byte[5]; /* tag + value*/
            valbuffer[0] = (byte)sfConfig.NCConfigTag.CIC_BAV_BCT;
            // The float's four BitConverter bytes follow the tag, the order parseTag reads with
            // ToSingle.
            byte[] value = System.BitConverter.GetBytes(tmpBavBct);
            valbuffer[1] = (byte)value[0];
            valbuffer[2] = (byte)value[1];
            valbuffer[3] = (byte)value[2];
            valbuffer[4] = (byte)value[3];
            statuslabel.Text = "Setting BAV Batch Cycle Time...";

            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;

            ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            string str = "radio ota pkt " + frame.ToString();
            bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
            unlockButtons();
            if (bRes)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set BAV Batch Cycle Time=" + tmpBavBct, true);
                changeLog.Add("Set BAV Batch Cycle Time=" + tmpBavBct);
            }
            else
                statuslabel.Text = "Timed out setting BAV Batch Cycle Time";

            }
            return bRes;
        }

        public bool RC_setBavVolume()
        {
            bool bRes = false;

            // Same pattern as the cycle time: parse into the tmpBavVol field, then send the tag
            // plus four float bytes. Invalid text sends nothing and returns false.
            if (float.TryParse(tbBavVolume.Text, out tmpBavVol))
            { 
            byte[] valbuffer = new byte[5]; /* tag + value*/
            valbuffer[0] = (byte)sfConfig.NCConfigTag.CIC_BAV_VOLUME;
            byte[] value = System.BitConverter.GetBytes(tmpBavVol);
            valbuffer[1] = (byte)value[0];
            valbuffer[2] = (byte)value[1];
            valbuffer[3] = (byte)value[2];
            valbuffer[4] = (byte)value[3];
            statuslabel.Text = "Setting BAV Qts Chemical / Batch...";

            seqnum++;
            packet_mask = 0;
            packet_mask_target = 0;

            ota_frame frame = new ota_frame(seqnum, 0x11, (byte)sfConfig.NCConfigCommand.SET_PARAM, valbuffer);

            curOtaCommand = sfConfig.NCConfigCommand.SET_PARAM;
            lockButtons();
            string str = "radio ota pkt " + frame.ToString();
            bRes = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, str, /* timeout seconds */ 5, null);
            unlockButtons();
            if (bRes)
            {
                statuslabel.Text = "Success";
                theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice.ToString() + ": Set BAV Volume=" + tmpBavVol, true);
                changeLog.Add("Set BAV Volume=" + tmpBavVol);
            }
            else
                statuslabel.Text = "Timed out setting BAV Qts Chemical / Batch";

            }
            return bRes;
        }

        #endregion Device Communication Methods
    }
}
