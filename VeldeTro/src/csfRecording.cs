/*
 * Runs a borderless WinForms dialog for the logging kept in a device's flash memory, reached over
 * Modbus. A one-second timer and the button handlers call updateRecordingModbusRegs, which reads
 * six UINT32 registers (id bounds, timestamps, status) and sets which buttons are enabled.
 * readRecord fetches one 256-byte record, in two 128-byte requests, into the shared record field.
 * btnRescan_Click walks backwards through earlier logging sequences with searchRecord and lists
 * them in the grid. A selected row limits the ids the user may type, and btnDumpRecording_Click
 * checks them, looks for a setup record, then has DumpRecording write the range as CSV.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.IO;
using System.Threading;

namespace VeldeTro
{
    /// <summary>
    /// Record ids run as a 32-bit ring: after 4294967295 they wrap to 0. Every range test here
    /// therefore has a plain branch for start &lt;= end and a wrapped branch for start &gt; end.
    /// Most methods share the record buffer, the selected-range fields and the cancelled flag
    /// rather than passing values, so the order of calls decides what those fields hold.
    /// </summary>
    public class csfRecording : Form
    {
        /// <summary>
        /// Holds the form's components; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Button cmdClose;
        public System.Windows.Forms.Button btnRescan;
        private System.Windows.Forms.GroupBox grpSelectedRange;
        private System.Windows.Forms.Label lblSelectedRangeEnd;
        private System.Windows.Forms.Label lblSelectedRangeStart;
        private System.Windows.Forms.Label lblSelectedDate;
        private System.Windows.Forms.Label lblSelectedRecordingID;
        public System.Windows.Forms.Button btnDumpRecording;
        public System.Windows.Forms.Button btnUpdateDate;
        private System.Windows.Forms.Label lblSelectedRangeEndTime;
        private System.Windows.Forms.Label lblSelectedRangeStartTime;
        /// <summary>
        /// The user may edit these two boxes to narrow the dump to part of the selected row;
        /// checkAndConvertSelectedRange parses them into selectedStartIdx and selectedEndIdx.
        /// </summary>
        private System.Windows.Forms.TextBox tbSelectedRangeEndId;
        private System.Windows.Forms.TextBox tbSelectedRangeStartId;
        /// <summary>
        /// Row 0, added first by Load and by btnRescan_Click, describes the current sequence from
        /// the register reads and is overwritten on each timer tick; rows after it are older
        /// sequences found by the rescan.
        /// </summary>
        private System.Windows.Forms.DataGridView gridRecordings;
        private System.Windows.Forms.Label lblInfo;
        public System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Label lblDataScope;
        /// <summary>
        /// The selected index picks the CSV column blocks; btnDumpRecording_Click maps indexes 0 to
        /// 3 onto growing scope_mask values, so the item order matters.
        /// </summary>
        private System.Windows.Forms.ComboBox cbxScopeSelector;
        public System.Windows.Forms.Button btnStartStop;
        public System.Windows.Forms.Button btnErase;
        private System.Windows.Forms.Label lblRecordingStatus;
        private System.Windows.Forms.Label lblClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn startID;
        private System.Windows.Forms.DataGridViewTextBoxColumn endID;
        private System.Windows.Forms.DataGridViewTextBoxColumn startDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn endDate;
        public System.Windows.Forms.Label tbTitle;

        /// <summary>
        /// Raw text of the six registers read in updateRecordingModbusRegs; the Idx fields below
        /// hold the same values parsed to uint, and the TimeStr fields hold the two timestamps as
        /// display text.
        /// </summary>
        private string recordingStatus;
        private string recordingResetId;
        private string recordingMinId;
        private string recordingMaxId;
        private string recordingResetTimeStamp;
        private string recordingMaxTimeStamp;
        private string recordingResetTimeStr;
        private string recordingMaxTimeStr;
        private uint recordingResetIdx;
        private uint recordingMinIdx;
        private uint recordingMaxIdx;
        private uint recordingResetTimeStampIdx;
        private uint recordingMaxTimeStampIdx;
        /// <summary>
        /// selectedStartIdx and selectedEndIdx are the ids typed by the user, after
        /// checkAndConvertSelectedRange; selectedRangeStartIdx and selectedRangeEndIdx are the
        /// bounds of the grid row those ids must fall in, set only through setSelectedDataSet.
        /// </summary>
        private uint selectedStartIdx;
        private uint selectedEndIdx;
        private uint selectedRangeStartIdx;
        private uint selectedRangeEndIdx;
        /// <summary>
        /// Low byte is the logging state as updateStartStopButton displays it (0 stopped, 1 active,
        /// 2 erasing, 3 fatal error, any other value no device); the next byte is an error code
        /// shown only in state 3.
        /// </summary>
        private uint recordingStatusIdx;
        /// <summary>
        /// Set by search_status_record when a record carrying RECORDING_FLAGS_SETUP_RECORD was read
        /// into status; DumpRecording then adds the setup columns.
        /// </summary>
        public bool status_record_found;
        /// <summary>
        /// Byte 2 of the last device reply that carried an error code, as read by readRecord and
        /// btnErase_Click.
        /// </summary>
        public byte modbus_error;
        /// <summary>
        /// Shared abort flag. Each button handler clears it first; btnAbort_Click, connectionCheck
        /// and failed register reads set it. The loops in readRecord, searchRecord,
        /// search_status_record, DumpRecording and btnRescan_Click stop once they see it.
        /// </summary>
        public bool cancelled;
        /// <summary>
        /// Created by StartTimer and set to null by StopTimer; the tick handler relies on that null
        /// to know whether it may restart the timer.
        /// </summary>
        private System.Windows.Forms.Timer myUpdateTimer;

        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on an explicit dispose, not from a finalizer, then lets
            // Form release the window and controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control and places it for the fixed 886 by 700 client size that WndProc
        /// and csfRecording_SizeChanged scale from, then wires the event handlers. Texts set here
        /// are defaults: csfRecording_Load replaces the combo box items and column headers and
        /// applies language texts. cmdClose has no Click handler. Its Cancel DialogResult closes
        /// the form when the form is shown modally, and as the CancelButton it also answers the Esc
        /// key.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfRecording));
            this.cmdClose = new System.Windows.Forms.Button();
            this.btnRescan = new System.Windows.Forms.Button();
            this.grpSelectedRange = new System.Windows.Forms.GroupBox();
            this.lblDataScope = new System.Windows.Forms.Label();
            this.cbxScopeSelector = new System.Windows.Forms.ComboBox();
            this.btnDumpRecording = new System.Windows.Forms.Button();
            this.btnUpdateDate = new System.Windows.Forms.Button();
            this.lblSelectedRangeEndTime = new System.Windows.Forms.Label();
            this.lblSelectedRangeStartTime = new System.Windows.Forms.Label();
            this.tbSelectedRangeEndId = new System.Windows.Forms.TextBox();
            this.tbSelectedRangeStartId = new System.Windows.Forms.TextBox();
            this.lblSelectedDate = new System.Windows.Forms.Label();
            this.lblSelectedRecordingID = new System.Windows.Forms.Label();
            this.lblSelectedRangeEnd = new System.Windows.Forms.Label();
            this.lblSelectedRangeStart = new System.Windows.Forms.Label();
            this.gridRecordings = new System.Windows.Forms.DataGridView();
            this.startID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.endDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnStartStop = new System.Windows.Forms.Button();
            this.btnErase = new System.Windows.Forms.Button();
            this.lblRecordingStatus = new System.Windows.Forms.Label();
            this.lblClose = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
            this.grpSelectedRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecordings)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.BackColor = System.Drawing.SystemColors.Window;
            this.cmdClose.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.FlatAppearance.BorderSize = 2;
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClose.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdClose.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdClose.Location = new System.Drawing.Point(677, 452);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdClose.Size = new System.Drawing.Size(187, 32);
            this.cmdClose.TabIndex = 12;
            this.cmdClose.Tag = "cmdClose";
            this.cmdClose.Text = "Close";
            this.cmdClose.UseCompatibleTextRendering = true;
            this.cmdClose.UseVisualStyleBackColor = false;
            // 
            // btnRescan
            // 
            this.btnRescan.BackColor = System.Drawing.SystemColors.Window;
            this.btnRescan.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnRescan.FlatAppearance.BorderSize = 2;
            this.btnRescan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRescan.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnRescan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRescan.Location = new System.Drawing.Point(21, 453);
            this.btnRescan.Name = "btnRescan";
            this.btnRescan.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnRescan.Size = new System.Drawing.Size(330, 32);
            this.btnRescan.TabIndex = 13;
            this.btnRescan.Tag = "btnRescanLoggings";
            this.btnRescan.Text = "Rescan Loggings";
            this.btnRescan.UseCompatibleTextRendering = true;
            this.btnRescan.UseVisualStyleBackColor = false;
            this.btnRescan.Click += new System.EventHandler(this.btnRescan_Click);
            // 
            // grpSelectedRange
            // 
            this.grpSelectedRange.Controls.Add(this.lblDataScope);
            this.grpSelectedRange.Controls.Add(this.cbxScopeSelector);
            this.grpSelectedRange.Controls.Add(this.btnDumpRecording);
            this.grpSelectedRange.Controls.Add(this.btnUpdateDate);
            this.grpSelectedRange.Controls.Add(this.lblSelectedRangeEndTime);
            this.grpSelectedRange.Controls.Add(this.lblSelectedRangeStartTime);
            this.grpSelectedRange.Controls.Add(this.tbSelectedRangeEndId);
            this.grpSelectedRange.Controls.Add(this.tbSelectedRangeStartId);
            this.grpSelectedRange.Controls.Add(this.lblSelectedDate);
            this.grpSelectedRange.Controls.Add(this.lblSelectedRecordingID);
            this.grpSelectedRange.Controls.Add(this.lblSelectedRangeEnd);
            this.grpSelectedRange.Controls.Add(this.lblSelectedRangeStart);
            this.grpSelectedRange.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpSelectedRange.Location = new System.Drawing.Point(21, 489);
            this.grpSelectedRange.Name = "grpSelectedRange";
            this.grpSelectedRange.Size = new System.Drawing.Size(843, 173);
            this.grpSelectedRange.TabIndex = 14;
            this.grpSelectedRange.TabStop = false;
            this.grpSelectedRange.Tag = "grpSelectedRange";
            this.grpSelectedRange.Text = "Selected Record Range";
            this.grpSelectedRange.UseCompatibleTextRendering = true;
            // 
            // lblDataScope
            // 
            this.lblDataScope.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblDataScope.Location = new System.Drawing.Point(291, 131);
            this.lblDataScope.Name = "lblDataScope";
            this.lblDataScope.Size = new System.Drawing.Size(268, 24);
            this.lblDataScope.TabIndex = 67;
            this.lblDataScope.Tag = "lblDataScope";
            this.lblDataScope.Text = "Data Scope in CSV File:";
            this.lblDataScope.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDataScope.UseCompatibleTextRendering = true;
            // 
            // cbxScopeSelector
            // 
            this.cbxScopeSelector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxScopeSelector.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbxScopeSelector.Items.AddRange(new object[] {
            "Mass and Mass Flow Only",
            "Mass + Volume + Flows",
            "Important Measurement Items",
            "Full Data Dump"});
            this.cbxScopeSelector.Location = new System.Drawing.Point(562, 131);
            this.cbxScopeSelector.Name = "cbxScopeSelector";
            this.cbxScopeSelector.Size = new System.Drawing.Size(264, 27);
            this.cbxScopeSelector.TabIndex = 66;
            this.cbxScopeSelector.Tag = "";
            // 
            // btnDumpRecording
            // 
            this.btnDumpRecording.BackColor = System.Drawing.SystemColors.Window;
            this.btnDumpRecording.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnDumpRecording.FlatAppearance.BorderSize = 2;
            this.btnDumpRecording.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDumpRecording.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnDumpRecording.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDumpRecording.Location = new System.Drawing.Point(19, 127);
            this.btnDumpRecording.Name = "btnDumpRecording";
            this.btnDumpRecording.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnDumpRecording.Size = new System.Drawing.Size(266, 32);
            this.btnDumpRecording.TabIndex = 65;
            this.btnDumpRecording.Tag = "btnDumpSelRange";
            this.btnDumpRecording.Text = "Dump Selected Range";
            this.btnDumpRecording.UseCompatibleTextRendering = true;
            this.btnDumpRecording.UseVisualStyleBackColor = false;
            this.btnDumpRecording.Click += new System.EventHandler(this.btnDumpRecording_Click);
            // 
            // btnUpdateDate
            // 
            this.btnUpdateDate.BackColor = System.Drawing.SystemColors.Window;
            this.btnUpdateDate.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnUpdateDate.FlatAppearance.BorderSize = 2;
            this.btnUpdateDate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdateDate.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnUpdateDate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnUpdateDate.Location = new System.Drawing.Point(610, 62);
            this.btnUpdateDate.Name = "btnUpdateDate";
            this.btnUpdateDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnUpdateDate.Size = new System.Drawing.Size(216, 55);
            this.btnUpdateDate.TabIndex = 64;
            this.btnUpdateDate.Tag = "btnUpdateDate";
            this.btnUpdateDate.Text = "Update Date / Time";
            this.btnUpdateDate.UseCompatibleTextRendering = true;
            this.btnUpdateDate.UseVisualStyleBackColor = false;
            this.btnUpdateDate.Click += new System.EventHandler(this.btnUpdateDate_Click);
            // 
            // lblSelectedRangeEndTime
            // 
            this.lblSelectedRangeEndTime.BackColor = System.Drawing.SystemColors.Info;
            this.lblSelectedRangeEndTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSelectedRangeEndTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedRangeEndTime.Location = new System.Drawing.Point(390, 92);
            this.lblSelectedRangeEndTime.Name = "lblSelectedRangeEndTime";
            this.lblSelectedRangeEndTime.Size = new System.Drawing.Size(207, 26);
            this.lblSelectedRangeEndTime.TabIndex = 63;
            this.lblSelectedRangeEndTime.Tag = "";
            this.lblSelectedRangeEndTime.Text = "1980-01-01 00:00";
            this.lblSelectedRangeEndTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSelectedRangeStartTime
            // 
            this.lblSelectedRangeStartTime.BackColor = System.Drawing.SystemColors.Info;
            this.lblSelectedRangeStartTime.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblSelectedRangeStartTime.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelectedRangeStartTime.Location = new System.Drawing.Point(390, 62);
            this.lblSelectedRangeStartTime.Name = "lblSelectedRangeStartTime";
            this.lblSelectedRangeStartTime.Size = new System.Drawing.Size(207, 26);
            this.lblSelectedRangeStartTime.TabIndex = 62;
            this.lblSelectedRangeStartTime.Tag = "";
            this.lblSelectedRangeStartTime.Text = "1980-01-01 00:00";
            this.lblSelectedRangeStartTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbSelectedRangeEndId
            // 
            this.tbSelectedRangeEndId.AllowDrop = true;
            this.tbSelectedRangeEndId.BackColor = System.Drawing.SystemColors.Window;
            this.tbSelectedRangeEndId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbSelectedRangeEndId.Location = new System.Drawing.Point(258, 90);
            this.tbSelectedRangeEndId.Margin = new System.Windows.Forms.Padding(2);
            this.tbSelectedRangeEndId.Name = "tbSelectedRangeEndId";
            this.tbSelectedRangeEndId.Size = new System.Drawing.Size(118, 27);
            this.tbSelectedRangeEndId.TabIndex = 61;
            this.tbSelectedRangeEndId.Tag = "";
            this.tbSelectedRangeEndId.Text = "!1";
            this.tbSelectedRangeEndId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbSelectedRangeStartId
            // 
            this.tbSelectedRangeStartId.AllowDrop = true;
            this.tbSelectedRangeStartId.BackColor = System.Drawing.SystemColors.Window;
            this.tbSelectedRangeStartId.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tbSelectedRangeStartId.Location = new System.Drawing.Point(258, 60);
            this.tbSelectedRangeStartId.Margin = new System.Windows.Forms.Padding(2);
            this.tbSelectedRangeStartId.Name = "tbSelectedRangeStartId";
            this.tbSelectedRangeStartId.Size = new System.Drawing.Size(118, 27);
            this.tbSelectedRangeStartId.TabIndex = 60;
            this.tbSelectedRangeStartId.Tag = "";
            this.tbSelectedRangeStartId.Text = "!0";
            this.tbSelectedRangeStartId.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSelectedDate
            // 
            this.lblSelectedDate.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSelectedDate.Location = new System.Drawing.Point(386, 24);
            this.lblSelectedDate.Name = "lblSelectedDate";
            this.lblSelectedDate.Size = new System.Drawing.Size(440, 24);
            this.lblSelectedDate.TabIndex = 58;
            this.lblSelectedDate.Tag = "lblSelectedDate";
            this.lblSelectedDate.Text = "Date / Time";
            this.lblSelectedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectedDate.UseCompatibleTextRendering = true;
            // 
            // lblSelectedRecordingID
            // 
            this.lblSelectedRecordingID.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSelectedRecordingID.Location = new System.Drawing.Point(15, 24);
            this.lblSelectedRecordingID.Name = "lblSelectedRecordingID";
            this.lblSelectedRecordingID.Size = new System.Drawing.Size(365, 24);
            this.lblSelectedRecordingID.TabIndex = 57;
            this.lblSelectedRecordingID.Tag = "lblSelectedRecordingID";
            this.lblSelectedRecordingID.Text = "Record ID";
            this.lblSelectedRecordingID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectedRecordingID.UseCompatibleTextRendering = true;
            // 
            // lblSelectedRangeEnd
            // 
            this.lblSelectedRangeEnd.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSelectedRangeEnd.Location = new System.Drawing.Point(15, 93);
            this.lblSelectedRangeEnd.Name = "lblSelectedRangeEnd";
            this.lblSelectedRangeEnd.Size = new System.Drawing.Size(238, 24);
            this.lblSelectedRangeEnd.TabIndex = 56;
            this.lblSelectedRangeEnd.Tag = "lblRangeEnd";
            this.lblSelectedRangeEnd.Text = "Range End:";
            this.lblSelectedRangeEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectedRangeEnd.UseCompatibleTextRendering = true;
            // 
            // lblSelectedRangeStart
            // 
            this.lblSelectedRangeStart.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSelectedRangeStart.Location = new System.Drawing.Point(15, 60);
            this.lblSelectedRangeStart.Name = "lblSelectedRangeStart";
            this.lblSelectedRangeStart.Size = new System.Drawing.Size(238, 24);
            this.lblSelectedRangeStart.TabIndex = 55;
            this.lblSelectedRangeStart.Tag = "lblRangeStart";
            this.lblSelectedRangeStart.Text = "Range Start:";
            this.lblSelectedRangeStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblSelectedRangeStart.UseCompatibleTextRendering = true;
            // 
            // gridRecordings
            // 
            this.gridRecordings.AllowUserToAddRows = false;
            this.gridRecordings.AllowUserToDeleteRows = false;
            this.gridRecordings.AllowUserToResizeColumns = false;
            this.gridRecordings.AllowUserToResizeRows = false;
            this.gridRecordings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRecordings.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridRecordings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRecordings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRecordings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.startID,
            this.endID,
            this.startDate,
            this.endDate});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRecordings.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridRecordings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridRecordings.GridColor = System.Drawing.SystemColors.WindowFrame;
            this.gridRecordings.Location = new System.Drawing.Point(21, 176);
            this.gridRecordings.MultiSelect = false;
            this.gridRecordings.Name = "gridRecordings";
            this.gridRecordings.ReadOnly = true;
            this.gridRecordings.RowHeadersVisible = false;
            this.gridRecordings.RowTemplate.Height = 24;
            this.gridRecordings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridRecordings.Size = new System.Drawing.Size(843, 265);
            this.gridRecordings.TabIndex = 15;
            this.gridRecordings.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRecordings_CellClick);
            this.gridRecordings.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridRecordings_CellDoubleClick);
            this.gridRecordings.SelectionChanged += new System.EventHandler(this.gridRecordings_SelectionChanged);
            // 
            // startID
            // 
            this.startID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.startID.HeaderText = "Start Record ID";
            this.startID.MinimumWidth = 160;
            this.startID.Name = "startID";
            this.startID.ReadOnly = true;
            this.startID.Width = 160;
            // 
            // endID
            // 
            this.endID.HeaderText = "End Record ID";
            this.endID.MinimumWidth = 160;
            this.endID.Name = "endID";
            this.endID.ReadOnly = true;
            // 
            // startDate
            // 
            this.startDate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.startDate.HeaderText = "Start Date / Time";
            this.startDate.MinimumWidth = 160;
            this.startDate.Name = "startDate";
            this.startDate.ReadOnly = true;
            this.startDate.Width = 160;
            // 
            // endDate
            // 
            this.endDate.HeaderText = "End Date / Time";
            this.endDate.MinimumWidth = 160;
            this.endDate.Name = "endDate";
            this.endDate.ReadOnly = true;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblInfo.Location = new System.Drawing.Point(21, 130);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(773, 41);
            this.lblInfo.TabIndex = 56;
            this.lblInfo.Tag = "lblInfoLogging";
            this.lblInfo.Text = "List of Logging Sequences in the RHE Flash Memory.\r\nPress \"Rescan Loggings\" to get a full list of all logging ranges in the RHE.";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblInfo.UseCompatibleTextRendering = true;
            // 
            // btnAbort
            // 
            this.btnAbort.BackColor = System.Drawing.SystemColors.Window;
            this.btnAbort.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnAbort.FlatAppearance.BorderSize = 2;
            this.btnAbort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAbort.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnAbort.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAbort.Location = new System.Drawing.Point(363, 452);
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnAbort.Size = new System.Drawing.Size(303, 32);
            this.btnAbort.TabIndex = 57;
            this.btnAbort.Tag = "cmdAbortActivity";
            this.btnAbort.Text = "Abort Current Activities";
            this.btnAbort.UseCompatibleTextRendering = true;
            this.btnAbort.UseVisualStyleBackColor = false;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnStartStop
            // 
            this.btnStartStop.BackColor = System.Drawing.SystemColors.Window;
            this.btnStartStop.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnStartStop.FlatAppearance.BorderSize = 2;
            this.btnStartStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStartStop.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnStartStop.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnStartStop.Location = new System.Drawing.Point(21, 59);
            this.btnStartStop.Name = "btnStartStop";
            this.btnStartStop.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnStartStop.Size = new System.Drawing.Size(285, 64);
            this.btnStartStop.TabIndex = 58;
            this.btnStartStop.Text = "Start RHE-local Logging";
            this.btnStartStop.UseCompatibleTextRendering = true;
            this.btnStartStop.UseVisualStyleBackColor = false;
            this.btnStartStop.Click += new System.EventHandler(this.btnStartStop_Click);
            // 
            // btnErase
            // 
            this.btnErase.BackColor = System.Drawing.SystemColors.Window;
            this.btnErase.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnErase.FlatAppearance.BorderSize = 2;
            this.btnErase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnErase.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnErase.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnErase.Location = new System.Drawing.Point(630, 59);
            this.btnErase.Name = "btnErase";
            this.btnErase.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnErase.Size = new System.Drawing.Size(234, 64);
            this.btnErase.TabIndex = 59;
            this.btnErase.Tag = "btnEraseLogging";
            this.btnErase.Text = "Erase Logging Flash";
            this.btnErase.UseCompatibleTextRendering = true;
            this.btnErase.UseVisualStyleBackColor = false;
            this.btnErase.Click += new System.EventHandler(this.btnErase_Click);
            // 
            // lblRecordingStatus
            // 
            this.lblRecordingStatus.BackColor = System.Drawing.SystemColors.Info;
            this.lblRecordingStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblRecordingStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecordingStatus.Location = new System.Drawing.Point(326, 59);
            this.lblRecordingStatus.Name = "lblRecordingStatus";
            this.lblRecordingStatus.Size = new System.Drawing.Size(286, 64);
            this.lblRecordingStatus.TabIndex = 63;
            this.lblRecordingStatus.Tag = "";
            this.lblRecordingStatus.Text = "Logging Device not present.";
            this.lblRecordingStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRecordingStatus.UseCompatibleTextRendering = true;
            // 
            // lblClose
            // 
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClose.Location = new System.Drawing.Point(867, 2);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 104;
            this.lblClose.Tag = "";
            this.lblClose.Text = "\uF072";
            this.lblClose.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblClose.UseCompatibleTextRendering = true;
            this.lblClose.Click += new System.EventHandler(this.lblClose_Click);
            // 
            // tbTitle
            // 
            this.tbTitle.BackColor = System.Drawing.SystemColors.Window;
            this.tbTitle.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbTitle.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(21, 32);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(773, 24);
            this.tbTitle.TabIndex = 105;
            this.tbTitle.Text = "Data Logging User Interface";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // csfRecording
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(886, 700);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.lblRecordingStatus);
            this.Controls.Add(this.btnErase);
            this.Controls.Add(this.btnStartStop);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.gridRecordings);
            this.Controls.Add(this.grpSelectedRange);
            this.Controls.Add(this.btnRescan);
            this.Controls.Add(this.cmdClose);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfRecording";
            this.ShowInTaskbar = false;
            this.Tag = "csfRecording";
            this.Text = "Data Logging User Interface";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.csfRecording_FormClosed);
            this.Load += new System.EventHandler(this.csfRecording_Load);
            this.SizeChanged += new System.EventHandler(this.csfRecording_SizeChanged);
            this.grpSelectedRange.ResumeLayout(false);
            this.grpSelectedRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecordings)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only lays out controls; all device access waits for the Load event, so orig_form below
        /// can be built without any communication.
        /// </summary>
        public csfRecording()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Previous horizontal zoom factor passed to MainWindow.MainZoomForm; each size change
        /// replaces it with the new one.
        /// </summary>
        public float zoomfactor_old = 0.9f;

        /// <summary>
        /// Draws the shared frame decoration instead of calling base.OnPaint, so Paint event
        /// handlers attached to this form are not raised.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            MainWindow.MainWindow_Decorate(this, e.Graphics, false);
        }


        /// <summary>
        /// Gives the borderless form resizable corners and a draggable title strip by answering hit
        /// tests itself. While the window is being sized, it also holds it at 886 by 700 or larger
        /// and keeps that aspect ratio.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == MainWindow.WM_NCHITTEST || m.Msg == 0x0200)
            {
                // The low 16 bits of LParam become X and the high 16 bits Y, in screen
                // coordinates; PointToClient then makes them relative to the client area.
                Point pos = new Point(unchecked((int)m.LParam.ToInt64()));
                pos = this.PointToClient(pos);

                // Corner zones are 16 by 16 pixels at the bottom right, 10 by 10 at the bottom
                // left and top left, and 16 wide by 10 high at the top right. They are tested
                // before the title strip, so a corner wins where both overlap.
                if (pos.X >= this.ClientSize.Width - 16 && pos.Y >= this.ClientSize.Height - 16)
                {
                    m.Result = (System.IntPtr)MainWindow.HTBOTTOMRIGHT;
                    return;
                }
                else if (pos.X <= 10 && pos.Y >= this.ClientSize.Height - 10)
                {
                    m.Result = (IntPtr)MainWindow.HTBOTTOMLEFT;
                    return;
                }
                else if (pos.X <= 10 && pos.Y <= 10)
                {
                    // top left corner
                    m.Result = (IntPtr)MainWindow.HTTOPLEFT;
                    return;
                }
                else if (pos.X >= this.ClientSize.Width - 16 && pos.Y <= 10)
                {
                    // top right corner
                    m.Result = (IntPtr)MainWindow.HTTOPRIGHT;
                    return;
                }
                else if (pos.Y < 32)
                {
                    m.Result = (IntPtr)MainWindow.HTCAPTION;
                    return;
                }
            }
            else if (m.Msg == MainWindow.WM_SIZING)
            {
                // LParam points to the proposed window rectangle; the values written back with
                // StructureToPtr are the ones Windows applies.
                RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
                int wid = rc.Right - rc.Left;
                int hgt = rc.Bottom - rc.Top;
                // Any proposal narrower than 886 or lower than 700 snaps to exactly 886 by 700.
                if (hgt < 700 || wid < 886)
                {
                    hgt = 700;
                    wid = 886;
                }
                else
                {
                    // Otherwise the axis with the larger factor is cut back to the smaller factor,
                    // keeping the 886:700 ratio. For 1000 by 1000, dx is about 1.129 and dy about
                    // 1.429, so the height becomes 790 and the window 1000 by 790.
                    float dy = (float)hgt / 700.0f;
                    float dx = (float)wid / 886.0f;
                    if (dy > dx)
                    {
                        hgt = (int)(700.0f * dx);
                    }
                    else
                    {
                        wid = (int)(886.0f * dy);
                    }
                }
                // Left and Top stay where they are; only Right and Bottom move to give the new
                // size.
                rc.Bottom = rc.Top + hgt;
                rc.Right = rc.Left + wid;
                Marshal.StructureToPtr(rc, m.LParam, true);
            }
            // Every message, including the adjusted sizing rectangle, still reaches the base
            // handler; only the hit-test answers return early.
            base.WndProc(ref m);
        }

        /// <summary>
        /// readRecord fills record in place and every later read overwrites it. status receives
        /// record when search_status_record finds a setup record, and DumpRecording takes the setup
        /// columns from status.
        /// </summary>
        public recording_layout record = new recording_layout();
        public recording_layout status = new recording_layout();

        /// <summary>
        /// Single-bit masks for record.flags, so one flags word can carry several; 0x8001, for
        /// example, has both SETUP_RECORD and START_AFTER_RESET set.
        /// </summary>
        public const ushort RECORDING_FLAGS_START_AFTER_RESET = 0x0001; // This is the first entry after a record_reset_coils command
        public const ushort RECORDING_FLAGS_STOPPED = 0x0002; // The device used for logging has stopped recording
        public const ushort RECORDING_FLAGS_RESTARTED = 0x0004; // The device used for logging has re-started recording
        public const ushort RECORDING_FLAGS_TIME_CHANGED = 0x0008; // Check the record_id to determine the time when the time got changed
        public const ushort RECORDING_FLAGS_TOTALIZER_RESET = 0x0010; // This is the first entry after a totalizer_reset
        public const ushort RECORDING_FLAGS_TOTALIZER_STOPPED = 0x0020; // Totalizer was stopped due to a reset command
        public const ushort RECORDING_FLAGS_SHUTDOWN_COMMANDED = 0x0040; // Totalizer was stopped because of a shutdown command
        public const ushort RECORDING_FLAGS_ZEROING_COMMANDED = 0x0080; // This is the first entry after a zeroing command.
        public const ushort RECORDING_FLAGS_SETUP_RECORD = 0x8000; // This record contains a setup item.

        /// <summary>
        /// Points to the open form from csfRecording_Load until csfRecording_FormClosed, and is
        /// null otherwise.
        /// </summary>
        public static csfRecording instance = null;
        /// <summary>
        /// Created once when the type is first used; Load and SizeChanged pass it to MainWindow's
        /// zoom helpers as the unscaled reference layout.
        /// </summary>
        public static csfRecording orig_form = new csfRecording();

        private void csfRecording_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The timer must stop when the form closes, because its tick handler reads registers
            // and writes into gridRecordings.
            StopTimer();
            instance = null;
        }

        /// <summary>
        /// Stops the timer and drops it. A second call finds null and does nothing. Exceptions are
        /// caught and dropped.
        /// </summary>
        public void StopTimer()
        {
            try
            {
                if (myUpdateTimer != null)
                {
                    myUpdateTimer.Stop();
                    myUpdateTimer = null;
                }
            }
            catch (Exception ex)
            {
                string tmps = ex.Message;
            }
        }

        /// <summary>
        /// Creates the one-second timer only when none exists, so repeated calls never add a second
        /// timer or a second Tick handler.
        /// </summary>
        public void StartTimer()
        {
            try
            {
                if (myUpdateTimer == null)
                {
                    myUpdateTimer = new System.Windows.Forms.Timer();
                    myUpdateTimer.Tick += new EventHandler(myUpdateTimer_Tick);
                    myUpdateTimer.Interval = 1000; // 1000ms = 1sec 
                    myUpdateTimer.Start(); //Timer starts functioning
                }
            }
            catch (Exception ex)
            {
                string tmps = ex.Message;
            }
        }

        /// <summary>
        /// Runs on the UI thread once a second. The timer is stopped while the work runs, so a slow
        /// read or a message box cannot let the next tick re-enter. It is restarted only if
        /// myUpdateTimer is still set, so a StopTimer call made in the meantime holds.
        /// </summary>
        public void myUpdateTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (myUpdateTimer != null)
                    myUpdateTimer.Stop(); //Timer stops functioning
                // While ModbusController.in_Reset is set, no registers are read and the grid keeps
                // its values.
                if (!ModbusController.in_Reset)
                {
                    updateRecordingModbusRegs();
                    if (gridRecordings.Rows.Count > 0)
                    {
                        // overwrite first entry with "latest" data
                        gridRecordings.Rows[0].Cells[0].Value = recordingResetId;
                        gridRecordings.Rows[0].Cells[1].Value = recordingMaxId;
                        gridRecordings.Rows[0].Cells[2].Value = recordingResetTimeStr;
                        gridRecordings.Rows[0].Cells[3].Value = recordingMaxTimeStr;
                    }
                }
                if (myUpdateTimer != null)
                    myUpdateTimer.Start(); //Timer starts functioning
            }
            catch(Exception ex)
            {
                string tmps = ex.Message;
            }
        }

        /// <summary>
        /// Matches the Win32 RECT layout, so Marshal can copy it to and from the sizing message's
        /// LParam.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;        // x position of upper-left corner
            public int Top;         // y position of upper-left corner
            public int Right;       // x position of lower-right corner
            public int Bottom;      // y position of lower-right corner
        }

        /// <summary>
        /// Returns true while Settings.Connected holds. Otherwise it warns the user, sets cancelled
        /// and closes the form, and callers in retry loops stop on false rather than trying again.
        /// </summary>
        private bool connectionCheck()
        {
            try
            {
                if (Settings.Connected)
                {
                    return true;
                }
                MessageBox.Show("Communication connection to RHE lost! Dialog box will be closed.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cancelled = true;
                Close();
                return false;
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
                return false;
            }
        }

        /// <summary>
        /// Bits of scope_mask, each adding one block of CSV columns; btnDumpRecording_Click sets
        /// scope_mask before DumpRecording reads it.
        /// </summary>
        const uint scope_mask_volume_added = 0x0001;
        const uint scope_mask_measurement_added = 0x0002;
        const uint scope_mask_remaining_data = 0x0004;
        uint scope_mask = 0;
        /// <summary>
        /// Records are 256 bytes and are read in two halves of 128; readRecord's command bytes,
        /// expected reply length and copy offsets all derive from this value.
        /// </summary>
        const uint record_size = 0x100; // this may not change!
        /// <summary>
        /// 0x20000 / 0x100 gives 512 records per block; search_status_record probes only ids that
        /// are multiples of 512.
        /// </summary>
        const uint block_size = 0x20000;
        const uint records_in_block = block_size / record_size;
        /// <summary>
        /// searchRecord tries this many ids, 26, starting from the id it is given.
        /// </summary>
        public const uint search_range = 0x1A; // must be smaller than records_in_block!
        /// <summary>
        /// Reads record id into record with the custom function 0x48, subfunction 0x20, through
        /// cscBootloader.sendCommand. Returns ComOK once the data is copied and ComCheck when the
        /// device replied with error code 4. Any other error code returns ComFail, as do a lost
        /// connection, a cancel seen before the first half, a short reply and an exception.
        /// </summary>
        private unsafe enComState readRecord(uint id, bool top_only)
        {
            try
            {
                // Bytes 3 to 6 carry the id, most significant byte first. Bytes 7 and 8 are 0 for
                // the first half and record_size / 2 for the second. Bytes 9 and 10 hold 0x0080,
                // which equals record_size / 2.
                byte[] command = new byte[13];
                command[0] = ModbusController.Address;
                command[1] = 0x48;
                command[2] = 0x20;
                command[3] = (byte)((id >> 24) & 0xFF);
                command[4] = (byte)((id >> 16) & 0xFF);
                command[5] = (byte)((id >> 8) & 0xFF);
                command[6] = (byte)((id >> 0) & 0xFF);
                command[7] = 0x00;
                command[8] = 0x00;
                command[9] = 0x00;
                command[10] = 0x80;

                // Up to four attempts, loop 0 to 3. Each failed send first checks the connection
                // and the cancel flag. If the reply was a valid frame, error code 6 lets the loop
                // try again, and any other code ends the read at once.
                int loop = 0;
                do
                {
                    // The expected reply length is 8 + 128 + 5 = 141 bytes.
                    if (cscBootloader.sendCommand(command, 8 + (int)(record_size / 2) + 5))
                    {
                        break;
                    }
                    if (!connectionCheck())
                    {
                        return enComState.ComFail;
                    }
                    if (cancelled)
                    {
                        return enComState.ComFail;
                    }
                    // Only a reply with a good CRC and more than two bytes is inspected; its byte
                    // 2 is taken as the error code.
                    if ((ModbusDriver.com_crc_ok) && (ModbusDriver.com_data_received) && ((cscBootloader.bRxBuf.Length) > 2))
                    {
                            modbus_error = cscBootloader.bRxBuf[2];
                            if ((modbus_error != 6))
                            {
                                if (modbus_error == 4)
                                {
                                    return enComState.ComCheck;
                                }
                                else
                                {
                                    return enComState.ComFail;
                                }
                            }
                    }
                    loop += 1;
                }
                while (loop <= 3);

                // Also reached after four failed attempts, in which case the buffer decides. A
                // usable reply needs at least 128 + 11 = 139 bytes, because the data starts at
                // offset 11.
                if ((cscBootloader.bRxBuf == null) || (cscBootloader.bRxBuf.Length < ((record_size / 2) + 11)))
                {
                    return enComState.ComFail;
                }

                // Pins record.byte_array so the received bytes can be written through a pointer;
                // the first half fills bytes 0 to 127.
                fixed (byte* tab = &record.byte_array)
                {
                    for (int idx = 0; idx < record_size / 2; idx++)
                    {
                        tab[idx] = cscBootloader.bRxBuf[11 + idx];
                    }
                }

                // With top_only the second 128 bytes of record still hold whatever the previous
                // read left there; only the first-half bytes are fresh.
                if (top_only)
                {
                    return enComState.ComOK;
                }

                // The same command again, now with bytes 7 and 8 set to record_size / 2 = 128 to
                // ask for the second half.
                command[7] = (byte)(((record_size / 2) >> 8) & 0xFF);
                command[8] = (byte)(((record_size / 2) >> 0) & 0xFF);
                command[9] = 0x00;
                command[10] = 0x80;

                // The same retry rules as the first request, except that the cancel flag is not
                // checked here.
                loop = 0;
                do
                {
                    if (cscBootloader.sendCommand(command, 8 + (int)(record_size / 2) + 5))
                    {
                        break;
                    }
                    if (!connectionCheck())
                    {
                        return enComState.ComFail;
                    }
                    if ((ModbusDriver.com_crc_ok) && (ModbusDriver.com_data_received) && ((cscBootloader.bRxBuf.Length) > 2))
                    {
                            modbus_error = cscBootloader.bRxBuf[2];
                            if ((modbus_error != 6))
                            {
                                if (modbus_error == 4)
                                {
                                    return enComState.ComCheck;
                                }
                                else
                                {
                                    return enComState.ComFail;
                                }
                            }
                    }
                    loop += 1;
                }
                while (loop <= 3);

                if ((cscBootloader.bRxBuf == null) || (cscBootloader.bRxBuf.Length < ((record_size / 2) + 11)))
                {
                    return enComState.ComFail;
                }

                fixed (byte* tab = &record.byte_array)
                {
                    for (int idx = 0; idx < record_size / 2; idx++)
                    {
                        // The second half fills bytes 128 to 255, again read from reply offset 11.
                        tab[((record_size / 2) + idx)] = cscBootloader.bRxBuf[11 + idx];
                    }
                }
                return enComState.ComOK;
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// Sets the shown range and its numeric bounds in one step, so the text boxes, time labels
        /// and the bounds used by checkAndConvertSelectedRange describe the same row.
        /// </summary>
        private void setSelectedDataSet(string startId, string endId, string startDate, string endDate, uint startIdx, uint endIdx)
        {
            tbSelectedRangeStartId.Text = startId;
            tbSelectedRangeEndId.Text = endId;
            lblSelectedRangeStartTime.Text = startDate;
            lblSelectedRangeEndTime.Text = endDate;
            selectedRangeStartIdx = startIdx;
            selectedRangeEndIdx = endIdx;
        }

        /// <summary>
        /// Maps the logging state in the low byte of recordingStatusIdx to the button texts, the
        /// status label and which buttons are enabled. Erase is enabled only in state 0, and Dump
        /// only in states 0 and 1.
        /// </summary>
        private void updateStartStopButton()
        {
            try
            {
                uint this_state = (recordingStatusIdx & 0xFF);
                // For recordingStatusIdx 0x0503, this_state is 3 and status_val is 5, so with the
                // default text the label reads Fatal I/O Error (0x05).
                uint status_val = ((recordingStatusIdx >> 8) & 0xFF);
                if (this_state == 0)
                {
                    String tempstr = "Start RHE-local Logging";
                    Language.LanguageGetText("btnStartStopLoggingStart", ref tempstr);
                    btnStartStop.Text = tempstr;
                    tempstr = "Logging is stopped.";
                    Language.LanguageGetText("lblRecordingStatusStopped", ref tempstr);
                    lblRecordingStatus.Text = tempstr;
                    btnErase.Enabled = true;
                    btnErase.ForeColor = System.Drawing.Color.Red;
                    btnStartStop.Enabled = true;
                    btnDumpRecording.Enabled = true;
                    btnRescan.Enabled = true;
                }
                else if (this_state == 1)
                {
                    String tempstr = "Stop RHE-local Logging";
                    Language.LanguageGetText("btnStartStopLoggingStop", ref tempstr);
                    btnStartStop.Text = tempstr;
                    tempstr = "Logging is active.";
                    Language.LanguageGetText("lblRecordingStatusRunning", ref tempstr);
                    lblRecordingStatus.Text = tempstr;
                    btnErase.Enabled = false;
                    btnErase.ForeColor = System.Drawing.SystemColors.ControlText;
                    btnStartStop.Enabled = true;
                    btnDumpRecording.Enabled = true;
                    btnRescan.Enabled = true;
                }
                else if (this_state == 2)
                {
                    String tempstr = "Start RHE-local Logging";
                    Language.LanguageGetText("btnStartStopLoggingStart", ref tempstr);
                    btnStartStop.Text = tempstr;
                    tempstr = "Flash Erase started.";
                    Language.LanguageGetText("lblRecordingStatusErasing", ref tempstr);
                    lblRecordingStatus.Text = tempstr;
                    btnErase.Enabled = false;
                    btnErase.ForeColor = System.Drawing.SystemColors.ControlText;
                    btnStartStop.Enabled = true;
                    btnDumpRecording.Enabled = false;
                    btnRescan.Enabled = true;
                }
                else if (this_state == 3)
                {
                    String tempstr;
                    tempstr = "Fatal I/O Error (0x{0}).";
                    Language.LanguageGetText("lblRecordingStatusFatal", ref tempstr);
                    lblRecordingStatus.Text = string.Format(tempstr, status_val.ToString("X2"));
                    lblRecordingStatus.ForeColor = System.Drawing.Color.Red;
                    btnErase.ForeColor = System.Drawing.SystemColors.ControlText;
                    btnErase.Enabled = false;
                    tempstr = "Start RHE-local Logging";
                    Language.LanguageGetText("btnStartStopLoggingStart", ref tempstr);
                    btnStartStop.Text = tempstr;
                    btnStartStop.Enabled = false;
                    btnDumpRecording.Enabled = false;
                    btnRescan.Enabled = false;
                }
                else
                {
                    String tempstr = "Logging Device not present.";
                    Language.LanguageGetText("lblRecordingStatusNoDev", ref tempstr);
                    lblRecordingStatus.Text = tempstr;
                    lblRecordingStatus.ForeColor = System.Drawing.Color.Red;
                    btnErase.ForeColor = System.Drawing.SystemColors.ControlText;
                    btnErase.Enabled = false;
                    tempstr = "Start RHE-local Logging";
                    Language.LanguageGetText("btnStartStopLoggingStart", ref tempstr);
                    btnStartStop.Text = tempstr;
                    btnStartStop.Enabled = false;
                    btnDumpRecording.Enabled = false;
                    btnRescan.Enabled = false;
                }
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        /// <summary>
        /// Reads six UINT32 registers, 0x4034 to 0x403E in steps of 2, and stops at the first
        /// failure. On failure it warns the user, sets cancelled and closes the form without
        /// touching the numeric fields. On success it parses every value, formats both timestamps
        /// and refreshes the buttons.
        /// </summary>
        private void updateRecordingModbusRegs()
        {
            try
            {
                // The reads run in this order: min id, max id, reset id, reset timestamp, max
                // timestamp, status, each into its own out string.
                enComState state = ModbusController.SendGetValue(0x4034, 4, "1", "UINT32", "", out recordingMinId, this);
                if (state == enComState.ComOK)
                {
                    state = ModbusController.SendGetValue(0x4036, 4, "1", "UINT32", "", out recordingMaxId, this);
                }
                if (state == enComState.ComOK)
                {
                    state = ModbusController.SendGetValue(0x4038, 4, "1", "UINT32", "", out recordingResetId, this);
                }
                if (state == enComState.ComOK)
                {
                    state = ModbusController.SendGetValue(0x403A, 4, "1", "UINT32", "", out recordingResetTimeStamp, this);
                }
                if (state == enComState.ComOK)
                {
                    state = ModbusController.SendGetValue(0x403C, 4, "1", "UINT32", "", out recordingMaxTimeStamp, this);
                }
                if (state == enComState.ComOK)
                {
                    state = ModbusController.SendGetValue(0x403E, 4, "1", "UINT32", "", out recordingStatus, this);
                }
                if (state != enComState.ComOK)
                {
                    MessageBox.Show("Communication Error", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cancelled = true;
                    Close();
                    return;
                }
                // The Idx fields feed the range checks, the searches and the button states; the
                // strings are what the grid and the range boxes show.
                this.recordingStatusIdx = (uint)Utils.ConvertToDouble(this.recordingStatus);
                this.recordingResetIdx = (uint)Utils.ConvertToDouble(this.recordingResetId);
                this.recordingMaxIdx = (uint)Utils.ConvertToDouble(this.recordingMaxId);
                this.recordingMinIdx = (uint)Utils.ConvertToDouble(this.recordingMinId);
                this.recordingResetTimeStampIdx = (uint)Utils.ConvertToDouble(this.recordingResetTimeStamp);
                this.recordingMaxTimeStampIdx = (uint)Utils.ConvertToDouble(this.recordingMaxTimeStamp);
                Utils.TimeStampToStr(this.recordingResetTimeStampIdx, out this.recordingResetTimeStr);
                Utils.TimeStampToStr(this.recordingMaxTimeStampIdx, out this.recordingMaxTimeStr);
                updateStartStopButton();
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        /// <summary>
        /// Tells whether id lies in the device's live ring of ids. With min 0xFFFFFF00 and max
        /// 0x100 the ring has wrapped, so 5 and 0xFFFFFF80 pass and 0x1000 fails. Without a wrap,
        /// both bounds are inclusive.
        /// </summary>
        private bool checkIdRange(uint id)
        {
            if (this.recordingMaxIdx < this.recordingMinIdx)
            {
                if ((id <= this.recordingMaxIdx) || (id >= this.recordingMinIdx))
                {
                    return true;
                }
            }
            else if ((id <= this.recordingMaxIdx) && (id >= this.recordingMinIdx))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks for a readable record starting at id, moving one id at a time down or up, and
        /// tries search_range ids in all. On success id is left at the found id and record holds
        /// that id's first half. On failure it returns false.
        /// </summary>
        private bool searchRecord(ref uint id, bool downwards)
        {
            try
            {
                uint now;
                if (downwards)
                {
                    // The stop value lies 26 ids away: id 100 searched downwards tries 100 down to
                    // 75 and stops when id reaches 74. uint arithmetic lets the search step across
                    // 0 and 4294967295.
                    now = id - search_range;
                }
                else
                { 
                    now = id + search_range;
                }
                do
                {
                    if (cancelled)
                    {
                        return false;
                    }
                    // checkIdRange is tested first, so ids outside the live ring are never
                    // requested from the device, and only the first half of each record is read.
                    if (checkIdRange(id) && readRecord(id, true) == enComState.ComOK)
                    {
                        return true;
                    }
                    if (downwards)
                    {
                        id = id - 1;
                    }
                    else
                    {
                        id = id + 1;
                    }
                }
                while (id != now);
                return false;
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
                return false;
            }
        }

        /// <summary>
        /// Checks the typed ids and stores them in selectedStartIdx and selectedEndIdx; each
        /// failure shows a message and returns false. Both must be integers no larger than
        /// 4294967295 and lie inside the selected grid row. The row is read as plain or wrapped
        /// depending on whether selectedRangeStartIdx &lt;= selectedRangeEndIdx.
        /// </summary>
        private bool checkAndConvertSelectedRange()
        {
            if ((Utils.IsNumeric(tbSelectedRangeStartId.Text) != enStringType.TypeInt) || (Utils.IsNumeric(tbSelectedRangeEndId.Text) != enStringType.TypeInt))
            {
                String tempstr = "Record Ids of selected range must be numeric!";
                Language.LanguageGetText("textRecNumeric", ref tempstr);
                MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            double temp = Utils.ConvertToDouble(tbSelectedRangeStartId.Text);
            double te2 = Utils.ConvertToDouble(tbSelectedRangeEndId.Text);
            if ((temp > (double)0xFFFFFFFF) || (te2 > (double)0xFFFFFFFF))
            {
                String tempstr = "Record Ids must be in the range from 0 to 4294967295!\nThereafter, the Ids wrap to 0.";
                Language.LanguageGetText("textRecLimit", ref tempstr);
                MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // The casts happen only after the upper-limit test passed, so values up to 0xFFFFFFFF
            // keep their value.
            selectedStartIdx = (uint)(temp);
            selectedEndIdx = (uint)(te2);
            // Plain row, for example 100 to 500: 150 to 400 passes, 400 to 150 fails the order
            // test, 50 to 400 fails the start test, and 150 to 600 fails the end test. Equal ids
            // pass here; btnDumpRecording_Click rejects them.
            if (selectedRangeStartIdx <= selectedRangeEndIdx)
            {
                if (selectedEndIdx < selectedStartIdx)
                {
                    String tempstr = "End id of selected range must larger than the start id!";
                    Language.LanguageGetText("textEndLarger", ref tempstr);
                    MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((selectedStartIdx < selectedRangeStartIdx))
                {
                    String tempstr = "Start id must be larger than {0}!\nOr select another range in the table above.";
                    Language.LanguageGetText("textStartLarger", ref tempstr);
                    MessageBox.Show(string.Format(tempstr, selectedRangeStartIdx.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((selectedEndIdx > selectedRangeEndIdx))
                {
                    String tempstr = "End id must be smaller than or equal to {0}!\nOr select another range in the table above.";
                    Language.LanguageGetText("textEndSmaller", ref tempstr);
                    MessageBox.Show(string.Format(tempstr, selectedRangeEndIdx.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            else // wrapped
            {
                // Wrapped row, for example 4294967000 to 200. The first test rejects only when all
                // three parenthesised groups hold; start 4294967100 with end 100 makes the third
                // group false, so it passes. The next two tests reject a start or an end that
                // falls in the gap between 200 and 4294967000.
                if (((selectedStartIdx < selectedRangeStartIdx) || (selectedEndIdx < selectedStartIdx)) && ((selectedStartIdx >= selectedRangeEndIdx) || (selectedEndIdx < selectedStartIdx)) &&
                    ((selectedStartIdx < selectedRangeStartIdx) || (selectedEndIdx > selectedRangeEndIdx)))
                {
                    String tempstr = "(Wrapped) End id of selected range must larger than the start id! Wrapping occurs at Id 4294967295.";
                    Language.LanguageGetText("textEndLargerWrap", ref tempstr);
                    MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((selectedStartIdx < selectedRangeStartIdx) && (selectedStartIdx > selectedRangeEndIdx))
                {
                    String tempstr = "Start id must be in the range from {0} to 4294967295 or from 0 to {1}!\nOr select another range in the table above.";
                    Language.LanguageGetText("textStartLargerWrap", ref tempstr);
                    MessageBox.Show(string.Format(tempstr, selectedRangeStartIdx.ToString(), selectedRangeEndIdx.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if ((selectedEndIdx < selectedRangeStartIdx) && (selectedEndIdx > selectedRangeEndIdx))
                {
                    String tempstr = "End id must be in the range from {0} to 4294967295 or from 0 to {1}!\nOr select another range in the table above.";
                    Language.LanguageGetText("textEndRangeWrap", ref tempstr);
                    MessageBox.Show(string.Format(tempstr, selectedRangeStartIdx.ToString(), selectedRangeEndIdx.ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the first selected row whose four cells all have values into the selected-range
        /// fields through setSelectedDataSet. The ids are parsed from the cell text, so rows must
        /// hold numeric id strings.
        /// </summary>
        private void gridRecordings_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < gridRecordings.RowCount; i++)
                {
                    if (gridRecordings.Rows[i].Selected)
                    {
                        // Cells are checked for presence and a non-null value before ToString is
                        // called, so a row that is not fully filled is skipped.
                        if ((gridRecordings.Rows[i].Cells.Count >= 4) && (gridRecordings.Rows[i].Cells[0] != null) && (gridRecordings.Rows[i].Cells[1] != null) && (gridRecordings.Rows[i].Cells[2] != null) && (gridRecordings.Rows[i].Cells[3] != null)
                            && (gridRecordings.Rows[i].Cells[0].Value != null) && (gridRecordings.Rows[i].Cells[1].Value != null) && (gridRecordings.Rows[i].Cells[2].Value != null) && (gridRecordings.Rows[i].Cells[3].Value != null))
                        {
                            string startId = gridRecordings.Rows[i].Cells[0].Value.ToString();
                            string endId = gridRecordings.Rows[i].Cells[1].Value.ToString();
                            string startDate = gridRecordings.Rows[i].Cells[2].Value.ToString();
                            string endDate = gridRecordings.Rows[i].Cells[3].Value.ToString();
                            uint startIdx = (uint)(Utils.ConvertToDouble(startId));
                            uint endIdx = (uint)(Utils.ConvertToDouble(endId));
                            setSelectedDataSet(startId, endId, startDate, endDate, startIdx, endIdx);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Prepares the form's first view in order: colours, language texts, combo and header
        /// texts, zoom, a register read, and row 0 with the current sequence. The update timer
        /// starts last, so the first tick comes after row 0 exists.
        /// </summary>
        private void csfRecording_Load(object sender, EventArgs e)
        {
            try
            {
                instance = this;

                // Applies MainWindow's colour scheme to the form and to each control, replacing
                // the colours set in InitializeComponent.
                this.BackColor = MainWindow.Quabevel_backcolor;

                tbTitle.BackColor = MainWindow.Quabevel_backcolor;
                tbTitle.ForeColor = MainWindow.Quabevel_color;
                lblClose.BackColor = MainWindow.Quabevel_backcolor;
                lblClose.ForeColor = MainWindow.Quabevel_color;
                cmdClose.BackColor = MainWindow.Quabevel_backcolor;
                cmdClose.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnRescan.BackColor = MainWindow.Quabevel_backcolor;
                btnRescan.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnDumpRecording.BackColor = MainWindow.Quabevel_backcolor;
                btnDumpRecording.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnUpdateDate.BackColor = MainWindow.Quabevel_backcolor;
                btnUpdateDate.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnAbort.BackColor = MainWindow.Quabevel_backcolor;
                btnAbort.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnStartStop.BackColor = MainWindow.Quabevel_backcolor;
                btnStartStop.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                btnErase.BackColor = MainWindow.Quabevel_backcolor;
                btnErase.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
                grpSelectedRange.BackColor = MainWindow.Quabevel_backcolor;
                lblSelectedRangeEnd.BackColor = MainWindow.Quabevel_backcolor;
                lblSelectedRangeStart.BackColor = MainWindow.Quabevel_backcolor;
                lblSelectedDate.BackColor = MainWindow.Quabevel_backcolor;
                lblSelectedRecordingID.BackColor = MainWindow.Quabevel_backcolor;
                lblInfo.BackColor = MainWindow.Quabevel_backcolor;
                lblDataScope.BackColor = MainWindow.Quabevel_backcolor;
                gridRecordings.BackColor = MainWindow.Quabevel_backcolor;
                cbxScopeSelector.BackColor = MainWindow.Quabevel_backcolor;
                tbSelectedRangeStartId.BackColor = MainWindow.Quabevel_backcolor;
                tbSelectedRangeEndId.BackColor = MainWindow.Quabevel_backcolor;

                // Applies translated texts to the controls, then copies the form text into the
                // title label.
                Language.LanguageGetControlTexts(this);
                tbTitle.Text = this.Text;

                // All entries form one semicolon-separated string so one translation can replace
                // them all; the order must stay as btnDumpRecording_Click maps index to scope.
                String tempstr = "Mass and Mass Flow Only;Mass + Volume + Flows;Important Measurement Items;Full Data Dump";
                Language.LanguageGetText("cbxFunctionSelectorTexts", ref tempstr);
                string[] cbxFunctionSelectorTexts = tempstr.Split(new char[] { ';' });
                cbxScopeSelector.Items.Clear();
                cbxScopeSelector.Items.AddRange(cbxFunctionSelectorTexts); // Fill combo box

                tempstr = "Start Record ID;End Record ID;Start Date / Time;End Date / Time";
                Language.LanguageGetText("grdLoggingTable", ref tempstr);
                string[] grdLoggingTable = tempstr.Split(new char[] { ';' });
                // Only as many headers as the string supplies are replaced; any further column
                // keeps its existing text.
                for (int i = 0; i < gridRecordings.Columns.Count; i++)
                {
                    if (i < grdLoggingTable.Length)
                    {
                        gridRecordings.Columns[i].HeaderText = grdLoggingTable[i];
                    }
                }

                // Scales this form's controls against orig_form at factor 1.
                MainWindow.MainZoomControls(this, orig_form, 1.0f, 1.0f);

                cancelled = false;

                // The selected range starts out as the current sequence, from the reset id up to
                // the max id.
                gridRecordings.Rows.Clear();
                updateRecordingModbusRegs();
                setSelectedDataSet(recordingResetId, recordingMaxId, recordingResetTimeStr, recordingMaxTimeStr, recordingResetIdx, recordingMaxIdx);
                Utils.DataGridViewClear(gridRecordings, true, this);
                gridRecordings.Rows.Add(recordingResetId, recordingMaxId, recordingResetTimeStr, recordingMaxTimeStr);
                // Clears any highlight the add may have set on row 0, leaving the range set above
                // until the user clicks a row.
                if (gridRecordings.Rows.Count > 0)
                {
                    gridRecordings.Rows[0].Selected = false;
                }
                cbxScopeSelector.SelectedIndex = 0;
                cbxScopeSelector.Update();

                Utils.doLORVILIALogin();
                StartTimer();

            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Sets status to the first setup record found for startIdx..endIdx. It reads startIdx in
        /// full, then the first record of each 512-id block after it. It stops at the first setup
        /// record, at the range end, or on cancel. The caller must clear status_record_found first,
        /// because this method only ever sets it.
        /// </summary>
        private void search_status_record(uint startIdx, uint endIdx)
        {
            try
            {
                if (readRecord(startIdx, false) == enComState.ComOK)
                {
                    if ((record.flags & RECORDING_FLAGS_SETUP_RECORD) > 0)
                    {
                        status_record_found = true;
                        status = record;
                        return;
                    }
                }
                // i starts at the next multiple of 512 above startIdx, and j is the multiple of
                // 512 just past endIdx's block. For 1000 to 3000, i runs 1024, 1536, 2048, 2560
                // and stops at j = 3072. The mask clears the low 9 bits, and uint wrap lets a
                // wrapped range pass through 0.
                for (uint i = (startIdx + records_in_block) & (0xFFFFFFFF - (records_in_block - 1)), j = (endIdx & (0xFFFFFFFF - (records_in_block - 1))) + records_in_block; i != j; i = i + records_in_block)
                {
                    // In a plain range, any i outside startIdx..endIdx stops the scan; in a
                    // wrapped range, an i that falls into the gap between endIdx and startIdx
                    // stops it.
                    if (startIdx <= endIdx)
                    {
                        if (i < startIdx)
                        {
                            break;
                        }
                        if (i > endIdx)
                        {
                            break;
                        }
                    }
                    else
                    {
                        if ((i < startIdx) && (i > endIdx))
                        {
                            break;
                        }
                    }
                    if (cancelled)
                    {
                        break;
                    }
                    if (readRecord(i, false) == enComState.ComOK)
                    {
                        if ((record.flags & RECORDING_FLAGS_SETUP_RECORD) > 0)
                        {
                            status_record_found = true;
                            status = record;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                new LorsaTro(e, this);
            }
        }

        /// <summary>
        /// Writes three header rows, then one line for each readable non-setup record from startIdx
        /// to endIdx, into filename. The headers and each data line are built from the same blocks
        /// in the same order, gated by scope_mask and status_record_found. A column added to one of
        /// the four places must be added to all four to keep the cells aligned.
        /// </summary>
        private void DumpRecording(String filename, uint startIdx, uint endIdx)
        {
            try
            {
                // Starting unit codes and labels; the lookups below, keyed 0x6100 to 0x610C,
                // replace them with the units the firmware reports.
                ushort unit_temp = 1001;
                ushort unit_pressure = 1136;
                ushort unit_volume = 1024;
                ushort unit_volumeflow = 1348;
                ushort unit_mass = 1088;
                ushort unit_massflow = 1323;
                ushort unit_density = 1097;
                string unit_temp_s = "°C";
                string unit_mass_s = "kg";
                string unit_volume_s = "m³";
                string unit_pressure_s = "hPa";
                string unit_volumeflow_s = "m³/min";
                string unit_massflow_s = "kg/min";
                string unit_density_s = "kg/m³";

                Units.ActualFWUnitVals.TryGetValue(0x6100, out unit_temp);
                Units.ActualFWUnitVals.TryGetValue(0x6102, out unit_pressure);
                Units.ActualFWUnitVals.TryGetValue(0x610C, out unit_volume);
                Units.ActualFWUnitVals.TryGetValue(0x6104, out unit_mass);
                Units.ActualFWUnitVals.TryGetValue(0x6106, out unit_massflow);
                Units.ActualFWUnitVals.TryGetValue(0x6108, out unit_density);
                Units.ActualFWUnitVals.TryGetValue(0x610A, out unit_volumeflow);

                Units.ActualFWUnits.TryGetValue(0x6100, out unit_temp_s);
                Units.ActualFWUnits.TryGetValue(0x6102, out unit_pressure_s);
                Units.ActualFWUnits.TryGetValue(0x610C, out unit_volume_s);
                Units.ActualFWUnits.TryGetValue(0x6104, out unit_mass_s);
                Units.ActualFWUnits.TryGetValue(0x6106, out unit_massflow_s);
                Units.ActualFWUnits.TryGetValue(0x6108, out unit_density_s);
                Units.ActualFWUnits.TryGetValue(0x610A, out unit_volumeflow_s);

                // Shows a progress animation for the whole dump; both the normal path and the
                // catch stop it.
                csfProgressAnimation.progressStart("Dump RHE Logging", 60 * 2000, true);
                // Code page 1252 stores °, ³ and ² as single bytes; false makes the writer
                // overwrite an existing file.
                using (StreamWriter file1 = new StreamWriter(filename, false, System.Text.Encoding.GetEncoding(1252)))
                {
                    // The setup columns are filled on the first data line only; this flag records
                    // that they have been written.
                    bool load_setup_data = false;
                    file1.Write("Name" + Settings.csv_delimiter + "Recording Id" + Settings.csv_delimiter + "Flags" + Settings.csv_delimiter + "Date/Time");
                    file1.Write(Settings.csv_delimiter + "ErrorStatus" + Settings.csv_delimiter + "SoftError" + Settings.csv_delimiter + "Warnings" + Settings.csv_delimiter + "InfoStatus"); // General Status & Extended Status
                    file1.Write(Settings.csv_delimiter + "TotInvenMassNet" + Settings.csv_delimiter + "TotalMassFwd" + Settings.csv_delimiter + "TotalMassRev" + Settings.csv_delimiter + "SecTotNetMass" + Settings.csv_delimiter + "MassFlowRateModbus"); // Mass and Mass Flow
                    if ((scope_mask & scope_mask_volume_added) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "TotInvenVolNet" + Settings.csv_delimiter + "TotalVolFwd" + Settings.csv_delimiter + "TotalVolRev" + Settings.csv_delimiter + "SecTotVolMass" + Settings.csv_delimiter + "VolFlowRateModbus" + Settings.csv_delimiter + "DenComp" + Settings.csv_delimiter + "StdDensity" + Settings.csv_delimiter + "CutMainMass" + Settings.csv_delimiter + "VolPercentMainSubstance"); // Volume and Density
                    }
                    if ((scope_mask & scope_mask_measurement_added) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "AdcTubeMeanTemp" + Settings.csv_delimiter + "AdcTorBarMeanTemp" + Settings.csv_delimiter + "OnBrdTemp" + Settings.csv_delimiter + "PrsMean");  // Temp and Pressure
                    }
                    if ((scope_mask & scope_mask_remaining_data) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "SensorFrequency" + Settings.csv_delimiter + "AnOutputStage" + Settings.csv_delimiter + "AnInputLeftCoil" + Settings.csv_delimiter + "AnInputRightCoil" + Settings.csv_delimiter + "DriveGain" + Settings.csv_delimiter + "DriveCurrentmA" + Settings.csv_delimiter + "DigiOutChAlmStateA" + Settings.csv_delimiter + "DigiOutChAlmStateB" + Settings.csv_delimiter + "DigiOutChAlmState3" + Settings.csv_delimiter + "DigiOutChAlmState4"); // General State
                        file1.Write(Settings.csv_delimiter + "DIMirror1" + Settings.csv_delimiter + "DIMirror2" + Settings.csv_delimiter + "CurrOut1" + Settings.csv_delimiter + "CurrOut2" + Settings.csv_delimiter + "ZeroPointPhase" + Settings.csv_delimiter + "MassFlowNoCutOff" + Settings.csv_delimiter + "DriveEfficiency"); // General State 2
                    }
                    if (status_record_found == true)
                    {
                        file1.Write(Settings.csv_delimiter + "SensorType" + Settings.csv_delimiter + "SW-Installation" + Settings.csv_delimiter + "RHEType" + Settings.csv_delimiter + "FreqFilNoSamples"); // Device
                        file1.Write(Settings.csv_delimiter + "OutputCtlTargetPickup" + Settings.csv_delimiter + "OutputCtlIntegralTarget" + Settings.csv_delimiter + "OutputCtlPropFactor"); // Control
                        file1.Write(Settings.csv_delimiter + "OutputCtlIntFactor" + Settings.csv_delimiter + "OutputCtlDiffFactor" + Settings.csv_delimiter + "OutputCtlPhaseOffset"); // Control
                        file1.Write(Settings.csv_delimiter + "PhsFlwDirConfig" + Settings.csv_delimiter + "PhsDSPMethod" + Settings.csv_delimiter + "PhsFilNoSamples"); // Phase
                        file1.Write(Settings.csv_delimiter + "FlowFilterDisplayTau" + Settings.csv_delimiter + "FlowFilterFreqTau" + Settings.csv_delimiter + "FlowFilterModbusTau"); // Sample Rates
                        file1.Write(Settings.csv_delimiter + "MsFlwTubeRefTemp" + Settings.csv_delimiter + "MsFlwTorBarRefTemp" + Settings.csv_delimiter + "s10"); // Mass
                        file1.Write(Settings.csv_delimiter + "s01" + Settings.csv_delimiter + "MassFlowKFactor" + Settings.csv_delimiter + "MassFlowCutOffLimit"); // Mass
                        file1.Write(Settings.csv_delimiter + "TempCorSTD" + Settings.csv_delimiter + "dnsConfig" + Settings.csv_delimiter + "DenCalcMode"); // Density
                        file1.Write(Settings.csv_delimiter + "DnsTubeRefTemp" + Settings.csv_delimiter + "DnsTorBarRefTemp" + Settings.csv_delimiter + "u10"); // Density
                        file1.Write(Settings.csv_delimiter + "u01" + Settings.csv_delimiter + "dnsLowDensityCalPoint" + Settings.csv_delimiter + "dnsLowDensityFrequency"); // Density
                        file1.Write(Settings.csv_delimiter + "dnsHighDensityCalPoint" + Settings.csv_delimiter + "dnsHighDensityFrequency" + Settings.csv_delimiter + "VolFlwNorDens"); // Density
                        file1.Write(Settings.csv_delimiter + "dnsRefTmpNorDns" + Settings.csv_delimiter + "dnsTmpCoeff" + Settings.csv_delimiter + "DenMainSubstance"); // Volume
                        file1.Write(Settings.csv_delimiter + "DenAddSubstance" + Settings.csv_delimiter + "TempConfig" + Settings.csv_delimiter + "AdcTubeFilNoSamples"); // Temperature
                        file1.Write(Settings.csv_delimiter + "AdcTorBarFilNoSamples" + Settings.csv_delimiter + "AdcTubeOffset" + Settings.csv_delimiter + "AdcTorBarOffset"); // Temperature
                        file1.Write(Settings.csv_delimiter + "AdcTubeCalOffset" + Settings.csv_delimiter + "AdcTubeCalGain" + Settings.csv_delimiter + "AdcTorBarCalOffset"); // Temperature
                        file1.Write(Settings.csv_delimiter + "AdcTorBarCalGain" + Settings.csv_delimiter + "PressureCalcConfig" + Settings.csv_delimiter + "AdcFilNoSamples"); // Temperature
                        file1.Write(Settings.csv_delimiter + "PrsValMin" + Settings.csv_delimiter + "PrsValMax" + Settings.csv_delimiter + "PrsOffset"); // Pressure
                        file1.Write(Settings.csv_delimiter + "PrsExternalInitial" + Settings.csv_delimiter + "AdcCalOffset" + Settings.csv_delimiter + "AdcCalGain"); // Pressure
                        file1.Write(Settings.csv_delimiter + "DnsValMin" + Settings.csv_delimiter + "DnsValMax" + Settings.csv_delimiter + "variancePhase"); // Pressure
                        file1.Write(Settings.csv_delimiter + "variancePeriod" + Settings.csv_delimiter + "ZeroingTimeStamp" + Settings.csv_delimiter + "ZeroingNumberOfSamples"); // Pressure
                    }
                    file1.WriteLine();
                    // The second header row lists the register behind each column; the three empty
                    // cells after the label cover Recording Id, Flags and Date/Time.
                    file1.Write("Modbus Adress" + Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter); // Name, Recording Id, Flags
                    file1.Write(Settings.csv_delimiter + "0x401A" + Settings.csv_delimiter + "0x401C" + Settings.csv_delimiter + "0x401E" + Settings.csv_delimiter + "0x4020"); // General & Extended Status
                    file1.Write(Settings.csv_delimiter + "0x4B04" + Settings.csv_delimiter + "0x4B00" + Settings.csv_delimiter + "0x4B08" + Settings.csv_delimiter + "0x4B2C" + Settings.csv_delimiter + "0x4908"); // Mass and Mass Flow
                    if ((scope_mask & scope_mask_volume_added) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "0x4B06" + Settings.csv_delimiter + "0x4B02" + Settings.csv_delimiter + "0x4B02" + Settings.csv_delimiter + "0x4B30" + Settings.csv_delimiter + "0x4A06" + Settings.csv_delimiter + "0x4806" + Settings.csv_delimiter + "0x480A" + Settings.csv_delimiter + "0x480E" + Settings.csv_delimiter + "0x480C"); // Volume and Density
                    }
                    if ((scope_mask & scope_mask_measurement_added) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "0x4500" + Settings.csv_delimiter + "0x4502" + Settings.csv_delimiter + "0x4504" + Settings.csv_delimiter + "0x4606"); // Temp and Pressure
                    }
                    if ((scope_mask & scope_mask_remaining_data) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "0x4206" + Settings.csv_delimiter + "0x4400" + Settings.csv_delimiter + "0x4404" + Settings.csv_delimiter + "0x4406" + Settings.csv_delimiter + "0x440E" + Settings.csv_delimiter + "0x440C" + Settings.csv_delimiter + "0x4D04" + Settings.csv_delimiter + "0x4D06" + Settings.csv_delimiter + "0x4E04" + Settings.csv_delimiter + "0x4E06"); // General State
                        file1.Write(Settings.csv_delimiter + "0x4F02" + Settings.csv_delimiter + "0x4F04" + Settings.csv_delimiter + "0x4C00" + Settings.csv_delimiter + "0x4C02" + Settings.csv_delimiter + "0x671A" + Settings.csv_delimiter + "0x490A" + Settings.csv_delimiter + "0x4416"); // General State 2
                    }
                    if (status_record_found == true)
                    {
                        file1.Write(Settings.csv_delimiter + "0x601A" + Settings.csv_delimiter + "0x6084-0x6090" + Settings.csv_delimiter + "0x608E" + Settings.csv_delimiter + "0x6208"); // Device
                        file1.Write(Settings.csv_delimiter + "0x640A" + Settings.csv_delimiter + "0x640C" + Settings.csv_delimiter + "0x640E"); // Control
                        file1.Write(Settings.csv_delimiter + "0x6410" + Settings.csv_delimiter + "0x6412" + Settings.csv_delimiter + "0x6414"); // Control
                        file1.Write(Settings.csv_delimiter + "0x6308" + Settings.csv_delimiter + "0x636C" + Settings.csv_delimiter + "0x630A"); // Phase
                        file1.Write(Settings.csv_delimiter + "0x6366" + Settings.csv_delimiter + "0x6368" + Settings.csv_delimiter + "0x636A"); // Sample Rates
                        file1.Write(Settings.csv_delimiter + "0x690A" + Settings.csv_delimiter + "0x690C" + Settings.csv_delimiter + "0x6910"); // Mass
                        file1.Write(Settings.csv_delimiter + "0x6912" + Settings.csv_delimiter + "0x6922" + Settings.csv_delimiter + "0x6924"); // Mass
                        file1.Write(Settings.csv_delimiter + "0x693A" + Settings.csv_delimiter + "0x6800" + Settings.csv_delimiter + "0x683A"); // Density
                        file1.Write(Settings.csv_delimiter + "0x6816" + Settings.csv_delimiter + "0x6826" + Settings.csv_delimiter + "0x6828"); // Density
                        file1.Write(Settings.csv_delimiter + "0x680E" + Settings.csv_delimiter + "0x6810" + Settings.csv_delimiter + "0x6814"); // Density
                        file1.Write(Settings.csv_delimiter + "0x682A" + Settings.csv_delimiter + "0x682C" + Settings.csv_delimiter + "0x6832"); // Density
                        file1.Write(Settings.csv_delimiter + "0x6834" + Settings.csv_delimiter + "0x6836" + Settings.csv_delimiter + "0x683C"); // Density
                        file1.Write(Settings.csv_delimiter + "0x683E" + Settings.csv_delimiter + "0x6500" + Settings.csv_delimiter + "0x6516"); // Volume
                        file1.Write(Settings.csv_delimiter + "0x6518" + Settings.csv_delimiter + "0x6512" + Settings.csv_delimiter + "0x6514"); // Temperature
                        file1.Write(Settings.csv_delimiter + "0x651A" + Settings.csv_delimiter + "0x651C" + Settings.csv_delimiter + "0x651E"); // Temperature
                        file1.Write(Settings.csv_delimiter + "0x6520" + Settings.csv_delimiter + "0x6610" + Settings.csv_delimiter + "0x6608"); // Temperature
                        file1.Write(Settings.csv_delimiter + "0x6604" + Settings.csv_delimiter + "0x6606" + Settings.csv_delimiter + "0x660E"); // Pressure
                        file1.Write(Settings.csv_delimiter + "0x6620" + Settings.csv_delimiter + "0x6618" + Settings.csv_delimiter + "0x661A"); // Pressure
                        file1.Write(Settings.csv_delimiter + "0x6622" + Settings.csv_delimiter + "0x6624" + Settings.csv_delimiter + "0x6724"); // Pressure
                        file1.Write(Settings.csv_delimiter + "0x6726" + Settings.csv_delimiter + "internal" + Settings.csv_delimiter + "0x6728"); // Pressure
                    }
                    file1.WriteLine();
                    // The third header row holds units, taken from the firmware unit labels for
                    // each converted quantity.
                    file1.Write("Units [ms]" + Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter); // Name, Recording Id, Flags
                    file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter); // General & Extended Status
                    file1.Write(Settings.csv_delimiter + unit_mass_s + Settings.csv_delimiter + unit_mass_s + Settings.csv_delimiter + unit_mass_s + Settings.csv_delimiter + unit_mass_s + Settings.csv_delimiter + unit_massflow_s); // Mass and Mass Flow
                    if ((scope_mask & scope_mask_volume_added) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + unit_volume_s + Settings.csv_delimiter + unit_volume_s + Settings.csv_delimiter + unit_volume_s + Settings.csv_delimiter + unit_volume_s + Settings.csv_delimiter + unit_volumeflow_s + Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + Settings.csv_delimiter + "%"); // Volume and Density
                    }
                    if ((scope_mask & scope_mask_measurement_added) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter + unit_pressure_s);  // Temp and Pressure
                    }
                    if ((scope_mask & scope_mask_remaining_data) > 0)
                    {
                        file1.Write(Settings.csv_delimiter + "Hz" + Settings.csv_delimiter + Settings.csv_delimiter + "mV" + Settings.csv_delimiter + "mV" + Settings.csv_delimiter + "%" + Settings.csv_delimiter + "mA" + Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter); // General State
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter + "mA" + Settings.csv_delimiter + "mA" + Settings.csv_delimiter + "8ns" + Settings.csv_delimiter + "kg/min" + Settings.csv_delimiter); // General State 2
                    }
                    if (status_record_found == true)
                    {
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter); // Device
                        file1.Write(Settings.csv_delimiter + "mV" + Settings.csv_delimiter + "%" + Settings.csv_delimiter); // Control
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter + "°"); // Control
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter); // Phase
                        file1.Write(Settings.csv_delimiter + "s" + Settings.csv_delimiter + "s" + Settings.csv_delimiter + "s"); // Sample Rates
                        file1.Write(Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter);
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + "kg/s²" + Settings.csv_delimiter + unit_massflow_s);
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + Settings.csv_delimiter);
                        file1.Write(Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter);
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + "Hz");
                        file1.Write(Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + "Hz" + Settings.csv_delimiter + unit_density_s);
                        file1.Write(Settings.csv_delimiter + unit_temp_s + Settings.csv_delimiter + Settings.csv_delimiter + unit_density_s);
                        file1.Write(Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + Settings.csv_delimiter);
                        file1.Write(Settings.csv_delimiter + Settings.csv_delimiter + "°C" + Settings.csv_delimiter + "°C");
                        file1.Write(Settings.csv_delimiter + "°C" + Settings.csv_delimiter + "°C" + Settings.csv_delimiter + "°C");
                        file1.Write(Settings.csv_delimiter + "°C" + Settings.csv_delimiter + Settings.csv_delimiter);
                        file1.Write(Settings.csv_delimiter + unit_pressure_s + Settings.csv_delimiter + unit_pressure_s + Settings.csv_delimiter + unit_pressure_s);
                        file1.Write(Settings.csv_delimiter + unit_pressure_s + Settings.csv_delimiter + Settings.csv_delimiter);
                        file1.Write(Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + unit_density_s + Settings.csv_delimiter + "8ns");
                        file1.Write(Settings.csv_delimiter + "8ns" + Settings.csv_delimiter + "Date/Time" + Settings.csv_delimiter);
                    }
                    file1.WriteLine();
                    // count uses uint subtraction, so wrapped ranges work: start 4294967294 and
                    // end 1 give 1 - 4294967294 = 3 and count 4, reading 4294967294, 4294967295, 0
                    // and 1. The ulong counter lets a full ring of 4294967296 ids be counted.
                    for (ulong n = 0, count = (ulong)(endIdx - startIdx) + 1; n < count; ++n)
                    {
                        uint i = startIdx + (uint)n;
                        if (cancelled)
                        {
                            break;
                        }
                        // A failed read or a setup record produces no line at all, so the file can
                        // hold fewer lines than the range has ids.
                        if ((readRecord(i, false) == enComState.ComOK) && ((record.flags & RECORDING_FLAGS_SETUP_RECORD) == 0))
                        {
                            double cnv;
                            // The Name column carries time_since_reset, the value the Units [ms]
                            // row labels.
                            file1.Write(record.time_since_reset.ToString());
                            file1.Write(Settings.csv_delimiter + record.recording_id.ToString());
                            file1.Write(Settings.csv_delimiter + "0x" + record.flags.ToString("X4"));
                            // Adds a fixed offset to the record timestamp and divides by 86400
                            // seconds, giving a day count with a fraction; G17 with csv_culture
                            // keeps full precision.
                            file1.Write(Settings.csv_delimiter + ((record.time_stamp + 2524694400) / (24 * 60 * 60d)).ToString("G17", Settings.csv_culture));
                            file1.Write(Settings.csv_delimiter + "0x" + record.ErrorStatus.ToString("X8"));
                            file1.Write(Settings.csv_delimiter + "0x" + record.SoftError.ToString("X8"));
                            file1.Write(Settings.csv_delimiter + "0x" + record.Warnings.ToString("X8"));
                            file1.Write(Settings.csv_delimiter + "0x" + record.InfoStatus.ToString("X8"));
                            // Each quantity is cast to double and converted from its standard unit
                            // to the unit code looked up above before it is written; totals use
                            // G17 and flows G7.
                            cnv = (double)record.TotInvenMassNet;
                            Units.unitConvertFromStandard(cnv, unit_mass, out cnv);
                            file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                            cnv = (double)record.TotalMassFwd;
                            Units.unitConvertFromStandard(cnv, unit_mass, out cnv);
                            file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                            cnv = (double)record.TotalMassRev;
                            Units.unitConvertFromStandard(cnv, unit_mass, out cnv);
                            file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                            cnv = (double)record.SecTotNetMass;
                            Units.unitConvertFromStandard(cnv, unit_mass, out cnv);
                            file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                            cnv = (double)record.MassFlowRateModbus;
                            Units.unitConvertFromStandard(cnv, unit_massflow, out cnv);
                            file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                            if ((scope_mask & scope_mask_volume_added) > 0)
                            {
                                cnv = (double)record.TotInvenVolNet;
                                Units.unitConvertFromStandard(cnv, unit_volume, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                                cnv = (double)record.TotalVolFwd;
                                Units.unitConvertFromStandard(cnv, unit_volume, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                                cnv = (double)record.TotalVolRev;
                                Units.unitConvertFromStandard(cnv, unit_volume, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                                cnv = (double)record.SecTotNetVolume;
                                Units.unitConvertFromStandard(cnv, unit_volume, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G17", Settings.csv_culture));
                                cnv = (double)record.VolFlowRateModbus;
                                Units.unitConvertFromStandard(cnv, unit_volumeflow, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)record.DenComp;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)record.StdDensity;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.CutMainMass.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.VolPercentMainSubstance.ToString("G7", Settings.csv_culture));
                            }
                            if ((scope_mask & scope_mask_measurement_added) > 0)
                            {
                                cnv = (double)record.AdcTubeMeanTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture));
                                cnv = (double)record.AdcTorBarMeanTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture));
                                cnv = (double)record.OnBrdTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture));
                                cnv = (double)record.PrsMean;
                                Units.unitConvertFromStandard(cnv, unit_pressure, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                            }
                            if ((scope_mask & scope_mask_remaining_data) > 0)
                            {
                                file1.Write(Settings.csv_delimiter + record.SensorFrequency.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.AnOutputStage.ToString());
                                // Scales the raw value by 3300 / 40960 to the mV named in the
                                // units row; a raw 4096 becomes 330.0000.
                                file1.Write(Settings.csv_delimiter + ((double)record.AnInputLeftCoil * 3300.0 / 40960.0).ToString("F4", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + ((double)record.AnInputRightCoil * 3300.0 / 40960.0).ToString("F4", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.DriveGain.ToString(Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.DriveCurrentmA.ToString(Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.DigiOutChAlmState1.ToString());
                                file1.Write(Settings.csv_delimiter + record.DigiOutChAlmState2.ToString());
                                file1.Write(Settings.csv_delimiter + record.DigiOutChAlmState3.ToString());
                                file1.Write(Settings.csv_delimiter + record.DigiOutChAlmState4.ToString());
                                file1.Write(Settings.csv_delimiter + record.DIMirror1.ToString());
                                file1.Write(Settings.csv_delimiter + record.DIMirror2.ToString());
                                file1.Write(Settings.csv_delimiter + record.CurrOut1.ToString(Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.CurrOut2.ToString(Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.ZeroPointPhase.ToString(Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.MassFlowRateNoCutOff.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + record.DriveEfficiency.ToString("F1", Settings.csv_culture));
                            }
                            // Setup values come from status, not from the current record, and are
                            // appended to the first written data line only; every later line ends
                            // before the setup columns.
                            if ((status_record_found == true) && (load_setup_data == false))
                            {
                                load_setup_data = true;
                                // Builds one quoted cell of presence markers so its spaces stay
                                // inside a single CSV cell. AssurancePresent 1, VolDensPresent 0,
                                // CurrOutPresent 3, DigOutPresent 1, APIDnsPresent 0,
                                // CurrInputPresent 1 and HARTPresent 2 give "AS+ DEN- CUR(0x3)
                                // DIG(0x1) API- AIN+ FF_H1+".
                                string tmp = "\"";
                                if (status.AssurancePresent != 0)
                                {
                                    tmp += "AS+";
                                }
                                else
                                {
                                    tmp += "AS-";
                                }
                                if (status.VolDensPresent != 0)
                                {
                                    tmp += " DEN+";
                                }
                                else
                                {
                                    tmp += " DEN-";
                                }
                                if (status.CurrOutPresent != 0)
                                {
                                    tmp += " CUR(0x" + status.CurrOutPresent.ToString("X") + ")";
                                }
                                else
                                {
                                    tmp += " CUR-";
                                }
                                tmp += " DIG(0x" + status.DigOutPresent.ToString("X") + ")";
                                if (status.APIDnsPresent != 0)
                                {
                                    tmp += " API+";
                                }
                                else
                                {
                                    tmp += " API-";
                                }
                                if (status.CurrInputPresent != 0)
                                {
                                    tmp += " AIN+";
                                }
                                else
                                {
                                    tmp += " AIN-";
                                }
                                // HARTPresent 2 is tested before the general nonzero case, so it
                                // yields FF_H1+ and never HAR+.
                                if (status.HARTPresent == 2)
                                {
                                    tmp += " FF_H1+";
                                }
                                else if (status.HARTPresent != 0)
                                {
                                    tmp += " HAR+";
                                }
                                else
                                {
                                    tmp += " HAR-";
                                }
                                tmp += "\"";
                                file1.Write(Settings.csv_delimiter + status.SensorType.ToString() + Settings.csv_delimiter + tmp + Settings.csv_delimiter + status.RHEType.ToString() + Settings.csv_delimiter + status.FreqFilNoSamples.ToString());
                                file1.Write(Settings.csv_delimiter + status.OutputCtlTargetPickup.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.OutputCtlIntegralTarget.ToString("F3", Settings.csv_culture) + Settings.csv_delimiter + status.OutputCtlPropFactor.ToString("F3", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.OutputCtlIntFactor.ToString("F3", Settings.csv_culture) + Settings.csv_delimiter + status.OutputCtlDiffFactor.ToString("F3", Settings.csv_culture) + Settings.csv_delimiter + status.OutputCtlPhaseOffset.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.PhsFlwDirConfig.ToString() + Settings.csv_delimiter + status.PhsDSPMethod.ToString() + Settings.csv_delimiter + status.PhsFilNoSamples.ToString());
                                file1.Write(Settings.csv_delimiter + status.FlowFilterDisplayTau.ToString("G", Settings.csv_culture) + Settings.csv_delimiter + status.FlowFilterFreqTau.ToString("G", Settings.csv_culture) + Settings.csv_delimiter + status.FlowFilterModbusTau.ToString("G", Settings.csv_culture));
                                cnv = (double)status.MsFlwTubeRefTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture));
                                cnv = (double)status.MsFlwTorBarRefTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture));
                                // Converted here, but written last in the next statement, after
                                // s10, s01 and MassFlowKFactor.
                                cnv = (double)status.MassFlowCutOffLimit;
                                Units.unitConvertFromStandard(cnv, unit_massflow, out cnv);
                                file1.Write(Settings.csv_delimiter + status.s10.ToString("G", Settings.csv_culture)
                                    + Settings.csv_delimiter + status.s01.ToString("G", Settings.csv_culture)
                                    + Settings.csv_delimiter + status.MassFlowKFactor.ToString("G", Settings.csv_culture)
                                    + Settings.csv_delimiter + cnv.ToString("G", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.TempCorSTD.ToString("G", Settings.csv_culture) + Settings.csv_delimiter + status.dnsConfig.ToString() + Settings.csv_delimiter + status.DenCalcMode.ToString());
                                cnv = (double)status.DnsTubeRefTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture));
                                cnv = (double)status.DnsTorBarRefTemp;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.u10.ToString("G", Settings.csv_culture));
                                cnv = (double)status.dnsLowDensityCalPoint;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + status.u01.ToString("G", Settings.csv_culture) + Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture) + Settings.csv_delimiter + status.dnsLowDensityFrequency.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.dnsHighDensityCalPoint;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture) + Settings.csv_delimiter + status.dnsHighDensityFrequency.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.VolFlwNorDens;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.dnsRefTmpNorDns;
                                Units.unitConvertFromStandard(cnv, unit_temp, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.dnsTmpCoeff.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.DenMainSubstance;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.DenAddSubstance;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.TempConfig.ToString() + Settings.csv_delimiter + status.AdcTubeFilNoSamples.ToString() + Settings.csv_delimiter + status.AdcTorBarFilNoSamples.ToString("G", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.AdcTubeOffset.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.AdcTorBarOffset.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.AdcTubeCalOffset.ToString("F2", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.AdcTubeCalGain.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.AdcTorBarCalOffset.ToString("F2", Settings.csv_culture) + Settings.csv_delimiter + status.AdcTorBarCalGain.ToString("F2", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.PressureCalcConfig.ToString() + Settings.csv_delimiter + status.AdcFilNoSamples.ToString());
                                cnv = (double)status.PrsValMin;
                                Units.unitConvertFromStandard(cnv, unit_pressure, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.PrsValMax;
                                Units.unitConvertFromStandard(cnv, unit_pressure, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.PrsOffset;
                                Units.unitConvertFromStandard(cnv, unit_pressure, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.PrsExternalInitial;
                                Units.unitConvertFromStandard(cnv, unit_pressure, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.AdcCalOffset.ToString() + Settings.csv_delimiter + status.AdcCalGain.ToString());
                                cnv = (double)status.DnsValMin;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                cnv = (double)status.DnsValMax;
                                Units.unitConvertFromStandard(cnv, unit_density, out cnv);
                                file1.Write(Settings.csv_delimiter + cnv.ToString("G7", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.variancePhase.ToString("G7", Settings.csv_culture) + Settings.csv_delimiter + status.variancePeriod.ToString("G7", Settings.csv_culture));
                                // The same fixed offset and 86400-second division as the record
                                // Date/Time column.
                                file1.Write(Settings.csv_delimiter + ((status.ZeroingTimeStamp + 2524694400) / (24 * 60 * 60d)).ToString("G17", Settings.csv_culture));
                                file1.Write(Settings.csv_delimiter + status.ZeroingNumberOfSamples.ToString());
                            }
                            file1.WriteLine();
                        }
                    }
                }
                csfProgressAnimation.progressStop();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
                csfProgressAnimation.progressStop();
            }
        }

        /// <summary>
        /// Dumps the typed ids to a CSV file. It stops silently when recordingStatusIdx is 2 or
        /// more, and with a message when the range fails the checks or start equals end. Otherwise
        /// it sets scope_mask from the combo box, searches the whole selected row for a setup
        /// record, and asks for a file name.
        /// </summary>
        private void btnDumpRecording_Click(object sender, EventArgs e)
        {
            try
            {
                cancelled = false;
                if (recordingStatusIdx >= 2)
                {
                    return;
                }
                if (checkAndConvertSelectedRange() == false)
                {
                    return;
                }
                if (selectedStartIdx == selectedEndIdx)
                {
                    String tempstr = "Selected range is empty. Start and end id should be at least one position apart!";
                    Language.LanguageGetText("textLogRange", ref tempstr);
                    MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int idx = cbxScopeSelector.SelectedIndex;
                // Index 0 gives mask 0, 1 gives 1, and 2 gives 3. Any other index, including -1
                // when nothing is selected, gives 7, which adds all three blocks.
                switch (idx)
                {
                    case 0: scope_mask = 0; break;
                    case 1: scope_mask = scope_mask_volume_added; break;
                    case 2: scope_mask = scope_mask_volume_added | scope_mask_measurement_added; break;
                    default: scope_mask = scope_mask_volume_added | scope_mask_measurement_added | scope_mask_remaining_data; break;
                }
                // status_record_found must be cleared here, because search_status_record only ever
                // sets it; the setup search covers the grid row bounds, not the typed sub-range.
                status_record_found = false;
                search_status_record(selectedRangeStartIdx, selectedRangeEndIdx);
                // An abort during the setup search ends the action before any file dialog appears.
                if (cancelled)
                {
                    return;
                }
                SaveFileDialog SaveFileDialog = new SaveFileDialog();

                SaveFileDialog.InitialDirectory = Settings.LastDirectory;
                SaveFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
                SaveFileDialog.FilterIndex = 1;
                SaveFileDialog.OverwritePrompt = true;
                SaveFileDialog.RestoreDirectory = true;
                SaveFileDialog.CheckPathExists = true;
                DateTime now = DateTime.Now;
                // The default name is RHE_Logging_ followed by a four-digit year, a two-digit day,
                // a two-digit month, an underscore, then hour and minute.
                SaveFileDialog.FileName = "RHE_Logging_" + now.Year.ToString("0000") + now.Day.ToString("00") + now.Month.ToString("00") + "_" + now.Hour.ToString("00") + now.Minute.ToString("00") + ".csv";
                if (SaveFileDialog.ShowDialog() == DialogResult.OK && SaveFileDialog.FileName != "")
                {
                    string fname = SaveFileDialog.FileName;
                    DumpRecording(fname, selectedStartIdx, selectedEndIdx);
                    // The folder is stored for the next dialog once the dump call has returned.
                    Settings.LastDirectory = Path.GetDirectoryName(fname);
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Rebuilds the grid. Row 0 is the current sequence from the registers; the walk then goes
        /// backwards, one earlier sequence per pass, for at most 1000 rows or until cancelled. Each
        /// pass finds the last record before the previous start and takes that record's
        /// reset_recording_id as the new start. It then searches upwards from that start for the
        /// first readable record.
        /// </summary>
        private void btnRescan_Click(object sender, EventArgs e)
        {
            try
            {
                uint prevMinId, chkId, nextId;
                string sTime, eTime;
                int counter = 0;
                bool end_loop = false;

                cancelled = false;
                updateRecordingModbusRegs();
                setSelectedDataSet(recordingResetId, recordingMaxId, recordingResetTimeStr, recordingMaxTimeStr, recordingResetIdx, recordingMaxIdx);
                Utils.DataGridViewClear(gridRecordings, true, this);
                gridRecordings.Rows.Add(recordingResetId, recordingMaxId, recordingResetTimeStr, recordingMaxTimeStr);
                // While the device is erasing, has failed, or is absent, only row 0 is shown.
                if (recordingStatusIdx >= 2)
                {
                    if (gridRecordings.Rows.Count > 0)
                    {
                        gridRecordings.Rows[0].Selected = false;
                    }
                    return;
                }
                prevMinId = recordingResetIdx;
                while ((!cancelled) && (counter < 1000))
                {
                    // The id just below the previous sequence start is taken as the last record of
                    // the sequence before it; searchRecord moves down up to 26 ids to find a
                    // readable one.
                    chkId = prevMinId - 1;
                    if (checkIdRange(chkId) && searchRecord(ref chkId, true))
                    {
                        nextId = chkId;
                        prevMinId = record.reset_recording_id;
                        // The pass goes on only if the record read reports the id that was asked
                        // for; otherwise the walk ends.
                        if (checkIdRange(chkId) && (record.recording_id == chkId))
                        {
                            Utils.TimeStampToStr(record.time_stamp, out eTime);
                            // A start id outside the live ring is replaced by recordingMinIdx, and
                            // this pass becomes the last one.
                            if (checkIdRange(prevMinId) == false)
                            {
                                prevMinId = recordingMinIdx;
                                end_loop = true;
                            }
                            // Searches upwards from the start for the first readable id; that
                            // record's time fills the Start column.
                            if (searchRecord(ref prevMinId, false))
                            {
                                Utils.TimeStampToStr(record.time_stamp, out sTime);
                                gridRecordings.Rows.Add(prevMinId.ToString(), nextId.ToString(), sTime, eTime);
                            }
                            else
                            {
                                // On the last pass, if nothing readable was found near the start,
                                // the registers are read again. The end id is checked against the
                                // new bounds, and the search is tried once more from the new
                                // minimum id before the walk gives up.
                                if (end_loop)
                                {
                                    updateRecordingModbusRegs();
                                    chkId = nextId;
                                    if (checkIdRange(chkId) == false)
                                    {
                                        break;
                                    }
                                    prevMinId = recordingMinIdx;
                                    if (searchRecord(ref prevMinId, false))
                                    {
                                        Utils.TimeStampToStr(record.time_stamp, out sTime);
                                        gridRecordings.Rows.Add(prevMinId.ToString(), nextId.ToString(), sTime, eTime);
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                            // counter counts the rows added after row 0 and caps them at 1000.
                            counter++;
                            if (end_loop)
                            {
                                break;
                            }
                            continue;
                        }
                        break;
                    }
                    break;
                }
                if (gridRecordings.Rows.Count > 0)
                {
                    gridRecordings.Rows[0].Selected = false;
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Looks up the times of the typed ids: the start searches upwards and the end downwards,
        /// each within 26 ids, so a label may show a nearby record's time. If id 100 is missing but
        /// 103 is readable, the start label shows the time of 103. When nothing is found, the
        /// not-found text appears.
        /// </summary>
        private void btnUpdateDate_Click(object sender, EventArgs e)
        {
            try
            {
                cancelled = false;
                if (checkAndConvertSelectedRange() == false)
                {
                    return;
                }
                uint start, end, id;
                string time;
                string idnotfound = "-- id not found --";
                Language.LanguageGetText("textLoggingIDNotFound", ref idnotfound);
                id = selectedStartIdx;
                if (searchRecord(ref id, false))
                {
                    start = record.time_stamp;
                    Utils.TimeStampToStr(start, out time);
                    lblSelectedRangeStartTime.Text = time;
                }
                else
                {
                    lblSelectedRangeStartTime.Text = idnotfound;
                }
                id = selectedEndIdx;
                if (searchRecord(ref id, true))
                {
                    end = record.time_stamp;
                    Utils.TimeStampToStr(end, out time);
                    lblSelectedRangeEndTime.Text = time;
                }
                else
                {
                    lblSelectedRangeEndTime.Text = idnotfound;
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Only sets the flag; loops that test cancelled stop at their next check.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            cancelled = true;
        }

        /// <summary>
        /// Writes 1 to register 0x60D2 when recordingStatusIdx is 0, and 0 for any other value. It
        /// then reads the registers back so the buttons show the state the device reports.
        /// </summary>
        private void btnStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                enComState state;
                cancelled = false;
                uint newFlag;
                if (recordingStatusIdx == 0)
                {
                    newFlag = 1;
                }
                else
                {
                    newFlag = 0;
                }
                state = ModbusController.SendSetValue(0x60D2, newFlag, true);
                if (state != enComState.ComOK)
                {
                    MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cancelled = true;
                    Close();
                    return;
                }
                updateRecordingModbusRegs();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }

        }

        /// <summary>
        /// Sends the custom function 0x48 with subfunction 0x21, leaving bytes 3 and 4 at 0. A send
        /// counts as done only when reply byte 3 is not 2. Failed sends are retried up to four
        /// times with the same error-code rules as readRecord, except that an error code here ends
        /// the loop with a state instead of returning.
        /// </summary>
        private void btnErase_Click(object sender, EventArgs e)
        {
            try
            {
                enComState state = enComState.ComOK;
                cancelled = false;
                byte[] sndBuf = new byte[5];
                sndBuf[0] = ModbusController.Address;
                sndBuf[1] = 0x48;
                sndBuf[2] = 0x21;
                int loop = 0;
                do
                {
                    if ((cscBootloader.sendCommand(sndBuf, 6)) && (cscBootloader.bRxBuf[3] != 2))
                    {
                        break;
                    }
                    else
                    {
                        if (!connectionCheck())
                        {
                            return;
                        }
                        else if (cancelled)
                        {
                            return;
                        }
                        else if ((ModbusDriver.com_crc_ok) && (ModbusDriver.com_data_received) && ((cscBootloader.bRxBuf.Length) > 2))
                        {
                                modbus_error = cscBootloader.bRxBuf[2];
                                if ((modbus_error != 6))
                                {
                                    if (modbus_error == 4)
                                    {
                                        state = enComState.ComCheck;
                                        break;
                                    }
                                    else
                                    {
                                        state = enComState.ComFail;
                                        break;
                                    }
                                }
                        }
                        loop += 1;
                    }
                }
                while (loop <= 3);
                // Success needs state ComOK and reply byte 3 below 2. After four replies with byte
                // 3 equal to 2 the state is still ComOK, yet the failure message appears.
                if ((state == enComState.ComOK) && (cscBootloader.bRxBuf[3] < 2))
                {
                    String tempstr = "Erase of logging flash in progress.";
                    Language.LanguageGetText("textLoggingEraseProgress", ref tempstr);
                    MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    String tempstr = "Erase of logging flash failed.";
                    Language.LanguageGetText("textLoggingEraseFailed", ref tempstr);
                    MessageBox.Show(tempstr, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // The grid is emptied either way, and the register read that follows refreshes the
                // buttons, which disable Dump while state 2 is reported.
                gridRecordings.Rows.Clear();
                updateRecordingModbusRegs();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Clicking a row that is already selected raises no SelectionChanged, so cell clicks run
        /// the handler again and restore that row's range into the text boxes.
        /// </summary>
        private void gridRecordings_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            gridRecordings_SelectionChanged(sender, e);
        }

        private void gridRecordings_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            gridRecordings_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Rescales the controls by the current size against the 886 by 700 layout size, so a width
        /// of 1329 gives zoomfactor_x 1.5. It returns early while either dimension is zero or
        /// orig_form is null. Only the x factor is kept for the next call.
        /// </summary>
        private void csfRecording_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                if ((this.Width == 0) || (this.Height == 0) || (orig_form == null))
                {
                    return;
                }
                float zoomfactor_x = (float)this.Width / 886.0f;
                float zoomfactor_y = (float)this.Height / 700.0f;
                MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, zoomfactor_x, zoomfactor_y);
                zoomfactor_old = zoomfactor_x;
                // Invalidates the whole client area, child controls included, so the decoration
                // drawn in OnPaint is redrawn at the new size.
                Region r = new Region(ClientRectangle);
                Invalidate(r, true);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        /// <summary>
        /// Closes the form directly, which leads to csfRecording_FormClosed stopping the timer and
        /// clearing instance.
        /// </summary>
        private void lblClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
