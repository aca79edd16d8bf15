namespace VeldeTro
{
    partial class frmConnection
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMenuHierachy = new System.Windows.Forms.Label();
            this.rbSerial = new System.Windows.Forms.RadioButton();
            this.rbNetwork = new System.Windows.Forms.RadioButton();
            this.rbSimulation = new System.Windows.Forms.RadioButton();
            this.rbHART = new System.Windows.Forms.RadioButton();
            this.grpConnectionType = new System.Windows.Forms.GroupBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.cboComPort = new System.Windows.Forms.ComboBox();
            this.lblBaudRate = new System.Windows.Forms.Label();
            this.cboBaudRate = new System.Windows.Forms.ComboBox();
            this.lblParity = new System.Windows.Forms.Label();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.lblStopBits = new System.Windows.Forms.Label();
            this.cboStopBits = new System.Windows.Forms.ComboBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.cboAddress = new System.Windows.Forms.ComboBox();
            this.btnScan = new System.Windows.Forms.Button();
            this.grpSerial = new System.Windows.Forms.GroupBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.tbIPAddress = new System.Windows.Forms.TextBox();
            this.lblPortNo = new System.Windows.Forms.Label();
            this.tbPortNo = new System.Windows.Forms.TextBox();
            this.lblNetworkAddress = new System.Windows.Forms.Label();
            this.tbNetworkAddress = new System.Windows.Forms.TextBox();
            this.lblTimeout = new System.Windows.Forms.Label();
            this.tbTimeout = new System.Windows.Forms.TextBox();
            this.grpNetwork = new System.Windows.Forms.GroupBox();
            this.lblHARTPort = new System.Windows.Forms.Label();
            this.cboHARTPort = new System.Windows.Forms.ComboBox();
            this.lblHARTPoll = new System.Windows.Forms.Label();
            this.cboHARTPoll = new System.Windows.Forms.ComboBox();
            this.grpHART = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.grpConnectionType.SuspendLayout();
            this.grpSerial.SuspendLayout();
            this.grpNetwork.SuspendLayout();
            this.grpHART.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMenuHierachy
            // 
            this.lblMenuHierachy.BackColor = System.Drawing.SystemColors.Window;
            this.lblMenuHierachy.ForeColor = System.Drawing.Color.FromArgb(5, 161, 230);
            this.lblMenuHierachy.Location = new System.Drawing.Point(9, 12);
            this.lblMenuHierachy.Name = "lblMenuHierachy";
            this.lblMenuHierachy.Size = new System.Drawing.Size(1125, 25);
            this.lblMenuHierachy.Text = "!Menu Hierarchy";
            this.lblMenuHierachy.UseCompatibleTextRendering = true;
            // 
            // rbSerial
            // 
            this.rbSerial.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rbSerial.Location = new System.Drawing.Point(16, 24);
            this.rbSerial.Name = "rbSerial";
            this.rbSerial.Size = new System.Drawing.Size(250, 28);
            this.rbSerial.Tag = "rbSerial";
            this.rbSerial.Text = "Serial (Modbus RTU)";
            this.rbSerial.UseCompatibleTextRendering = true;
            this.rbSerial.CheckedChanged += new System.EventHandler(this.rbConnectionType_CheckedChanged);
            // 
            // rbNetwork
            // 
            this.rbNetwork.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rbNetwork.Location = new System.Drawing.Point(290, 24);
            this.rbNetwork.Name = "rbNetwork";
            this.rbNetwork.Size = new System.Drawing.Size(250, 28);
            this.rbNetwork.Tag = "rbNetwork";
            this.rbNetwork.Text = "Network (Modbus TCP)";
            this.rbNetwork.UseCompatibleTextRendering = true;
            this.rbNetwork.CheckedChanged += new System.EventHandler(this.rbConnectionType_CheckedChanged);
            // 
            // rbSimulation
            // 
            this.rbSimulation.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rbSimulation.Location = new System.Drawing.Point(564, 24);
            this.rbSimulation.Name = "rbSimulation";
            this.rbSimulation.Size = new System.Drawing.Size(250, 28);
            this.rbSimulation.Tag = "rbSimulation";
            this.rbSimulation.Text = "Simulation";
            this.rbSimulation.UseCompatibleTextRendering = true;
            this.rbSimulation.CheckedChanged += new System.EventHandler(this.rbConnectionType_CheckedChanged);
            // 
            // rbHART
            // 
            this.rbHART.Font = new System.Drawing.Font("Tahoma", 12F);
            this.rbHART.Location = new System.Drawing.Point(838, 24);
            this.rbHART.Name = "rbHART";
            this.rbHART.Size = new System.Drawing.Size(250, 28);
            this.rbHART.Tag = "rbHART";
            this.rbHART.Text = "HART Modem";
            this.rbHART.UseCompatibleTextRendering = true;
            this.rbHART.CheckedChanged += new System.EventHandler(this.rbConnectionType_CheckedChanged);
            // 
            // grpConnectionType
            // 
            this.grpConnectionType.Controls.Add(this.rbSerial);
            this.grpConnectionType.Controls.Add(this.rbNetwork);
            this.grpConnectionType.Controls.Add(this.rbSimulation);
            this.grpConnectionType.Controls.Add(this.rbHART);
            this.grpConnectionType.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpConnectionType.Location = new System.Drawing.Point(12, 45);
            this.grpConnectionType.Name = "grpConnectionType";
            this.grpConnectionType.Size = new System.Drawing.Size(1118, 62);
            this.grpConnectionType.TabStop = false;
            this.grpConnectionType.Tag = "grpConnectionType";
            this.grpConnectionType.Text = "Connection Type";
            // 
            // lblComPort
            // 
            this.lblComPort.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblComPort.Location = new System.Drawing.Point(16, 34);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(200, 24);
            this.lblComPort.Tag = "lblComPort";
            this.lblComPort.Text = "COM Port:";
            this.lblComPort.UseCompatibleTextRendering = true;
            // 
            // cboComPort
            // 
            this.cboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboComPort.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboComPort.Location = new System.Drawing.Point(230, 30);
            this.cboComPort.Name = "cboComPort";
            this.cboComPort.Size = new System.Drawing.Size(300, 27);
            // 
            // lblBaudRate
            // 
            this.lblBaudRate.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBaudRate.Location = new System.Drawing.Point(16, 72);
            this.lblBaudRate.Name = "lblBaudRate";
            this.lblBaudRate.Size = new System.Drawing.Size(200, 24);
            this.lblBaudRate.Tag = "lblBaudRate";
            this.lblBaudRate.Text = "Baud Rate:";
            this.lblBaudRate.UseCompatibleTextRendering = true;
            // 
            // cboBaudRate
            // 
            this.cboBaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBaudRate.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboBaudRate.Location = new System.Drawing.Point(230, 68);
            this.cboBaudRate.Name = "cboBaudRate";
            this.cboBaudRate.Size = new System.Drawing.Size(300, 27);
            this.cboBaudRate.Items.AddRange(new object[] {"1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200"});
            // 
            // lblParity
            // 
            this.lblParity.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblParity.Location = new System.Drawing.Point(16, 110);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(200, 24);
            this.lblParity.Tag = "lblParity";
            this.lblParity.Text = "Parity:";
            this.lblParity.UseCompatibleTextRendering = true;
            // 
            // cboParity
            // 
            this.cboParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboParity.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboParity.Location = new System.Drawing.Point(230, 106);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(300, 27);
            this.cboParity.Items.AddRange(new object[] {"None", "Odd", "Even"});
            // 
            // lblStopBits
            // 
            this.lblStopBits.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblStopBits.Location = new System.Drawing.Point(16, 148);
            this.lblStopBits.Name = "lblStopBits";
            this.lblStopBits.Size = new System.Drawing.Size(200, 24);
            this.lblStopBits.Tag = "lblStopBits";
            this.lblStopBits.Text = "Stop Bits:";
            this.lblStopBits.UseCompatibleTextRendering = true;
            // 
            // cboStopBits
            // 
            this.cboStopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStopBits.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboStopBits.Location = new System.Drawing.Point(230, 144);
            this.cboStopBits.Name = "cboStopBits";
            this.cboStopBits.Size = new System.Drawing.Size(300, 27);
            this.cboStopBits.Items.AddRange(new object[] {"1", "2"});
            // 
            // lblAddress
            // 
            this.lblAddress.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblAddress.Location = new System.Drawing.Point(16, 186);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(200, 24);
            this.lblAddress.Tag = "lblAddress";
            this.lblAddress.Text = "Modbus Address:";
            this.lblAddress.UseCompatibleTextRendering = true;
            // 
            // cboAddress
            // 
            this.cboAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboAddress.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboAddress.Location = new System.Drawing.Point(230, 182);
            this.cboAddress.Name = "cboAddress";
            this.cboAddress.Size = new System.Drawing.Size(120, 27);
            // 
            // btnScan
            // 
            this.btnScan.BackColor = System.Drawing.SystemColors.Window;
            this.btnScan.FlatAppearance.BorderSize = 2;
            this.btnScan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScan.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnScan.Location = new System.Drawing.Point(360, 178);
            this.btnScan.Name = "btnScan";
            this.btnScan.Size = new System.Drawing.Size(170, 38);
            this.btnScan.Tag = "btnScan";
            this.btnScan.Text = "Scan";
            this.btnScan.UseCompatibleTextRendering = true;
            this.btnScan.UseVisualStyleBackColor = false;
            this.btnScan.Click += new System.EventHandler(this.btnScan_Click);
            // 
            // grpSerial
            // 
            this.grpSerial.Controls.Add(this.lblComPort);
            this.grpSerial.Controls.Add(this.cboComPort);
            this.grpSerial.Controls.Add(this.lblBaudRate);
            this.grpSerial.Controls.Add(this.cboBaudRate);
            this.grpSerial.Controls.Add(this.lblParity);
            this.grpSerial.Controls.Add(this.cboParity);
            this.grpSerial.Controls.Add(this.lblStopBits);
            this.grpSerial.Controls.Add(this.cboStopBits);
            this.grpSerial.Controls.Add(this.lblAddress);
            this.grpSerial.Controls.Add(this.cboAddress);
            this.grpSerial.Controls.Add(this.btnScan);
            this.grpSerial.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpSerial.Location = new System.Drawing.Point(12, 115);
            this.grpSerial.Name = "grpSerial";
            this.grpSerial.Size = new System.Drawing.Size(550, 235);
            this.grpSerial.TabStop = false;
            this.grpSerial.Tag = "grpSerial";
            this.grpSerial.Text = "Serial Connection";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblIPAddress.Location = new System.Drawing.Point(16, 34);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(200, 24);
            this.lblIPAddress.Tag = "lblIPAddress";
            this.lblIPAddress.Text = "IP Address:";
            this.lblIPAddress.UseCompatibleTextRendering = true;
            // 
            // tbIPAddress
            // 
            this.tbIPAddress.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbIPAddress.Location = new System.Drawing.Point(230, 30);
            this.tbIPAddress.Name = "tbIPAddress";
            this.tbIPAddress.Size = new System.Drawing.Size(300, 27);
            // 
            // lblPortNo
            // 
            this.lblPortNo.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblPortNo.Location = new System.Drawing.Point(16, 72);
            this.lblPortNo.Name = "lblPortNo";
            this.lblPortNo.Size = new System.Drawing.Size(200, 24);
            this.lblPortNo.Tag = "lblPortNo";
            this.lblPortNo.Text = "Port Number:";
            this.lblPortNo.UseCompatibleTextRendering = true;
            // 
            // tbPortNo
            // 
            this.tbPortNo.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbPortNo.Location = new System.Drawing.Point(230, 68);
            this.tbPortNo.Name = "tbPortNo";
            this.tbPortNo.Size = new System.Drawing.Size(300, 27);
            // 
            // lblNetworkAddress
            // 
            this.lblNetworkAddress.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblNetworkAddress.Location = new System.Drawing.Point(16, 110);
            this.lblNetworkAddress.Name = "lblNetworkAddress";
            this.lblNetworkAddress.Size = new System.Drawing.Size(200, 24);
            this.lblNetworkAddress.Tag = "lblNetworkAddress";
            this.lblNetworkAddress.Text = "Modbus Address:";
            this.lblNetworkAddress.UseCompatibleTextRendering = true;
            // 
            // tbNetworkAddress
            // 
            this.tbNetworkAddress.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbNetworkAddress.Location = new System.Drawing.Point(230, 106);
            this.tbNetworkAddress.Name = "tbNetworkAddress";
            this.tbNetworkAddress.Size = new System.Drawing.Size(300, 27);
            // 
            // lblTimeout
            // 
            this.lblTimeout.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblTimeout.Location = new System.Drawing.Point(16, 148);
            this.lblTimeout.Name = "lblTimeout";
            this.lblTimeout.Size = new System.Drawing.Size(200, 24);
            this.lblTimeout.Tag = "lblTimeout";
            this.lblTimeout.Text = "Timeout [ms]:";
            this.lblTimeout.UseCompatibleTextRendering = true;
            // 
            // tbTimeout
            // 
            this.tbTimeout.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbTimeout.Location = new System.Drawing.Point(230, 144);
            this.tbTimeout.Name = "tbTimeout";
            this.tbTimeout.Size = new System.Drawing.Size(300, 27);
            // 
            // grpNetwork
            // 
            this.grpNetwork.Controls.Add(this.lblIPAddress);
            this.grpNetwork.Controls.Add(this.tbIPAddress);
            this.grpNetwork.Controls.Add(this.lblPortNo);
            this.grpNetwork.Controls.Add(this.tbPortNo);
            this.grpNetwork.Controls.Add(this.lblNetworkAddress);
            this.grpNetwork.Controls.Add(this.tbNetworkAddress);
            this.grpNetwork.Controls.Add(this.lblTimeout);
            this.grpNetwork.Controls.Add(this.tbTimeout);
            this.grpNetwork.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpNetwork.Location = new System.Drawing.Point(580, 115);
            this.grpNetwork.Name = "grpNetwork";
            this.grpNetwork.Size = new System.Drawing.Size(550, 190);
            this.grpNetwork.TabStop = false;
            this.grpNetwork.Tag = "grpNetwork";
            this.grpNetwork.Text = "Network Connection";
            // 
            // lblHARTPort
            // 
            this.lblHARTPort.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblHARTPort.Location = new System.Drawing.Point(16, 34);
            this.lblHARTPort.Name = "lblHARTPort";
            this.lblHARTPort.Size = new System.Drawing.Size(200, 24);
            this.lblHARTPort.Tag = "lblHARTPort";
            this.lblHARTPort.Text = "COM Port:";
            this.lblHARTPort.UseCompatibleTextRendering = true;
            // 
            // cboHARTPort
            // 
            this.cboHARTPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboHARTPort.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboHARTPort.Location = new System.Drawing.Point(230, 30);
            this.cboHARTPort.Name = "cboHARTPort";
            this.cboHARTPort.Size = new System.Drawing.Size(300, 27);
            // 
            // lblHARTPoll
            // 
            this.lblHARTPoll.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblHARTPoll.Location = new System.Drawing.Point(16, 72);
            this.lblHARTPoll.Name = "lblHARTPoll";
            this.lblHARTPoll.Size = new System.Drawing.Size(200, 24);
            this.lblHARTPoll.Tag = "lblHARTPoll";
            this.lblHARTPoll.Text = "Polling Address:";
            this.lblHARTPoll.UseCompatibleTextRendering = true;
            // 
            // cboHARTPoll
            // 
            this.cboHARTPoll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHARTPoll.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cboHARTPoll.Location = new System.Drawing.Point(230, 68);
            this.cboHARTPoll.Name = "cboHARTPoll";
            this.cboHARTPoll.Size = new System.Drawing.Size(120, 27);
            this.cboHARTPoll.Items.AddRange(new object[] {"0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15"});
            // 
            // grpHART
            // 
            this.grpHART.Controls.Add(this.lblHARTPort);
            this.grpHART.Controls.Add(this.cboHARTPort);
            this.grpHART.Controls.Add(this.lblHARTPoll);
            this.grpHART.Controls.Add(this.cboHARTPoll);
            this.grpHART.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpHART.Location = new System.Drawing.Point(580, 312);
            this.grpHART.Name = "grpHART";
            this.grpHART.Size = new System.Drawing.Size(550, 113);
            this.grpHART.TabStop = false;
            this.grpHART.Tag = "grpHART";
            this.grpHART.Text = "HART Modem";
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblStatus.Location = new System.Drawing.Point(12, 365);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(550, 80);
            this.lblStatus.Text = "";
            this.lblStatus.UseCompatibleTextRendering = true;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Window;
            this.btnClose.FlatAppearance.BorderSize = 2;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(12, 491);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(188, 38);
            this.btnClose.Tag = "cmdClose";
            this.btnClose.Text = "Close";
            this.btnClose.UseCompatibleTextRendering = true;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.BackColor = System.Drawing.SystemColors.Window;
            this.btnDisconnect.FlatAppearance.BorderSize = 2;
            this.btnDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDisconnect.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDisconnect.Location = new System.Drawing.Point(700, 491);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(200, 38);
            this.btnDisconnect.Tag = "cmdDisconnect";
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseCompatibleTextRendering = true;
            this.btnDisconnect.UseVisualStyleBackColor = false;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.BackColor = System.Drawing.SystemColors.Window;
            this.btnConnect.FlatAppearance.BorderSize = 2;
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConnect.Location = new System.Drawing.Point(925, 491);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(200, 38);
            this.btnConnect.Tag = "cmdConnect";
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseCompatibleTextRendering = true;
            this.btnConnect.UseVisualStyleBackColor = false;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // frmConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.ControlBox = false;
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnDisconnect);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.grpHART);
            this.Controls.Add(this.grpNetwork);
            this.Controls.Add(this.grpSerial);
            this.Controls.Add(this.grpConnectionType);
            this.Controls.Add(this.lblMenuHierachy);
            this.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmConnection";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Connection";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmConnection_FormClosed);
            this.Load += new System.EventHandler(this.frmConnection_Load);
            this.SizeChanged += new System.EventHandler(this.frmConnection_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmConnection_Paint);
            this.grpConnectionType.ResumeLayout(false);
            this.grpSerial.ResumeLayout(false);
            this.grpNetwork.ResumeLayout(false);
            this.grpHART.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.Label lblMenuHierachy;
        private System.Windows.Forms.RadioButton rbSerial;
        private System.Windows.Forms.RadioButton rbNetwork;
        private System.Windows.Forms.RadioButton rbSimulation;
        private System.Windows.Forms.RadioButton rbHART;
        private System.Windows.Forms.GroupBox grpConnectionType;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.ComboBox cboComPort;
        private System.Windows.Forms.Label lblBaudRate;
        private System.Windows.Forms.ComboBox cboBaudRate;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.ComboBox cboParity;
        private System.Windows.Forms.Label lblStopBits;
        private System.Windows.Forms.ComboBox cboStopBits;
        private System.Windows.Forms.Label lblAddress;
        public System.Windows.Forms.ComboBox cboAddress;
        public System.Windows.Forms.Button btnScan;
        private System.Windows.Forms.GroupBox grpSerial;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.TextBox tbIPAddress;
        private System.Windows.Forms.Label lblPortNo;
        private System.Windows.Forms.TextBox tbPortNo;
        private System.Windows.Forms.Label lblNetworkAddress;
        private System.Windows.Forms.TextBox tbNetworkAddress;
        private System.Windows.Forms.Label lblTimeout;
        private System.Windows.Forms.TextBox tbTimeout;
        private System.Windows.Forms.GroupBox grpNetwork;
        private System.Windows.Forms.Label lblHARTPort;
        private System.Windows.Forms.ComboBox cboHARTPort;
        private System.Windows.Forms.Label lblHARTPoll;
        private System.Windows.Forms.ComboBox cboHARTPoll;
        private System.Windows.Forms.GroupBox grpHART;
        public System.Windows.Forms.Label lblStatus;
        public System.Windows.Forms.Button btnClose;
        public System.Windows.Forms.Button btnDisconnect;
        public System.Windows.Forms.Button btnConnect;
    }
}
