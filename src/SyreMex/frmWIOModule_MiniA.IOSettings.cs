/*
 * Edits a wireless I/O module's stored settings: the encryption key or corporate ID, analog scale
 * and adjust, failsafe timers and relay masks, and input debounce, plus menu actions, closing and
 * manual relay control. Most settings follow one path: a FILL_ method copies the last device
 * values into controls, change handlers call HASCHANGED_ checks that paint a control yellow when
 * changed or red when invalid, GET_ queries through mbcommand, and SET_ writes back. SET_ methods
 * run only with the serial port open or bRemoteConfig set, and remote mode uses SET_RC_ helpers or
 * the parent's OTA path. Change handlers do nothing while bRefreshing is set or before bDoneInit,
 * so filling controls never flags them as edited.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;

namespace SyreMex
{
  public partial class frmWIOModule_MiniA : System.Windows.Forms.Form ,IToolkitForm, ImportExport_PrimarySettings   
  
  {
    #region CryptoSettings

        /// <summary>
        /// Reports a corporate ID edit when the text box differs from curCorpID's decimal text.
        /// Nothing is reported while curCorpID equals unknown_uint. Example: curCorpID 42 and text
        /// "43" gives true, and text "42" gives false.
        /// </summary>
        private bool HASCHANGED_CorpID()
        {
            bool bCheck = false;

            if (this.tbPassphrase.Text != this.curCorpID.ToString() && unknown_uint != this.curCorpID)
                bCheck = true;


            return bCheck;
        }

    /// <summary>
    /// One text box holds the key when encryption is on and the corporate ID when it is off, so the
    /// checkbox decides which validator and change check colour it: red for invalid, yellow for
    /// changed, the window colour otherwise.
    /// </summary>
    private void tbPassphrase_TextChanged(System.Object sender, System.EventArgs e)
    {
      if ((false == this.bRefreshing) && (false == this.bRefreshing) && (true == this.bDoneInit))
      {
        string passphraseError="";
        UInt16 corpidError=0;

        if(this.chkCryptoOn.Checked == true)
        {
          if(this.ISVALID_Passphrase(ref passphraseError)==false)
          {
            this.setBackColor(this.tbPassphrase, Color.Red);
          }
          else if(this.HASCHANGED_Passphrase()==true)
          {
            this.setBackColor(this.tbPassphrase, Color.Yellow);
          }
          else
          {
            this.setBackColor(this.tbPassphrase, SystemColors.Window);
          }
        }
        else
        {
          if(this.ISVALID_CorpID(ref corpidError)==false)
          {
            this.setBackColor(this.tbPassphrase, Color.Red);
          }
          else if(this.HASCHANGED_CorpID()==true)
          {
            this.setBackColor(this.tbPassphrase, Color.Yellow);
          }
          else
          {
            this.setBackColor(this.tbPassphrase, SystemColors.Window);
          }
        }
      }
    }

    private void updateCryptoSettings()
    {
      // The write-only option applies only to a key, so it is shown only with encryption on and is
      // always reset to unchecked before being set again below.
      this.cryptoHide.Visible = chkCryptoOn.Checked;
      this.cryptoHide.Checked = false;

      if (this.chkCryptoOn.Checked == true)
      {
        // A stored key equal to this marker string checks the write-only box again, so the box
        // reflects the device state when switching back to key mode.
        if (this.curPassphrase == "<not shown>")
          this.cryptoHide.Checked = true;

        this.lblPassphrase.Text = "              Key:";
        this.tbPassphrase.Text = this.curPassphrase;
      }
      else
      {
        this.lblPassphrase.Text = "Corporate ID:";
        this.tbPassphrase.Text = this.curCorpID.ToString();
      }

      // An empty field in either mode is marked red and focused so the user sees it must be filled
      // before saving.
      if(tbPassphrase.Text==string.Empty)
      {
        this.setBackColor(tbPassphrase, Color.Red);
        this.tbPassphrase.Focus();
      }
      else
        this.setBackColor(tbPassphrase, SystemColors.Window);
    }

    private void cryptoOn_CheckedChanged(System.Object sender, System.EventArgs e)
    {
      // The text box is switched first so its label and contents match the new mode. The yellow
      // change flag on the checkbox is skipped during a refresh so that loading device data does
      // not mark it as edited.
      this.updateCryptoSettings();

      if (this.bRefreshing == false)
      {
        if (this.HASCHANGED_EncryptionEnable())
          this.setBackColor(this.chkCryptoOn, Color.Yellow);
        else
          this.setBackColor(this.chkCryptoOn, SystemColors.Control);
      }
    }

    /// <summary>
    /// A stored value of 255 suppresses the change flag entirely. Otherwise a checked box must
    /// match 1 and an unchecked box must match 0. Example: curEncryptionEnabled 1 with the box
    /// unchecked returns true, and 255 returns false for either state.
    /// </summary>
    private bool HASCHANGED_EncryptionEnable()
    {
      bool bCheck = false;

      if ((this.chkCryptoOn.Checked == true && this.curEncryptionEnabled != 1) ||
          (this.chkCryptoOn.Checked == false && this.curEncryptionEnabled != 0))
      {
        if (false == (this.curEncryptionEnabled == 255))
          bCheck = true;
      }

      return bCheck;
    }

    /// <summary>
    /// Any nonzero curEncryptionEnabled or curCryptoHide counts as on. The text box shows the
    /// corporate ID only when both are 0, and every other combination shows curPassphrase. Both
    /// controls are reset to the control colour, which clears earlier change flags.
    /// </summary>
    private void FILL_Encryption()
    {
      this.chkCryptoOn.Checked = (0 == this.curEncryptionEnabled ? false : true);
      setBackColor(this.chkCryptoOn, SystemColors.Control);

      this.cryptoHide.Checked = (0 == this.curCryptoHide ? false : true);

      if ((0 == this.curEncryptionEnabled) && (0 == this.curCryptoHide))
        this.tbPassphrase.Text = this.curCorpID.ToString();
      else if ((1 == this.curEncryptionEnabled) && (1 == this.curCryptoHide))
        this.tbPassphrase.Text = this.curPassphrase;
      else
        this.tbPassphrase.Text = this.curPassphrase;

      setBackColor(this.tbPassphrase, SystemColors.Control);
    }

    private bool GET_Passphrase()
    {
      this.mbstatuslabel.Text = "Getting encryption key...";

      // Returns only whether mbcommand succeeded; no reply is parsed in this method.
      return this.mbcommand(WIOMCommand.RADIO_KEY, "radio key", 5);
    }

    /// <summary>
    /// With encryption on, sends the string that ISVALID_Passphrase filled in, after an "r" or "w"
    /// flag. A write-only request needs a Yes in the warning dialog, and No returns false without
    /// sending. With encryption off, sends "radio key e" and then the corporate ID filled in by
    /// ISVALID_CorpID as two separate commands. Returns false without sending when the port is
    /// closed outside remote config, or when validation fails.
    /// </summary>
    private bool SET_RadioPassphrase()
    {
      bool bOk = false;
      string passphraseError = "";
      UInt16 corpidError = 0;

      if ((this.serialPort?.IsOpen == true)||(this.bRemoteConfig))
      {
        if (this.chkCryptoOn.Checked == true)
        {
          if (this.ISVALID_Passphrase(ref passphraseError) == true)
          {
            bool bContinue = false;

            if (true == this.cryptoHide.Checked)
            {
              // Warn the user!!
              DialogResult result = MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
              if (result == DialogResult.Yes)
                bContinue = true;
            }
            else
              bContinue = true;

            if (true == bContinue)
            {
              this.mbstatuslabel.Text = "Setting encryption key...";

              // "w" is used when the write-only box is checked, otherwise "r". The string written
              // into passphraseError by ISVALID_Passphrase follows the flag directly, with no
              // space between them.
              bOk = this.mbcommand(WIOMCommand.RADIO_KEY, "radio key " + ((this.cryptoHide.Checked == true) ? "w" : "r") + passphraseError, 8);

              if (bOk == true)
                this.mbstatuslabel.Text = "Success";
              else
                this.mbstatuslabel.Text = "Timed out setting encryption key";
            }
          }
        }
        else
        {
          // Send the Disable:
          if (this.ISVALID_CorpID(ref corpidError) == true)
          {
            this.mbstatuslabel.Text = "Setting encryption key...";
            bOk = this.mbcommand(WIOMCommand.RADIO_KEY, "radio key e", 8);
            if (bOk == true)
              this.mbstatuslabel.Text = "Success";
            else
              this.mbstatuslabel.Text = "Timed out setting encryption key";

            // This status line replaces the result of the disable step, so only the corporate ID
            // outcome stays visible.
            this.mbstatuslabel.Text = "Setting corporate ID...";
            bool bCorpOk = this.mbcommand(WIOMCommand.RADIO_CORPID, "radio corpid " + corpidError, 16);
            if (bCorpOk == true)
              this.mbstatuslabel.Text = "Success";
            else
              this.mbstatuslabel.Text = "Timed out setting corporate ID";
            // Both commands must succeed. Example: the key disable succeeds and the corporate ID
            // times out, so the method returns false.
            bOk = bOk && bCorpOk;


          }

        }
      }

      return bOk;
    }

    private void cryptoHelp_Click(object sender, EventArgs e)
    {
      // Shown modally, which blocks this form until the help window is closed.
      frmCryptoHelp frm = new frmCryptoHelp();
      frm.ShowDialog();
    }

    #endregion

    #region ScalingChanges    
    /// <summary>
    /// Validity depends on both scale boxes, so a missing partner turns this box red even if its
    /// own text is fine.
    /// </summary>
    private void updateBackColorScaleLow()
    {
      if (ISVALID_Scale() == false)
        this.setBackColor(this.tbScaleLow, Color.Red);
      else if (HASCHANGED_ScaleLow() == true)
        this.setBackColor(this.tbScaleLow, Color.Yellow);
      else
        this.setBackColor(this.tbScaleLow, SystemColors.Window);
    }

    private void updateBackColorScaleHigh()
    {
      if (ISVALID_Scale() == false)
        this.setBackColor(this.tbScaleHigh, Color.Red);
      else if (HASCHANGED_ScaleHigh() == true)
        this.setBackColor(this.tbScaleHigh, Color.Yellow);
      else
        this.setBackColor(this.tbScaleHigh, SystemColors.Window);
    }

    private void tbScaleLow_TextChanged(System.Object sender, System.EventArgs e)
    {
      if ((true == this.bRefreshing) || (false == this.bDoneInit))
        return;

      // Each scale box recolours both boxes, since typing into one can make the pair valid or
      // invalid. Example: low "0" with high empty turns both red, and typing "10" into high clears
      // the red on both.
      this.updateBackColorScaleLow();
      this.updateBackColorScaleHigh();
    }

    private void tbScaleHigh_TextChanged(System.Object sender, System.EventArgs e)
    {
      if ((true == this.bRefreshing) || (false == this.bDoneInit))
        return;

      this.updateBackColorScaleHigh();
      this.updateBackColorScaleLow();
    }

    /// <summary>
    /// Both boxes empty (no scaling) or both filled passes, and exactly one filled fails. The
    /// contents are not parsed here, so non-numeric text still passes.
    /// </summary>
    private bool ISVALID_Scale()
    {
      bool bCheck = true;
      if (("" == this.tbScaleLow.Text && "" != this.tbScaleHigh.Text) ||
          ("" != this.tbScaleLow.Text && "" == this.tbScaleHigh.Text))
      {
        bCheck = false;
      }

      return bCheck;
    }

    /// <summary>
    /// A change is judged by comparing the text with the float's default ToString form. So "5.0"
    /// against a stored 5 shows as changed, because 5f formats as "5". Empty text or a stored
    /// -99.99 never reports a change.
    /// </summary>
    private bool HASCHANGED_ScaleLow()
    {
      bool bCheck = false;

      if ("" != this.tbScaleLow.Text)
      {
        float ScaleLow = curCheckinData.getAnalog_Scale_Low_Float(0);

        if (-(float)99.99 != ScaleLow)
          if (this.tbScaleLow.Text != ScaleLow.ToString())
            bCheck = true;
      }

      return bCheck;
    }

    /// <summary>
    /// Same rule as the low value, applied to the high scale of channel 0.
    /// </summary>
    private bool HASCHANGED_ScaleHigh()
    {
      bool bCheck = false;

      if ("" != this.tbScaleHigh.Text)
      {
        float ScaleHigh = curCheckinData.getAnalog_Scale_High_Float(0);

        if (-(float)99.99 != ScaleHigh)
          if (this.tbScaleHigh.Text != ScaleHigh.ToString())
            bCheck = true;
      }

      return bCheck;
    }

    /// <summary>
    /// Reads only channel 0. Nothing is filled when either stored value is -99.99. Otherwise every
    /// scale box is cleared first, then channel 0 is filled unless both values are 0, which shows
    /// as two empty boxes and matches ISVALID_Scale accepting both empty. Example: low 0 and high 0
    /// leave both blank, while low 0 and high 20 fill "0" and "20".
    /// </summary>
    private void FILL_ScaleValues()
    {
      float fixedPoint_ScaleLow = curCheckinData.getAnalog_Scale_Low_Float(0);
      float fixedPoint_ScaleHigh = curCheckinData.getAnalog_Scale_High_Float(0);

      if ((-(float)99.99 != fixedPoint_ScaleLow) && (-(float)99.99 != fixedPoint_ScaleHigh))
      {
        foreach (TextBox tb in analog_scaleLowValues)
          tb.Text = "";
        foreach (TextBox tb in analog_scaleHighValues)
          tb.Text = "";

        if ((0 != curCheckinData.getAnalog_Scale_Low_Float(0)) || (0 != curCheckinData.getAnalog_Scale_High_Float(0)))
        {
          this.analog_scaleLowValues[0].Text = curCheckinData.getAnalog_Scale_Low_Float(0).ToString();
          this.analog_scaleHighValues[0].Text = curCheckinData.getAnalog_Scale_High_Float(0).ToString();
        }
        else
        {
          this.analog_scaleLowValues[0].Text = "";
          this.analog_scaleHighValues[0].Text = "";
        }

        this.setBackColor(this.tbScaleLow, SystemColors.Window);
        this.setBackColor(this.tbScaleHigh, SystemColors.Window);
      }
    }

    private bool GET_ScaleSettings()
    {
      this.mbstatuslabel.Text = "Getting scale settings...";
      return this.mbcommand(WIOMCommand.SCALE_SHOW_ALL, "scale", 5);
    }
    
    private bool SET_ScaleSettings()
    {
      bool bOk = false;

      if ((this.serialPort?.IsOpen == true) ||(this.bRemoteConfig))
      {
        this.mbstatuslabel.Text = "Setting analog scaling...";

        // Remote mode hands off to SET_RC_ScaleValues. Local mode sends the raw text of both boxes
        // for channel 0 with no parsing, for example "scale 0 4 20".
        if(this.bRemoteConfig)
        {
          bOk = this.SET_RC_ScaleValues();
        }
        else  
          bOk = this.mbcommand(WIOMCommand.SCALE, "scale 0 " + this.tbScaleLow.Text + " " + this.tbScaleHigh.Text, 5);

        if (true == bOk)
          this.mbstatuslabel.Text = "Success";
        else
        {
          // On failure curCommand is reset to NONE, as in every SET_ method in this file.
          this.mbstatuslabel.Text = "Timed out setting analog scaling";
          this.curCommand = WIOMCommand.NONE;
        }
      }

      return bOk;
    }

    #endregion
    #region AdjustChanges
    
    private void tbScaleAdj_TextChanged(System.Object sender, System.EventArgs e)
    {
      if ((true == this.bRefreshing) || (false == this.bDoneInit))
        return;

      if (this.HASCHANGED_ScaleAdjust() == true)
        this.setBackColor(this.tbScaleAdj, Color.Yellow);
      else
        this.setBackColor(this.tbScaleAdj, SystemColors.Window);
    }

    /// <summary>
    /// Same rule as the scale checks: empty text or a stored -99.99 never counts as changed, and
    /// the comparison uses the float's default string form.
    /// </summary>
    private bool HASCHANGED_ScaleAdjust()
    {
      bool bCheck = false;

      if ("" != this.tbScaleAdj.Text)
      {
        float ScaleAdj = curCheckinData.getAnalog_Adjust_Float(0);

        if (-(float)99.99 != ScaleAdj)
          if (this.tbScaleAdj.Text != ScaleAdj.ToString())
            bCheck = true;
      }

      return bCheck;
    }

    /// <summary>
    /// A stored adjustment of 0 shows as an empty box. A stored -99.99 leaves the box and its
    /// colour untouched.
    /// </summary>
    private void FILL_ScaleAdjust()
    {
      float fixedPoint_Adjust = curCheckinData.getAnalog_Adjust_Float(0);

      if ((-(float)99.99 != fixedPoint_Adjust))
      {
        if (0 != curCheckinData.getAnalog_Adjust_Float(0))
          this.analog_adjustValues[0].Text = curCheckinData.getAnalog_Adjust_Float(0).ToString();
        else
          this.analog_adjustValues[0].Text = "";

        this.setBackColor(this.tbScaleAdj, SystemColors.Window);
      }
    }

    private bool GET_ScaleAdjust()
    {
      this.mbstatuslabel.Text = "Getting scale adjust...";
      return this.mbcommand(WIOMCommand.SCALE_ADJ_SHOW_ALL, "scale adjust", 5);
    }
    
    private bool SET_ScaleAdjust()
    {
      bool bOk = false;

      if ((this.serialPort?.IsOpen == true) ||(this.bRemoteConfig))
      {
        this.mbstatuslabel.Text = "Setting analog scaling adjustment...";
        // Locally the box text is appended unvalidated to "scale adjust 0 ". Remote mode uses
        // SET_RC_ScaleAdjust.
        if(this.bRemoteConfig)
        {
          bOk = this.SET_RC_ScaleAdjust();
        }
        else
          bOk = this.mbcommand(WIOMCommand.SCALE_ADJ, "scale adjust 0 " + this.tbScaleAdj.Text, 5);

        if (true == bOk)
          this.mbstatuslabel.Text = "Success";
        else
        {
          this.mbstatuslabel.Text = "Timed out setting analog scaling";
          this.curCommand = WIOMCommand.NONE;
        }
      }

      return bOk;
    }
    #endregion
    #region Communication Failsafe HASCHANGE, FILL, UPDATE, etc...
    /// <summary>
    /// Enables the relay failsafe group only when a failsafe timer is active. In sfInterval radio
    /// mode the group is disabled only when both the comm and message combos sit at index 0. In any
    /// other mode only the message combo decides. Disabling resets both checkbox colours to the
    /// control colour, and enabling runs their change checks again.
    /// </summary>
    private void updateRelayOutputEnable()
    {
      if (this.cbRadioMode.SelectedIndex == (int)FormatData.EnumRadioMode.sfInterval)
      {
        if (this.cbCommFailSafeTime.SelectedIndex == 0
            && this.cbMsgFailSafeTime.SelectedIndex == 0)
         {
            this.gbRelayOutputs.Enabled = false;

            this.setBackColor(this.chkFailsafe1, SystemColors.Control);
            this.setBackColor(this.chkFailsafe2, SystemColors.Control);
         }
        else
        {
          this.gbRelayOutputs.Enabled = true;
          this.updateBackColorFailsafe1();
          
          this.updateBackColorFailsafe2();
        }
      }
      else
      {
        if (this.cbMsgFailSafeTime.SelectedIndex == 0)
        {
          this.gbRelayOutputs.Enabled = false;

          this.setBackColor(this.chkFailsafe1, SystemColors.Control);
          this.setBackColor(this.chkFailsafe2, SystemColors.Control);
        }
        else
        {
          this.gbRelayOutputs.Enabled = true;
          this.updateBackColorFailsafe1();

          this.updateBackColorFailsafe2();
        }
      }
    }

    private void cbCommFailSafeTime_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
      if ((true == this.bRefreshing) || (false == this.bDoneInit))
        return;

      // A timer change can enable or disable the relay group, so the group is updated before the
      // timer's own colour.
      this.updateRelayOutputEnable();
      this.updateBackColorCommFailSafe();
    }

    private void updateBackColorCommFailSafe()
    {
      if (this.HASCHANGED_FailsafeComm() == true)
        this.setBackColor(this.cbCommFailSafeTime, Color.Yellow);
      else
        this.setBackColor(this.cbCommFailSafeTime, SystemColors.Window);
    }

    /// <summary>
    /// A stored 255 suppresses the change flag. Otherwise the parsed combo value is compared.
    /// Example: stored 60 with the "30" item selected gives true.
    /// </summary>
    private bool HASCHANGED_FailsafeComm()
    {
      bool bCheck = false;

      if (255 != this.curCommFSTime) // have comm fs time
        if (this.READ_FailsafeComm() != this.curCommFSTime)
          bCheck = true;

      return bCheck;
    }

    /// <summary>
    /// Maps the stored value to a combo index through a fixed table: 0, 15, 30, 60, 90, 120, 150,
    /// 180 and 240 become indices 0 to 8. Any other value selects index 0, the same as 0. Nothing
    /// changes when the stored value is 255. READ_FailsafeComm parses the item text back, so the
    /// item texts must match this table or the change check will flag a difference.
    /// </summary>
    private void FILL_FailsafeComm()
    {
      if (255 != this.curCommFSTime) // have comm fs time
      {
        switch (this.curCommFSTime)
        {
          case 0:
            {
              this.cbCommFailSafeTime.SelectedIndex = 0;
            }
            break;
          case 15:
            {
              this.cbCommFailSafeTime.SelectedIndex = 1;
            }
            break;
          case 30:
            {
              this.cbCommFailSafeTime.SelectedIndex = 2;
            }
            break;
          case 60:
            {
              this.cbCommFailSafeTime.SelectedIndex = 3;
            }
            break;
          case 90:
            {
              this.cbCommFailSafeTime.SelectedIndex = 4;
            }
            break;
          case 120:
            {
              this.cbCommFailSafeTime.SelectedIndex = 5;
            }
            break;
          case 150:
            {
              this.cbCommFailSafeTime.SelectedIndex = 6;
            }
            break;
          case 180:
            {
              this.cbCommFailSafeTime.SelectedIndex = 7;
            }
            break;
          case 240:
            {
              this.cbCommFailSafeTime.SelectedIndex = 8;
            }
            break;
          default:
            {
              this.cbCommFailSafeTime.SelectedIndex = 0;
            }
            break;
        }

        this.setBackColor(this.cbCommFailSafeTime, SystemColors.Window);
      }
    }

    private bool GET_FailsafeComm()
    {
      this.mbstatuslabel.Text = "Getting communication failsafe timer...";
      return this.mbcommand(WIOMCommand.PROGRAM_COMMFAIL, "program commfail", 5);
    }

    /// <summary>
    /// Index 0 always yields 0 without parsing. Any other item yields its text parsed as a byte, or
    /// 0 when the text does not parse or exceeds 255. Example: item text "240" gives 240.
    /// </summary>
    private byte READ_FailsafeComm()
    {
      byte comm_failsafe_seconds = 0;
      if (0 != this.cbCommFailSafeTime.SelectedIndex)
      {
        byte value = 0;
        if (byte.TryParse(this.cbCommFailSafeTime.Text, out value))
          comm_failsafe_seconds = value;
      }

      return comm_failsafe_seconds;
    }

    private bool SET_FailsafeComm()
    {
      bool bOk = false;

      if ((this.serialPort?.IsOpen == true) ||(this.bRemoteConfig))
      {
        // The same byte used by the change check is sent, for example "program commfail 90".
        // Remote mode passes it to SET_RC_CommFailsafeTimeout.
        byte comm_failsafe_minutes = this.READ_FailsafeComm();

        this.mbstatuslabel.Text = "Setting relay comm failsafe timer";

        if(this.bRemoteConfig)
        {
          bOk = this.SET_RC_CommFailsafeTimeout(comm_failsafe_minutes);
        }
        else
          bOk = this.mbcommand(WIOMCommand.PROGRAM_COMMFAIL, "program commfail " + comm_failsafe_minutes, 5);

        if (true == bOk)
          this.mbstatuslabel.Text = "Success";
        else
        {
          this.mbstatuslabel.Text = "Timed out setting comm failsafe timer";
          this.curCommand = WIOMCommand.NONE;
        }
      }

      return bOk;
    }
    #endregion
    #region Message Failsafe HASCHANGED, FILL, UPDATE, etc...

    private void cbMsgFailSafeTime_SelectedIndexChanged(System.Object sender, System.EventArgs e)
    {
      if ((true == this.bRefreshing) || (false == this.bDoneInit))
        return;

      // The relay group is updated first, as in the comm timer handler.
      this.updateRelayOutputEnable();

      if (this.HASCHANGED_FailsafeMsg() == true)
        this.setBackColor(this.cbMsgFailSafeTime, Color.Yellow);
      else
        this.setBackColor(this.cbMsgFailSafeTime, SystemColors.Window);
    }

    private bool HASCHANGED_FailsafeMsg()
    {
      bool bCheck = false;

      // Unlike the comm timer check, there is no 255 test here; the parsed combo value is compared
      // directly with curMsgFSTime.
      if (READ_FailsafeMsg() != this.curMsgFSTime)
        bCheck = true;

      return bCheck;
    }

    /// <summary>
    /// Uses the same table and index-0 fallback as FILL_FailsafeComm, applied to the message timer.
    /// </summary>
    private void FILL_FailsafeMsg()
    {
      if (255 != this.curMsgFSTime) // have msg fs time
      {
        switch (this.curMsgFSTime)
        {
          case 0:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 0;
            }
            break;
          case 15:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 1;
            }
            break;
          case 30:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 2;
            }
            break;
          case 60:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 3;
            }
            break;
          case 90:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 4;
            }
            break;
          case 120:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 5;
            }
            break;
          case 150:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 6;
            }
            break;
          case 180:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 7;
            }
            break;
          case 240:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 8;
            }
            break;
          default:
            {
              this.cbMsgFailSafeTime.SelectedIndex = 0;
            }
            break;
        }

        this.setBackColor(this.cbMsgFailSafeTime, SystemColors.Window);
      }
    }

    private byte READ_FailsafeMsg()
    {
      byte failsafe_seconds = 0;
      if (0 != this.cbMsgFailSafeTime.SelectedIndex)
      {
        byte value = 0;
        if (byte.TryParse(this.cbMsgFailSafeTime.Text, out value))
          failsafe_seconds = value;
      }

      return failsafe_seconds;
    }

    private bool GET_FailSafeMsg()
    {
      this.mbstatuslabel.Text = "Getting message failsafe timer...";
      return this.mbcommand(WIOMCommand.PROGRAM_MESGFAIL, "program mesgfail", 5);
    }

    private bool SET_FailSafeMsg()
    {
      bool bOk = false;

      if ((this.serialPort?.IsOpen == true)||(this.bRemoteConfig))
      {
        // Sent as "program mesgfail N" locally, or through SET_RC_MesgFailsafeTimeout in remote
        // mode.
        byte failsafe_minutes = this.READ_FailsafeMsg();

        this.mbstatuslabel.Text = "Setting relay mesg failsafe timer";

        if(this.bRemoteConfig)
        {
          bOk = this.SET_RC_MesgFailsafeTimeout(failsafe_minutes);
        }
        else
          bOk = this.mbcommand(WIOMCommand.PROGRAM_MESGFAIL, "program mesgfail " + failsafe_minutes, 5);

        if (true == bOk)
          this.mbstatuslabel.Text = "Success";
        else
        {
          this.mbstatuslabel.Text = "Timed out setting mesg failsafe timer";
          this.curCommand = WIOMCommand.NONE;
        }
      }

      return bOk;
    }


    #endregion
    #region Failsafes 1 & 2 HASCHANGED, FILL, UPDATE, etc...
    /// <summary>
    /// Checkboxes use the control colour as their neutral state, while text boxes and combos use
    /// the window colour.
    /// </summary>
    private void updateBackColorFailsafe1()
    {
      if (this.HASCHANGED_Failsafe1() == true)
        this.setBackColor(this.chkFailsafe1, Color.Yellow);
      else
        setBackColor(this.chkFailsafe1, SystemColors.Control);
    }

    private void ChkFailsafe1_CheckedChanged(System.Object sender, System.EventArgs e)
    {
      if (this.bRefreshing == false && this.bDoneInit == true)
      {
        this.updateBackColorFailsafe1();
      }
    }

    /// <summary>
    /// Compares relay index 0 with failsafe checkbox 0. A stored 255 disables the check, and any
    /// other nonzero value counts as enabled.
    /// </summary>
    private bool HASCHANGED_Failsafe1()
    {
      bool bCheck = false;

      if (255 != curCheckinData.get_RLY_failsafe_enabled(0)) // have relay failsafe en
      {
        if (this.relay_failsafeButtons[0].Checked != (0 == curCheckinData.get_RLY_failsafe_enabled(0) ? false : true))
          bCheck = true;
      }

      return bCheck;
    }

    private void updateBackColorFailsafe2()
    {
      if (this.HASCHANGED_Failsafe2() == true)
        this.setBackColor(this.chkFailsafe2, Color.Yellow);
      else
        setBackColor(this.chkFailsafe2, SystemColors.Control);
    }

    private void ChkFailsafe2_CheckedChanged(System.Object sender, System.EventArgs e)
    {
      if (this.bRefreshing == false && this.bDoneInit == true)
      {
        this.updateBackColorFailsafe2();
      }
    }

    /// <summary>
    /// Same rule for relay index 1 and checkbox 1.
    /// </summary>
    private bool HASCHANGED_Failsafe2()
    {
      bool bCheck = false;

      if (255 != curCheckinData.get_RLY_failsafe_enabled(1)) // have relay failsafe en
      {
        if (this.relay_failsafeButtons[1].Checked != (0 == curCheckinData.get_RLY_failsafe_enabled(1) ? false : true))
          bCheck = true;
      }

      return bCheck;
    }

    /// <summary>
    /// Each relay is filled on its own, so a relay reporting 255 leaves only its own checkbox
    /// untouched.
    /// </summary>
    private void FILL_FailsafeRelays()
    {
      // Relay Failsafe Enable
      if (255 != curCheckinData.get_RLY_failsafe_enabled(0)) // have relay failsafe en
      {
        this.relay_failsafeButtons[0].Checked = (0 == curCheckinData.get_RLY_failsafe_enabled(0) ? false : true);
        setBackColor(this.relay_failsafeButtons[0], SystemColors.Control);
      }

      if (255 != curCheckinData.get_RLY_failsafe_enabled(1)) // have relay failsafe en
      {
        this.relay_failsafeButtons[1].Checked = (0 == curCheckinData.get_RLY_failsafe_enabled(1) ? false : true);
        setBackColor(this.relay_failsafeButtons[1], SystemColors.Control);
      }
    }

    private bool GET_FailSafeRelays()
    {
      this.mbstatuslabel.Text = "Getting failsafe settings...";
      return this.mbcommand(WIOMCommand.PROGRAM_FAILMASK, "program failmask", 5);
    }

    private bool SET_FailsafeRelays()
    {
      bool bOk = false;

      if ((this.serialPort?.IsOpen == true) ||(this.bRemoteConfig))
      {
        // Relay 1 sets bit 0x01 and relay 2 sets bit 0x04; bit 0x02 is never set here. Locally the
        // mask is sent as two uppercase hex digits. Example: both checked gives 0x05, sent as
        // "program failmask 05", and only relay 2 checked gives "04".
        byte nodeMask = 0x00;
        if (this.relay_failsafeButtons[0].Checked == true)
          nodeMask = (byte)(nodeMask | 0x01);
        if (this.relay_failsafeButtons[1].Checked == true)
          nodeMask = (byte)(nodeMask | 0x04);

        this.mbstatuslabel.Text = "Setting failsafe settings...";

        if(this.bRemoteConfig)
        {
          bOk = this.SET_RC_FailsafeOptions(nodeMask);
        }
        else
          bOk = this.mbcommand(WIOMCommand.PROGRAM_FAILMASK, "program failmask " + nodeMask.ToString("X2"), 5);

        if (true == bOk)
          this.mbstatuslabel.Text = "Success";
        else
        {
          this.mbstatuslabel.Text = "Timed out setting failsafe settings";
          this.curCommand = WIOMCommand.NONE;
        }
      }

      return bOk;
    }
    #endregion

    #region Debounce HASCHANGED, FILL, UPDATE, etc...
    private bool GET_DebounceSettings()
    {

      this.mbstatuslabel.Text = "Getting debounce values...";
      return this.mbcommand(WIOMCommand.PROGRAM_DEBOUNCE, "program debounce", 5);
    }

    /// <summary>
    /// Does nothing when the debounce window is absent. Otherwise fills exactly two inputs, indices
    /// 0 and 1, from curCheckinData.
    /// </summary>
    public void FILL_DebounceData()
    {
      if (this.debouncefrm != null)
      {
        for (int x = 0; x < 2; x++)
        {
          this.debouncefrm.debounce_Values[x].Text = curCheckinData.getDebounce(x).ToString();
          setBackColor(this.debouncefrm.debounce_Values[x], SystemColors.Control);
        }
      }
    }



    /// <summary>
    /// Copies the two debounce boxes into curCheckinData with clamping. Values above 1000 are
    /// stored as 1000 and the box is rewritten. Text that is not a UInt16, such as empty, negative
    /// or lettered text, becomes 0. Example: "1500" becomes 1000, "-3" becomes 0, and "250" stays
    /// 250.
    /// </summary>
    public void readDebounceData()
    {
      if (this.debouncefrm != null)
      {
        UInt16 value;
        for (int i = 0; i < 2; i++)
        {
          if (UInt16.TryParse(this.debouncefrm.debounce_Values[i].Text, out value))
          {
            if (value <= 1000)
              curCheckinData.setDebounce(i, value);
            else
            {
              this.debouncefrm.debounce_Values[i].Text = "1000";
              curCheckinData.setDebounce(i, 1000);
            }
          }
          else
          {
            this.debouncefrm.debounce_Values[i].Text = "0";
            curCheckinData.setDebounce(i, 0);
          }
        }
      }

    }


    #endregion


    #region File Menu Functions

    private void debugTerminalToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            // In remote config the parent's terminal handler is used, with this form as sender and
            // null event args.
            if(bRemoteConfig)
            {
                 theParent.debugTerminalToolStripMenuItem_Click((object)this, null);
            }
            else
            {
                this.debug?.Show();
                this.debug?.Focus();
            }
        }

    private void exitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      this.Close();
    }

    private void openDeviceManagerToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      // Opens the Windows Device Manager console through the shell.
      Process.Start("devmgmt.msc");
    }
    
    private void firmwareDownloadToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      //Launch firmware download site
      System.Diagnostics.Process.Start(ToolkitLocale.WebsiteCustomerLogin);
    }

    private void fenleTecWebsiteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      //Launch Website
      System.Diagnostics.Process.Start(ToolkitLocale.Website);
    }
    
    private void frmWirelessIO_Module_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
          // In remote config the close is always cancelled so this form instance stays alive. The
          // form hides only when confirmChanges returns true, and the debounce and zero windows
          // are hidden either way.
          if (this.bRemoteConfig)
          {
              if (this.confirmChanges())
              {
                  this.Hide();
              }
              

            if (this.debouncefrm != null)
                this.debouncefrm.Hide();

            if (this.zerofrm != null)
                this.zerofrm.Hide();


            e.Cancel = true;
          }
          else
          {
              // For a local connection, the log window closes, and serialReaderEnabled is cleared
              // before the port is closed. Every child window is then closed and disposed.
              if (this.WirelessRSDlog != null)
                  this.WirelessRSDlog.Close();


            this.serialReaderEnabled = false;

            if (this.serialPort?.IsOpen == true)
            {
                // Pending window messages are processed before the port is closed.
                Application.DoEvents();
                this.serialPort.Close();
            }


            if (this.debug != null)
            {
                this.debug.Close();
                this.debug.Dispose();
            }

            if (this.debouncefrm != null)
            {
              this.debouncefrm.Close();
              this.debouncefrm.Dispose();
            }

            if (this.zerofrm != null)
            {
              this.zerofrm.Close();
              this.zerofrm.Dispose();
            }

            if (this.stateLatchfrm != null)
            {
              this.stateLatchfrm.Close();
              this.stateLatchfrm.Dispose();
            }

            if (this.busyWait != null)
            {
              this.busyWait.Close();
              this.busyWait.Dispose();
            }

            if (this.rebootWarning != null)
            {
              this.rebootWarning.Close();
              this.rebootWarning.Dispose();
            }
          }
    }

    private void upgradeMainboardFirmwareToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      if (this.serialPort?.IsOpen == true)
      {
        // serialReaderEnabled is cleared before the open port is passed to the modal loader. After
        // the dialog returns, the flag is set again and a new SerialReader thread starts before
        // the device info is refreshed. The thread is a background thread, so it does not keep the
        // process alive.
        this.serialReaderEnabled = false;

        frmNodeLoad frmLoad = new frmNodeLoad(this.serialPort, "WIOModule_Mini_A", frmMain.FirmwareDir);

        frmLoad.ShowDialog();

        this.serialReaderEnabled = true;
        this.reader = new Thread(SerialReader);
        this.reader.IsBackground = true;
        this.reader.Start();

        this.RefreshInfo_BusyWait();
      }
      else
        this.mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
    }
    
    private void upgradeRadioFirmwareToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      // Same port hand-off and reader restart as the mainboard upgrade, using the radio loader.
      if (this.serialPort.IsOpen == true)
      {
            this.serialReaderEnabled = false;

        frmRadioLoad frmLoad = new frmRadioLoad(this.serialPort, "spiNode_300mw", frmMain.FirmwareDir, "");

        frmLoad.ShowDialog();

    this.serialReaderEnabled = true;
    this.reader = new Thread(SerialReader);
    this.reader.IsBackground = true;
    this.reader.Start();

    this.RefreshInfo_BusyWait();
  }
      else
        {
          this.mbstatuslabel.Text = "Open a COM port before Upgrading Firmware";
        }

    }

    #endregion


    #region Rev Warnings
    /// <summary>
    /// The update indicators reuse the upgrade handlers, so the open-port check in those handlers
    /// applies here too.
    /// </summary>
    private void updateAvailable_Click(System.Object sender, System.EventArgs e)
    {
      // Allow Firmware Upgrade
      this.upgradeMainboardFirmwareToolStripMenuItem_Click(this, new EventArgs());
    }

    private void radioupdateAvailable_Click(System.Object sender, System.EventArgs e)
    {
      this.upgradeRadioFirmwareToolStripMenuItem_Click(this,new EventArgs());
    }

    private void radioWarning_Click(System.Object sender, System.EventArgs e)
    {
      this.upgradeRadioFirmwareToolStripMenuItem_Click(this,new EventArgs());
    }



    #endregion

    #region showN stuff

    private void frmWirelessIO_Module_Shown(Object sender, EventArgs e)
    {
      // When connected or in remote config, showing the form runs the refresh handler and then the
      // forced check-in handler, in that order.
      if ((this.serialPort?.IsOpen == true) ||(this.bRemoteConfig))
      {
        this.btnRefreshInfo_Click(this, new EventArgs());
        this.btnForceCheckin_Click(this, new EventArgs());
      }
    }
    #endregion

    #region Debounce Form
    private void digitalInputDebounceToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
    {
      if (this.debouncefrm != null)
      {
        // Shown modally; this handler does not return until the debounce window closes.
        this.debouncefrm.ShowDialog();
        this.debouncefrm.BringToFront();
      }
    }
    #endregion

    #region Status Bar Stuff
    /// <summary>
    /// Sends every status message to busyWait while it is visible and hides the label. Otherwise
    /// the label is shown again.
    /// </summary>
    private void mbstatuslabel_TextChanged(System.Object sender, System.EventArgs e)
    {
      if ((this.busyWait != null) && (true == this.busyWait.Visible))
      {
        this.mbstatuslabel.Visible = false;
        this.busyWait.HandleMessage(mbstatuslabel.Text);
      }
      else
        this.mbstatuslabel.Visible = true;
    }
    #endregion

    #region Relay Controls
    private void BtnRelay1_Click(System.Object sender, System.EventArgs e)
    {
      // Both relay buttons are disabled for the call. setRelay1 runs synchronously, and the
      // buttons are re-enabled after it returns whether or not it succeeded.
      this.btnRelay1.Enabled = false;
      this.btnRelay2.Enabled = false;

      // The button text picks the action: text equal to ENERGIZE_RELAY1 energizes the relay, and
      // any other text de-energizes it.
      if (ENERGIZE_RELAY1 == this.btnRelay1.Text)
        this.setRelay1((int)RELAY1_STATE.energized);
      else
        this.setRelay1((int)RELAY1_STATE.deenergized);
    
      
      this.btnRelay1.Enabled = true;
      this.btnRelay2.Enabled = true;
    }

    private void BtnRelay2_Click(System.Object sender, System.EventArgs e)
    {
      this.btnRelay1.Enabled = false;
      this.btnRelay2.Enabled = false;

      // Same text-based choice as relay 1, using ENERGIZE_RELAY2 and setRelay2.
      if (ENERGIZE_RELAY2 == this.btnRelay2.Text)
        this.setRelay2((int)RELAY2_STATE.energized);
      else
        this.setRelay2((int)RELAY2_STATE.deenergized);
      this.btnRelay2.Enabled = true;
      this.btnRelay1.Enabled = true;
    }

    public bool setRelay1(int relayState)
    {
      bool bOk = false;
      string failStr = "Timed out setting relay";
      
      this.mbstatuslabel.Text = "Setting relay 1.";

            // Each remote request increments seqnum and clears both packet masks. It then builds a
            // one-byte OTA frame addressed to the relay node with RELAY1_CTRL and sends it through
            // the parent gateway's mbcommand.
            if (this.bRemoteConfig)
            {
                byte[] tData = new byte[1];
                tData[0] = (byte)relayState;
                this.seqnum++;
                this.packet_mask = 0x00;
                this.packet_mask_target = 0x00;
                ota_frame tOTA = new ota_frame(this.seqnum, (byte)NODE_ID.Node_ID_Relay_A, (byte)sfConfig.NCConfigCommand.RELAY1_CTRL, tData);

                //Load into the apps variables for proper retransmission.
                this.curCommandOTA = sfConfig.NCConfigCommand.RELAY1_CTRL;

                bOk = this.theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + tOTA.ToString(), 5);
                failStr = "Failed setting relay 1";
            }
      else if (this.serialPort?.IsOpen == true)
      {
        // The local path sends the numeric state after "program relay 1 ".
        bOk = this.mbcommand(WIOMCommand.PROGRAM_RELAY, "program relay 1 " + relayState.ToString(), 5);
      }

      if (true == bOk)
      {
        this.mbstatuslabel.Text = "Success";
        if (this.bRemoteConfig) //ON REMOTE CONFIG JUST UPDATE THE LOCAL DATA BECAUSE WE WON'T GET A RESPONSE WHEN IT HAPPENS.
        {
           // Relay 1 is stored as output index 0.
           this.curCheckinData.setRelayOutput(0, (UInt16)relayState);
           this.updateRelayControlButtons();
        }
      }
      else
      {
        // With neither an open port nor remote config, nothing is sent and the message "Timed out
        // setting relay" is shown.
        this.mbstatuslabel.Text = failStr;
        this.curCommand = WIOMCommand.NONE;
      }

      return bOk;
    }
    #endregion
  }
}
