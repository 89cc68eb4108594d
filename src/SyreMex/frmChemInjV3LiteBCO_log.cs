/*
 * Window listing the batch history log held by the parent injector form. Showing it or pressing
 * Refresh clears the list and sends the show command through the parent's SendCommand. Clear Log
 * sends the erase command after a confirmation prompt. Nothing here adds rows; logData is
 * protected internal so other code in the assembly can fill it. Closing only hides the window, so
 * one instance is reused, and Export to CSV writes whatever the list currently holds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SyreMex
{
	public class frmChemInjV3LiteBCO_log : Form, IToolkitForm
	{
        /// <summary>
        /// Set once in the constructor; every button handler and the Shown handler read its
        /// serialPort and call its SendCommand.
        /// </summary>
        frmChemInjV3LiteBCO parentForm;
        private IContainer components;
        protected internal ListView logData;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Button exportToCSV;
        private Button btnClearLog;
        private Button btnRefresh;
        private SaveFileDialog saveLogCSV;

        Icon IToolkitForm.Icon
        {
            get { return Icon; }
            set { Icon = value; }
        }
        string IToolkitForm.Name
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
        /// <summary>
        /// This and websiteMenuStrip always return null because the form has neither control, so
        /// callers must cope with null.
        /// </summary>
        public CheckBox encryptionCheckBox
        {
            get
            {
                return null;
            }
        }
        public ToolStripMenuItem websiteMenuStrip
        {
            get
            {
                return null;
            }
        }

        public frmChemInjV3LiteBCO_log(frmChemInjV3LiteBCO theParent)
		{
			InitializeComponent();
            ToolkitLocale.setup(this);
            parentForm = theParent;
            // Sizes columns to their header text, replacing the widths set in InitializeComponent.
            logData.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            logData.DoubleBuffered(true);
        }

        /// <summary>
        /// lockButtons and unlockButtons bracket each SendCommand call so all three buttons are
        /// disabled while it runs.
        /// </summary>
        private void lockButtons()
        {
            exportToCSV.Enabled = btnClearLog.Enabled = btnRefresh.Enabled = false;
        }
        private void unlockButtons()
        {
            exportToCSV.Enabled = btnClearLog.Enabled = btnRefresh.Enabled = true;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // With the port closed the click does nothing and shows no message.
            if (parentForm.serialPort.IsOpen)
            {
                lockButtons();
                // Cleared before sending so the reply lands in an empty list rather than after
                // stale rows.
                logData.Items.Clear();
                parentForm.SendCommand(SerialCommand.CIC_LOG_SHOW, "cic 0 log show", 5);
                unlockButtons();
            }
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            if (parentForm.serialPort.IsOpen)
            {
                // Button2 (No) is the default, so pressing Enter does not erase the log.
                if (MessageBox.Show("Are you sure you want to clear all logged volumes?", "Confirm Clearing Volumes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    lockButtons();
                    logData.Items.Clear();
                    parentForm.SendCommand(SerialCommand.CIC_LOG_ERASE, "cic 0 log erase", 5);
                    unlockButtons();
                }
            }
        }

        /// <summary>
        /// Shown fires only on the first display; because closing hides rather than disposes, later
        /// openings do not re-request the log and rely on Refresh.
        /// </summary>
        private void frmChemInjV3LiteBCO_log_Shown(object sender, EventArgs e)
        {
            if (parentForm.serialPort.IsOpen)
            {
                lockButtons();
                logData.Items.Clear();
                parentForm.SendCommand(SerialCommand.CIC_LOG_SHOW, "cic 0 log show", 5);
                unlockButtons();
            }
        }

        private void frmChemInjV3LiteBCO_log_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling keeps the instance and its list alive for every close reason; Hide makes
            // it invisible instead.
            e.Cancel = true;
            Hide();
        }

        private void exportToCSV_Click(object sender, EventArgs e)
        {
            // Clears the previous file name so an earlier export is not offered again.
            saveLogCSV.FileName = "";
            saveLogCSV.InitialDirectory = frmMain.LogsDir;
            saveLogCSV.Filter = "Comma Separated Variable (*.csv)|*.csv";
            if (saveLogCSV.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.FileStream csvStream = new System.IO.FileStream(saveLogCSV.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                    System.IO.StreamWriter csvSWriter = new System.IO.StreamWriter(csvStream);
                    // The header ends with a comma, matching the trailing comma written after
                    // every cell below.
                    csvSWriter.WriteLine("Timestamp, Accum Master Volume (qt), Target Chemical Volume (qt),");
                    foreach (ListViewItem row in logData.Items)
                    {
                        foreach (ListViewItem.ListViewSubItem col in row.SubItems)
                        {
                            // Empty cells are skipped entirely, shifting later values left; a row
                            // "t", "", "3.5" is written as "t,3.5,".
                            if (!String.IsNullOrEmpty(col.Text))
                            {
                                float floatData;
                                // TryParse uses the current culture and the output uses the
                                // invariant one, so "1,5" under a comma-decimal culture is written
                                // as "1.5".
                                if (float.TryParse(col.Text, out floatData))
                                {
                                    csvSWriter.Write(floatData.ToString(CultureInfo.InvariantCulture) + ",");
                                }
                                else
                                {
                                    csvSWriter.Write(col.Text + ",");
                                }
                            }
                        }
                        csvSWriter.WriteLine();
                    }
                    // Closing the writer flushes buffered text to the file before the underlying
                    // stream is closed.
                    csvSWriter.Close();
                    csvStream.Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to export the log: " + ex.Message, "Export to CSV", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Click, Shown and FormClosing handlers above; the three columns are in the same
        /// order as the CSV header written by the export.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmChemInjV3LiteBCO_log));
            logData = new ListView();
            columnHeader1 = new ColumnHeader();
            columnHeader2 = new ColumnHeader();
            columnHeader3 = new ColumnHeader();
            exportToCSV = new Button();
            btnClearLog = new Button();
            btnRefresh = new Button();
            saveLogCSV = new SaveFileDialog();
            SuspendLayout();
            // 
            // logData
            // 
            logData.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            logData.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3 });
            logData.GridLines = true;
            logData.HideSelection = false;
            logData.Location = new Point(11, 12);
            logData.Name = "logData";
            logData.Size = new Size(405, 133);
            logData.TabIndex = 0;
            logData.UseCompatibleStateImageBehavior = false;
            logData.View = View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Timestamp";
            columnHeader1.Width = 100;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Accum Master Vol (qt)";
            columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            columnHeader3.Text = "Target Chemical Vol (qt)";
            columnHeader3.Width = 137;
            // 
            // exportToCSV
            // 
            exportToCSV.Anchor = AnchorStyles.Left;
            exportToCSV.Location = new Point(316, 159);
            exportToCSV.Name = "exportToCSV";
            exportToCSV.Size = new Size(100, 23);
            exportToCSV.TabIndex = 5;
            exportToCSV.Text = "Export to CSV";
            exportToCSV.UseVisualStyleBackColor = true;
            exportToCSV.Click += new EventHandler(exportToCSV_Click);
            // 
            // btnClearLog
            // 
            btnClearLog.Anchor = AnchorStyles.Left;
            btnClearLog.Location = new Point(164, 159);
            btnClearLog.Name = "btnClearLog";
            btnClearLog.Size = new Size(100, 23);
            btnClearLog.TabIndex = 4;
            btnClearLog.Text = "Clear Log";
            btnClearLog.UseVisualStyleBackColor = true;
            btnClearLog.Click += new EventHandler(btnClearLog_Click);
            // 
            // btnRefresh
            // 
            btnRefresh.Anchor = AnchorStyles.None;
            btnRefresh.Location = new Point(12, 159);
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Size = new Size(100, 23);
            btnRefresh.TabIndex = 3;
            btnRefresh.Text = "Refresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            // 
            // frmChemInjV3LiteBCO_log
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(429, 194);
            Controls.Add(exportToCSV);
            Controls.Add(btnClearLog);
            Controls.Add(btnRefresh);
            Controls.Add(logData);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmChemInjV3LiteBCO_log";
            Text = "Batch History Log";
            FormClosing += new FormClosingEventHandler(frmChemInjV3LiteBCO_log_FormClosing);
            Shown += new EventHandler(frmChemInjV3LiteBCO_log_Shown);
            ResumeLayout(false);
        }
	}
}
