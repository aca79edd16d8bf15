namespace VeldeTro
{
	public partial class frmDataChart
    {
       #region "Windows Form Designer generated code "

    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if ((components != null))
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    public System.Windows.Forms.Label lblCursorDelta;
    public System.Windows.Forms.Label lblCursor;
    private System.ComponentModel.IContainer components;
    internal System.Windows.Forms.DataGridView grdValues;
    public System.Windows.Forms.CheckBox chkCursor;
    internal System.Windows.Forms.Panel pnlCursor;
    private System.Windows.Forms.Button cmdClear;
    public System.Windows.Forms.Button cmdShiftRight;
    public System.Windows.Forms.Button cmdShiftLeft;
    public System.Windows.Forms.Button cmdReduceX;
    public System.Windows.Forms.Button cmdEnlargeX;
    public System.Windows.Forms.Button cmdAutoNull;
    public System.Windows.Forms.Button cmdShiftDown;
    public System.Windows.Forms.Button cmdShiftUp;
    public System.Windows.Forms.Button cmdAutoY;
    public System.Windows.Forms.Button cmdEnlargeY;
    public System.Windows.Forms.Button cmdReduceY;
    private System.Windows.Forms.DataGridViewTextBoxColumn txtSignal;
    private System.Windows.Forms.DataGridViewTextBoxColumn txtValue;
    private System.Windows.Forms.DataGridViewTextBoxColumn txtDelta;
    private System.Windows.Forms.DataGridViewTextBoxColumn txtUnit;
    private System.Windows.Forms.DataGridViewTextBoxColumn txtMinimum;
    private System.Windows.Forms.DataGridViewTextBoxColumn txtMaximum;
    private System.Windows.Forms.DataGridViewTextBoxColumn Format;
    private NationalInstruments.UI.WindowsForms.WaveformGraph cwGraphicC;
    private NationalInstruments.UI.XYCursor xyCursor5;
    private NationalInstruments.UI.WaveformPlot waveformPlot3;
    private NationalInstruments.UI.XAxis xAxis3;
    private NationalInstruments.UI.YAxis yAxis3;
    private NationalInstruments.UI.XYCursor xyCursor6;
    private NationalInstruments.UI.WindowsForms.WaveformGraph cwGraphicB;
    private NationalInstruments.UI.XYCursor xyCursor3;
    private NationalInstruments.UI.WaveformPlot waveformPlot2;
    private NationalInstruments.UI.XAxis xAxis2;
    private NationalInstruments.UI.YAxis yAxis2;
    private NationalInstruments.UI.XYCursor xyCursor4;
    private NationalInstruments.UI.WindowsForms.WaveformGraph cwGraphicA;
    private NationalInstruments.UI.XYCursor xyCursor1;
    private NationalInstruments.UI.WaveformPlot waveformPlot1;
    private NationalInstruments.UI.XAxis xAxis1;
    private NationalInstruments.UI.YAxis yAxis1;
    private NationalInstruments.UI.XYCursor xyCursor2;
    public System.Windows.Forms.Label tbTitle;
    private System.Windows.Forms.Label lblClose;
    private System.Windows.Forms.Label lblMinimize;
    //Required by the Windows Form Designer
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataChart));
            this.chkCursor = new System.Windows.Forms.CheckBox();
            this.pnlCursor = new System.Windows.Forms.Panel();
            this.lblCursor = new System.Windows.Forms.Label();
            this.lblCursorDelta = new System.Windows.Forms.Label();
            this.cmdClear = new System.Windows.Forms.Button();
            this.grdValues = new System.Windows.Forms.DataGridView();
            this.txtSignal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtDelta = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtMinimum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtMaximum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Format = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdAutoNull = new System.Windows.Forms.Button();
            this.cmdReduceX = new System.Windows.Forms.Button();
            this.cmdEnlargeX = new System.Windows.Forms.Button();
            this.cmdShiftRight = new System.Windows.Forms.Button();
            this.cmdShiftLeft = new System.Windows.Forms.Button();
            this.cmdAutoY = new System.Windows.Forms.Button();
            this.cwGraphicC = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyCursor5 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot3 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis3 = new NationalInstruments.UI.XAxis();
            this.yAxis3 = new NationalInstruments.UI.YAxis();
            this.xyCursor6 = new NationalInstruments.UI.XYCursor();
            this.cwGraphicB = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyCursor3 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot2 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis2 = new NationalInstruments.UI.XAxis();
            this.yAxis2 = new NationalInstruments.UI.YAxis();
            this.xyCursor4 = new NationalInstruments.UI.XYCursor();
            this.cwGraphicA = new NationalInstruments.UI.WindowsForms.WaveformGraph();
            this.xyCursor1 = new NationalInstruments.UI.XYCursor();
            this.waveformPlot1 = new NationalInstruments.UI.WaveformPlot();
            this.xAxis1 = new NationalInstruments.UI.XAxis();
            this.yAxis1 = new NationalInstruments.UI.YAxis();
            this.xyCursor2 = new NationalInstruments.UI.XYCursor();
            this.cmdShiftDown = new System.Windows.Forms.Button();
            this.cmdShiftUp = new System.Windows.Forms.Button();
            this.cmdEnlargeY = new System.Windows.Forms.Button();
            this.cmdReduceY = new System.Windows.Forms.Button();
            this.lblClose = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.Label();
            this.lblMinimize = new System.Windows.Forms.Label();
            this.pnlCursor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cwGraphicC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cwGraphicB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cwGraphicA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).BeginInit();
            this.SuspendLayout();
            // 
            // chkCursor
            // 
            this.chkCursor.BackColor = System.Drawing.SystemColors.Window;
            this.chkCursor.Cursor = System.Windows.Forms.Cursors.Default;
            this.chkCursor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkCursor.Location = new System.Drawing.Point(16, 315);
            this.chkCursor.Margin = new System.Windows.Forms.Padding(0);
            this.chkCursor.Name = "chkCursor";
            this.chkCursor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.chkCursor.Size = new System.Drawing.Size(202, 23);
            this.chkCursor.TabIndex = 54;
            this.chkCursor.Tag = "_chkCursor";
            this.chkCursor.Text = "Cursor";
            this.chkCursor.UseCompatibleTextRendering = true;
            this.chkCursor.UseVisualStyleBackColor = false;
            this.chkCursor.CheckedChanged += new System.EventHandler(this.chkCursor_CheckedChanged);
            // 
            // pnlCursor
            // 
            this.pnlCursor.BackColor = System.Drawing.SystemColors.Window;
            this.pnlCursor.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCursor.Controls.Add(this.lblCursor);
            this.pnlCursor.Controls.Add(this.lblCursorDelta);
            this.pnlCursor.Location = new System.Drawing.Point(12, 364);
            this.pnlCursor.Name = "pnlCursor";
            this.pnlCursor.Size = new System.Drawing.Size(350, 62);
            this.pnlCursor.TabIndex = 53;
            this.pnlCursor.Tag = "_pnlCursor";
            // 
            // lblCursor
            // 
            this.lblCursor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblCursor.AutoSize = true;
            this.lblCursor.BackColor = System.Drawing.SystemColors.Window;
            this.lblCursor.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCursor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCursor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCursor.Location = new System.Drawing.Point(2, 5);
            this.lblCursor.Name = "lblCursor";
            this.lblCursor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCursor.Size = new System.Drawing.Size(53, 25);
            this.lblCursor.TabIndex = 22;
            this.lblCursor.Tag = "_lblCursor";
            this.lblCursor.Text = "Cursor";
            this.lblCursor.UseCompatibleTextRendering = true;
            this.lblCursor.Visible = false;
            // 
            // lblCursorDelta
            // 
            this.lblCursorDelta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.lblCursorDelta.AutoSize = true;
            this.lblCursorDelta.BackColor = System.Drawing.SystemColors.Window;
            this.lblCursorDelta.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblCursorDelta.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCursorDelta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCursorDelta.Location = new System.Drawing.Point(1, 31);
            this.lblCursorDelta.Name = "lblCursorDelta";
            this.lblCursorDelta.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.lblCursorDelta.Size = new System.Drawing.Size(91, 25);
            this.lblCursorDelta.TabIndex = 21;
            this.lblCursorDelta.Tag = "_lblCursorDelta";
            this.lblCursorDelta.Text = "CursorDelta";
            this.lblCursorDelta.UseCompatibleTextRendering = true;
            this.lblCursorDelta.Visible = false;
            // 
            // cmdClear
            // 
            this.cmdClear.FlatAppearance.BorderSize = 2;
            this.cmdClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdClear.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cmdClear.Location = new System.Drawing.Point(232, 308);
            this.cmdClear.Margin = new System.Windows.Forms.Padding(0);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(130, 35);
            this.cmdClear.TabIndex = 25;
            this.cmdClear.Tag = "_cmdClear";
            this.cmdClear.Text = "Clear";
            this.cmdClear.UseCompatibleTextRendering = true;
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // grdValues
            // 
            this.grdValues.AllowUserToAddRows = false;
            this.grdValues.AllowUserToDeleteRows = false;
            this.grdValues.AllowUserToResizeColumns = false;
            this.grdValues.AllowUserToResizeRows = false;
            this.grdValues.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.grdValues.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.grdValues.BackgroundColor = System.Drawing.SystemColors.Window;
            this.grdValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.txtSignal,
            this.txtValue,
            this.txtDelta,
            this.txtUnit,
            this.txtMinimum,
            this.txtMaximum,
            this.Format});
            this.grdValues.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grdValues.Location = new System.Drawing.Point(12, 82);
            this.grdValues.Name = "grdValues";
            this.grdValues.RowHeadersVisible = false;
            this.grdValues.Size = new System.Drawing.Size(350, 180);
            this.grdValues.TabIndex = 24;
            this.grdValues.Tag = "_";
            // 
            // txtSignal
            // 
            this.txtSignal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.txtSignal.HeaderText = "Name";
            this.txtSignal.MinimumWidth = 100;
            this.txtSignal.Name = "txtSignal";
            this.txtSignal.ReadOnly = true;
            this.txtSignal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtValue
            // 
            this.txtValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.txtValue.FillWeight = 75F;
            this.txtValue.HeaderText = "Value";
            this.txtValue.MinimumWidth = 20;
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            this.txtValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // txtDelta
            // 
            this.txtDelta.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.txtDelta.FillWeight = 75F;
            this.txtDelta.HeaderText = "Delta";
            this.txtDelta.MinimumWidth = 20;
            this.txtDelta.Name = "txtDelta";
            this.txtDelta.ReadOnly = true;
            this.txtDelta.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.txtDelta.Visible = false;
            // 
            // txtUnit
            // 
            this.txtUnit.HeaderText = "Unit";
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Width = 63;
            // 
            // txtMinimum
            // 
            this.txtMinimum.HeaderText = "Minimum";
            this.txtMinimum.Name = "txtMinimum";
            this.txtMinimum.Visible = false;
            // 
            // txtMaximum
            // 
            this.txtMaximum.HeaderText = "Maximum";
            this.txtMaximum.Name = "txtMaximum";
            this.txtMaximum.Visible = false;
            this.txtMaximum.Width = 103;
            // 
            // Format
            // 
            this.Format.HeaderText = "Format";
            this.Format.Name = "Format";
            this.Format.ReadOnly = true;
            this.Format.Visible = false;
            this.Format.Width = 84;
            // 
            // cmdAutoNull
            // 
            this.cmdAutoNull.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAutoNull.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdAutoNull.Font = new System.Drawing.Font("Marlett", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdAutoNull.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAutoNull.Image = ((System.Drawing.Image)(resources.GetObject("cmdAutoNull.Image")));
            this.cmdAutoNull.Location = new System.Drawing.Point(644, 45);
            this.cmdAutoNull.Name = "cmdAutoNull";
            this.cmdAutoNull.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdAutoNull.Size = new System.Drawing.Size(25, 25);
            this.cmdAutoNull.TabIndex = 55;
            this.cmdAutoNull.Tag = "_cmdAutoNull";
            this.cmdAutoNull.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdAutoNull.UseVisualStyleBackColor = false;
            this.cmdAutoNull.Click += new System.EventHandler(this.cmdAutoNull_Click);
            // 
            // cmdReduceX
            // 
            this.cmdReduceX.BackColor = System.Drawing.SystemColors.Control;
            this.cmdReduceX.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdReduceX.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdReduceX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdReduceX.Image = ((System.Drawing.Image)(resources.GetObject("cmdReduceX.Image")));
            this.cmdReduceX.Location = new System.Drawing.Point(467, 45);
            this.cmdReduceX.Name = "cmdReduceX";
            this.cmdReduceX.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdReduceX.Size = new System.Drawing.Size(25, 25);
            this.cmdReduceX.TabIndex = 54;
            this.cmdReduceX.Tag = "_cmdReduceX";
            this.cmdReduceX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdReduceX.UseVisualStyleBackColor = false;
            this.cmdReduceX.Click += new System.EventHandler(this.cmdReduceX_Click);
            // 
            // cmdEnlargeX
            // 
            this.cmdEnlargeX.BackColor = System.Drawing.SystemColors.Control;
            this.cmdEnlargeX.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdEnlargeX.Font = new System.Drawing.Font("Marlett", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdEnlargeX.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdEnlargeX.Image = ((System.Drawing.Image)(resources.GetObject("cmdEnlargeX.Image")));
            this.cmdEnlargeX.Location = new System.Drawing.Point(443, 45);
            this.cmdEnlargeX.Name = "cmdEnlargeX";
            this.cmdEnlargeX.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdEnlargeX.Size = new System.Drawing.Size(25, 25);
            this.cmdEnlargeX.TabIndex = 53;
            this.cmdEnlargeX.Tag = "_cmdEnlargeX";
            this.cmdEnlargeX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdEnlargeX.UseVisualStyleBackColor = false;
            this.cmdEnlargeX.Click += new System.EventHandler(this.cmdEnlargeX_Click);
            // 
            // cmdShiftRight
            // 
            this.cmdShiftRight.BackColor = System.Drawing.SystemColors.Control;
            this.cmdShiftRight.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdShiftRight.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdShiftRight.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdShiftRight.Image = ((System.Drawing.Image)(resources.GetObject("cmdShiftRight.Image")));
            this.cmdShiftRight.Location = new System.Drawing.Point(582, 45);
            this.cmdShiftRight.Name = "cmdShiftRight";
            this.cmdShiftRight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdShiftRight.Size = new System.Drawing.Size(25, 25);
            this.cmdShiftRight.TabIndex = 52;
            this.cmdShiftRight.Tag = "_cmdShiftRight";
            this.cmdShiftRight.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdShiftRight.UseVisualStyleBackColor = false;
            this.cmdShiftRight.Click += new System.EventHandler(this.cmdShiftRight_Click);
            // 
            // cmdShiftLeft
            // 
            this.cmdShiftLeft.BackColor = System.Drawing.SystemColors.Control;
            this.cmdShiftLeft.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdShiftLeft.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdShiftLeft.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdShiftLeft.Image = ((System.Drawing.Image)(resources.GetObject("cmdShiftLeft.Image")));
            this.cmdShiftLeft.Location = new System.Drawing.Point(559, 45);
            this.cmdShiftLeft.Name = "cmdShiftLeft";
            this.cmdShiftLeft.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdShiftLeft.Size = new System.Drawing.Size(25, 25);
            this.cmdShiftLeft.TabIndex = 51;
            this.cmdShiftLeft.Tag = "_cmdShiftLeft";
            this.cmdShiftLeft.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdShiftLeft.UseVisualStyleBackColor = false;
            this.cmdShiftLeft.Click += new System.EventHandler(this.cmdShiftLeft_Click);
            // 
            // cmdAutoY
            // 
            this.cmdAutoY.BackColor = System.Drawing.SystemColors.Control;
            this.cmdAutoY.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdAutoY.Font = new System.Drawing.Font("Marlett", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdAutoY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAutoY.Image = ((System.Drawing.Image)(resources.GetObject("cmdAutoY.Image")));
            this.cmdAutoY.Location = new System.Drawing.Point(613, 45);
            this.cmdAutoY.Name = "cmdAutoY";
            this.cmdAutoY.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdAutoY.Size = new System.Drawing.Size(25, 25);
            this.cmdAutoY.TabIndex = 50;
            this.cmdAutoY.Tag = "_cmdAutoY";
            this.cmdAutoY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdAutoY.UseVisualStyleBackColor = false;
            this.cmdAutoY.Click += new System.EventHandler(this.cmdAutoY_Click);
            // 
            // cwGraphicC
            // 
            this.cwGraphicC.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cwGraphicC.CaptionFont = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cwGraphicC.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor5,
            this.xyCursor6});
            this.cwGraphicC.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cwGraphicC.Location = new System.Drawing.Point(384, 290);
            this.cwGraphicC.Name = "cwGraphicC";
            this.cwGraphicC.PlotAreaColor = System.Drawing.Color.White;
            this.cwGraphicC.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot3});
            this.cwGraphicC.Size = new System.Drawing.Size(399, 96);
            this.cwGraphicC.TabIndex = 48;
            this.cwGraphicC.TabStop = false;
            this.cwGraphicC.Tag = "cwGraphicC";
            this.cwGraphicC.UseColorGenerator = true;
            this.cwGraphicC.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis3});
            this.cwGraphicC.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis3});
            this.cwGraphicC.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.cwGraphic_AfterMoveCursor);
            this.cwGraphicC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cwGraphic_KeyDown);
            // 
            // xyCursor5
            // 
            this.xyCursor5.Color = System.Drawing.Color.DarkBlue;
            this.xyCursor5.Plot = this.waveformPlot3;
            // 
            // waveformPlot3
            // 
            this.waveformPlot3.XAxis = this.xAxis3;
            this.waveformPlot3.YAxis = this.yAxis3;
            // 
            // xAxis3
            // 
            this.xAxis3.Visible = false;
            // 
            // xyCursor6
            // 
            this.xyCursor6.Color = System.Drawing.Color.DarkRed;
            this.xyCursor6.Plot = this.waveformPlot3;
            // 
            // cwGraphicB
            // 
            this.cwGraphicB.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cwGraphicB.CaptionFont = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cwGraphicB.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor3,
            this.xyCursor4});
            this.cwGraphicB.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cwGraphicB.Location = new System.Drawing.Point(384, 187);
            this.cwGraphicB.Name = "cwGraphicB";
            this.cwGraphicB.PlotAreaColor = System.Drawing.Color.White;
            this.cwGraphicB.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot2});
            this.cwGraphicB.Size = new System.Drawing.Size(399, 96);
            this.cwGraphicB.TabIndex = 47;
            this.cwGraphicB.TabStop = false;
            this.cwGraphicB.Tag = "cwGraphicB";
            this.cwGraphicB.UseColorGenerator = true;
            this.cwGraphicB.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis2});
            this.cwGraphicB.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis2});
            this.cwGraphicB.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.cwGraphic_AfterMoveCursor);
            this.cwGraphicB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cwGraphic_KeyDown);
            // 
            // xyCursor3
            // 
            this.xyCursor3.Color = System.Drawing.Color.Black;
            this.xyCursor3.Plot = this.waveformPlot2;
            // 
            // waveformPlot2
            // 
            this.waveformPlot2.XAxis = this.xAxis2;
            this.waveformPlot2.YAxis = this.yAxis2;
            // 
            // xAxis2
            // 
            this.xAxis2.Visible = false;
            // 
            // xyCursor4
            // 
            this.xyCursor4.Color = System.Drawing.Color.Magenta;
            this.xyCursor4.Plot = this.waveformPlot2;
            // 
            // cwGraphicA
            // 
            this.cwGraphicA.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cwGraphicA.CaptionFont = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cwGraphicA.Cursors.AddRange(new NationalInstruments.UI.XYCursor[] {
            this.xyCursor1,
            this.xyCursor2});
            this.cwGraphicA.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.cwGraphicA.Location = new System.Drawing.Point(384, 84);
            this.cwGraphicA.Name = "cwGraphicA";
            this.cwGraphicA.PlotAreaColor = System.Drawing.Color.White;
            this.cwGraphicA.Plots.AddRange(new NationalInstruments.UI.WaveformPlot[] {
            this.waveformPlot1});
            this.cwGraphicA.Size = new System.Drawing.Size(399, 96);
            this.cwGraphicA.TabIndex = 46;
            this.cwGraphicA.TabStop = false;
            this.cwGraphicA.Tag = "cwGraphicA";
            this.cwGraphicA.UseColorGenerator = true;
            this.cwGraphicA.XAxes.AddRange(new NationalInstruments.UI.XAxis[] {
            this.xAxis1});
            this.cwGraphicA.YAxes.AddRange(new NationalInstruments.UI.YAxis[] {
            this.yAxis1});
            this.cwGraphicA.AfterMoveCursor += new NationalInstruments.UI.AfterMoveXYCursorEventHandler(this.cwGraphic_AfterMoveCursor);
            this.cwGraphicA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cwGraphic_KeyDown);
            // 
            // xyCursor1
            // 
            this.xyCursor1.Color = System.Drawing.Color.Black;
            this.xyCursor1.Plot = this.waveformPlot1;
            // 
            // waveformPlot1
            // 
            this.waveformPlot1.XAxis = this.xAxis1;
            this.waveformPlot1.YAxis = this.yAxis1;
            // 
            // xAxis1
            // 
            this.xAxis1.Visible = false;
            // 
            // xyCursor2
            // 
            this.xyCursor2.Color = System.Drawing.Color.Magenta;
            this.xyCursor2.Plot = this.waveformPlot1;
            // 
            // cmdShiftDown
            // 
            this.cmdShiftDown.BackColor = System.Drawing.SystemColors.Control;
            this.cmdShiftDown.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdShiftDown.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdShiftDown.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdShiftDown.Image = ((System.Drawing.Image)(resources.GetObject("cmdShiftDown.Image")));
            this.cmdShiftDown.Location = new System.Drawing.Point(528, 45);
            this.cmdShiftDown.Name = "cmdShiftDown";
            this.cmdShiftDown.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdShiftDown.Size = new System.Drawing.Size(25, 25);
            this.cmdShiftDown.TabIndex = 43;
            this.cmdShiftDown.Tag = "_cmdShiftDown";
            this.cmdShiftDown.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdShiftDown.UseVisualStyleBackColor = false;
            this.cmdShiftDown.Click += new System.EventHandler(this.cmdShiftDown_Click);
            // 
            // cmdShiftUp
            // 
            this.cmdShiftUp.BackColor = System.Drawing.SystemColors.Control;
            this.cmdShiftUp.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdShiftUp.Font = new System.Drawing.Font("Marlett", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdShiftUp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdShiftUp.Image = ((System.Drawing.Image)(resources.GetObject("cmdShiftUp.Image")));
            this.cmdShiftUp.Location = new System.Drawing.Point(502, 45);
            this.cmdShiftUp.Name = "cmdShiftUp";
            this.cmdShiftUp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdShiftUp.Size = new System.Drawing.Size(25, 25);
            this.cmdShiftUp.TabIndex = 42;
            this.cmdShiftUp.Tag = "_cmdShiftUp";
            this.cmdShiftUp.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdShiftUp.UseVisualStyleBackColor = false;
            this.cmdShiftUp.Click += new System.EventHandler(this.cmdShiftUp_Click);
            // 
            // cmdEnlargeY
            // 
            this.cmdEnlargeY.BackColor = System.Drawing.SystemColors.Control;
            this.cmdEnlargeY.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdEnlargeY.Font = new System.Drawing.Font("Marlett", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdEnlargeY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdEnlargeY.Image = ((System.Drawing.Image)(resources.GetObject("cmdEnlargeY.Image")));
            this.cmdEnlargeY.Location = new System.Drawing.Point(384, 45);
            this.cmdEnlargeY.Name = "cmdEnlargeY";
            this.cmdEnlargeY.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdEnlargeY.Size = new System.Drawing.Size(25, 25);
            this.cmdEnlargeY.TabIndex = 38;
            this.cmdEnlargeY.Tag = "_cmdEnlargeY";
            this.cmdEnlargeY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdEnlargeY.UseVisualStyleBackColor = false;
            this.cmdEnlargeY.Click += new System.EventHandler(this.cmdEnlargeY_Click);
            // 
            // cmdReduceY
            // 
            this.cmdReduceY.BackColor = System.Drawing.SystemColors.Control;
            this.cmdReduceY.Cursor = System.Windows.Forms.Cursors.Default;
            this.cmdReduceY.Font = new System.Drawing.Font("Marlett", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.cmdReduceY.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdReduceY.Image = ((System.Drawing.Image)(resources.GetObject("cmdReduceY.Image")));
            this.cmdReduceY.Location = new System.Drawing.Point(408, 45);
            this.cmdReduceY.Name = "cmdReduceY";
            this.cmdReduceY.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cmdReduceY.Size = new System.Drawing.Size(25, 25);
            this.cmdReduceY.TabIndex = 39;
            this.cmdReduceY.Tag = "_cmdReduceY";
            this.cmdReduceY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.cmdReduceY.UseVisualStyleBackColor = false;
            this.cmdReduceY.Click += new System.EventHandler(this.cmdReduceY_Click);
            // 
            // lblClose
            // 
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblClose.BackColor = System.Drawing.SystemColors.Window;
            this.lblClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblClose.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblClose.Location = new System.Drawing.Point(776, 2);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(16, 15);
            this.lblClose.TabIndex = 100;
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
            this.tbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.tbTitle.Location = new System.Drawing.Point(12, 49);
            this.tbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(350, 24);
            this.tbTitle.TabIndex = 101;
            this.tbTitle.Tag = "_";
            this.tbTitle.Text = "Data View";
            this.tbTitle.UseCompatibleTextRendering = true;
            // 
            // lblMinimize
            // 
            this.lblMinimize.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblMinimize.BackColor = System.Drawing.SystemColors.Window;
            this.lblMinimize.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblMinimize.Font = new System.Drawing.Font("Webdings", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lblMinimize.Location = new System.Drawing.Point(758, 2);
            this.lblMinimize.Margin = new System.Windows.Forms.Padding(0);
            this.lblMinimize.MinimumSize = new System.Drawing.Size(16, 15);
            this.lblMinimize.Name = "lblMinimize";
            this.lblMinimize.Size = new System.Drawing.Size(16, 15);
            this.lblMinimize.TabIndex = 102;
            this.lblMinimize.Tag = "";
            this.lblMinimize.Text = "\uF030";
            this.lblMinimize.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblMinimize.UseCompatibleTextRendering = true;
            this.lblMinimize.Click += new System.EventHandler(this.lblMinimize_Click);
            // 
            // frmDataChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(794, 460);
            this.Controls.Add(this.lblMinimize);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.chkCursor);
            this.Controls.Add(this.pnlCursor);
            this.Controls.Add(this.cmdClear);
            this.Controls.Add(this.grdValues);
            this.Controls.Add(this.lblClose);
            this.Controls.Add(this.cmdAutoNull);
            this.Controls.Add(this.cmdReduceX);
            this.Controls.Add(this.cmdEnlargeX);
            this.Controls.Add(this.cmdShiftRight);
            this.Controls.Add(this.cmdShiftLeft);
            this.Controls.Add(this.cmdAutoY);
            this.Controls.Add(this.cwGraphicC);
            this.Controls.Add(this.cwGraphicB);
            this.Controls.Add(this.cwGraphicA);
            this.Controls.Add(this.cmdShiftDown);
            this.Controls.Add(this.cmdShiftUp);
            this.Controls.Add(this.cmdEnlargeY);
            this.Controls.Add(this.cmdReduceY);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(794, 460);
            this.Name = "frmDataChart";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "frmDataChart";
            this.Text = "Data Chart";
            this.Activated += new System.EventHandler(this.frmDataChart_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataChart_Closed);
            this.Load += new System.EventHandler(this.frmDataChart_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataChart_SizeChanged);
            this.pnlCursor.ResumeLayout(false);
            this.pnlCursor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cwGraphicC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cwGraphicB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cwGraphicA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xyCursor2)).EndInit();
            this.ResumeLayout(false);

    }
		#endregion

    }
}
