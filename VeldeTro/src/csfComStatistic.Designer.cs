namespace VeldeTro
{
    partial class csfComStatistic
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button btClearNorveFenStatistic;
        private System.Windows.Forms.Button btClearRHEStatistic;
        private System.Windows.Forms.Label lblNorveFenCRC;
        private System.Windows.Forms.GroupBox grpBxNorveFen;
        private System.Windows.Forms.Label lblNorveFenTimeout;
        private System.Windows.Forms.TextBox tbNorveFenTimeout;
        private System.Windows.Forms.TextBox tbNorveFenCRC;
        private System.Windows.Forms.GroupBox grpBxRHECommunicationStatistic;
        private System.Windows.Forms.Label lblBusMessageCount;
        private System.Windows.Forms.TextBox tbBusMessageCount;
        private System.Windows.Forms.TextBox tbBusCommunicationErrorCount;
        private System.Windows.Forms.Label lblBusCommunicationErrorCount;
        private System.Windows.Forms.TextBox tbSlaveExceptionErrorCount;
        private System.Windows.Forms.Label lblSlaveExceptionErrorCount;
        private System.Windows.Forms.TextBox tbSlaveMessageCount;
        private System.Windows.Forms.Label lblSlaveMessageCount;
        private System.Windows.Forms.TextBox tbSlaveNoResponseCount;
        private System.Windows.Forms.Label lblSlaveNoResponseCount;
        private System.Windows.Forms.TextBox tbSlaveNAKCount;
        private System.Windows.Forms.Label lblSlaveNAKCount;
        private System.Windows.Forms.TextBox tbSlaveBusyCount;
        private System.Windows.Forms.Label lblSlaveBusyCount;
        private System.Windows.Forms.TextBox tbBusCharacterOverrunCount;
        private System.Windows.Forms.Label lblBusCharacterOverrunCount;

        /// <summary>
        /// Veraltete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(csfComStatistic));
            this.okButton = new System.Windows.Forms.Button();
            this.btClearNorveFenStatistic = new System.Windows.Forms.Button();
            this.btClearRHEStatistic = new System.Windows.Forms.Button();
            this.lblNorveFenCRC = new System.Windows.Forms.Label();
            this.grpBxNorveFen = new System.Windows.Forms.GroupBox();
            this.tbNorveFenTimeout = new System.Windows.Forms.TextBox();
            this.tbNorveFenCRC = new System.Windows.Forms.TextBox();
            this.lblNorveFenTimeout = new System.Windows.Forms.Label();
            this.grpBxRHECommunicationStatistic = new System.Windows.Forms.GroupBox();
            this.tbBusCharacterOverrunCount = new System.Windows.Forms.TextBox();
            this.lblBusCharacterOverrunCount = new System.Windows.Forms.Label();
            this.tbSlaveBusyCount = new System.Windows.Forms.TextBox();
            this.lblSlaveBusyCount = new System.Windows.Forms.Label();
            this.tbSlaveNAKCount = new System.Windows.Forms.TextBox();
            this.lblSlaveNAKCount = new System.Windows.Forms.Label();
            this.tbSlaveNoResponseCount = new System.Windows.Forms.TextBox();
            this.lblSlaveNoResponseCount = new System.Windows.Forms.Label();
            this.tbSlaveMessageCount = new System.Windows.Forms.TextBox();
            this.lblSlaveMessageCount = new System.Windows.Forms.Label();
            this.tbSlaveExceptionErrorCount = new System.Windows.Forms.TextBox();
            this.lblSlaveExceptionErrorCount = new System.Windows.Forms.Label();
            this.tbBusCommunicationErrorCount = new System.Windows.Forms.TextBox();
            this.lblBusCommunicationErrorCount = new System.Windows.Forms.Label();
            this.tbBusMessageCount = new System.Windows.Forms.TextBox();
            this.lblBusMessageCount = new System.Windows.Forms.Label();
            this.grpBxNorveFen.SuspendLayout();
            this.grpBxRHECommunicationStatistic.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(432, 458);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(87, 25);
            this.okButton.TabIndex = 25;
            this.okButton.Text = "&OK";
            // 
            // btClearNorveFenStatistic
            // 
            this.btClearNorveFenStatistic.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btClearNorveFenStatistic.Location = new System.Drawing.Point(275, 93);
            this.btClearNorveFenStatistic.Margin = new System.Windows.Forms.Padding(0);
            this.btClearNorveFenStatistic.Name = "btClearNorveFenStatistic";
            this.btClearNorveFenStatistic.Size = new System.Drawing.Size(208, 25);
            this.btClearNorveFenStatistic.TabIndex = 26;
            this.btClearNorveFenStatistic.Text = "Clear NorveFen Statistic";
            this.btClearNorveFenStatistic.Click += new System.EventHandler(this.btClearNorveFenStatistic_Click);
            // 
            // btClearRHEStatistic
            // 
            this.btClearRHEStatistic.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btClearRHEStatistic.Location = new System.Drawing.Point(275, 257);
            this.btClearRHEStatistic.Margin = new System.Windows.Forms.Padding(0);
            this.btClearRHEStatistic.Name = "btClearRHEStatistic";
            this.btClearRHEStatistic.Size = new System.Drawing.Size(208, 25);
            this.btClearRHEStatistic.TabIndex = 27;
            this.btClearRHEStatistic.Text = "Clear RHE Statistic";
            this.btClearRHEStatistic.Click += new System.EventHandler(this.btClearRHEStatistic_Click);
            // 
            // lblNorveFenCRC
            // 
            this.lblNorveFenCRC.AutoSize = true;
            this.lblNorveFenCRC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNorveFenCRC.Location = new System.Drawing.Point(19, 29);
            this.lblNorveFenCRC.Name = "lblNorveFenCRC";
            this.lblNorveFenCRC.Size = new System.Drawing.Size(243, 17);
            this.lblNorveFenCRC.TabIndex = 56;
            this.lblNorveFenCRC.Tag = "";
            this.lblNorveFenCRC.Text = "NorveFen Receive Packet Errors:";
            // 
            // grpBxNorveFen
            // 
            this.grpBxNorveFen.AutoSize = true;
            this.grpBxNorveFen.Controls.Add(this.tbNorveFenTimeout);
            this.grpBxNorveFen.Controls.Add(this.tbNorveFenCRC);
            this.grpBxNorveFen.Controls.Add(this.lblNorveFenTimeout);
            this.grpBxNorveFen.Controls.Add(this.lblNorveFenCRC);
            this.grpBxNorveFen.Controls.Add(this.btClearNorveFenStatistic);
            this.grpBxNorveFen.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.grpBxNorveFen.Location = new System.Drawing.Point(14, 13);
            this.grpBxNorveFen.Name = "grpBxNorveFen";
            this.grpBxNorveFen.Size = new System.Drawing.Size(504, 136);
            this.grpBxNorveFen.TabIndex = 57;
            this.grpBxNorveFen.TabStop = false;
            this.grpBxNorveFen.Text = "NorveFen Communication Statistics";
            // 
            // tbNorveFenTimeout
            // 
            this.tbNorveFenTimeout.AllowDrop = true;
            this.tbNorveFenTimeout.BackColor = System.Drawing.SystemColors.Window;
            this.tbNorveFenTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbNorveFenTimeout.Location = new System.Drawing.Point(360, 56);
            this.tbNorveFenTimeout.Margin = new System.Windows.Forms.Padding(2);
            this.tbNorveFenTimeout.Name = "tbNorveFenTimeout";
            this.tbNorveFenTimeout.Size = new System.Drawing.Size(122, 23);
            this.tbNorveFenTimeout.TabIndex = 61;
            this.tbNorveFenTimeout.Tag = "";
            this.tbNorveFenTimeout.Text = "!2";
            this.tbNorveFenTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tbNorveFenCRC
            // 
            this.tbNorveFenCRC.AllowDrop = true;
            this.tbNorveFenCRC.BackColor = System.Drawing.SystemColors.Window;
            this.tbNorveFenCRC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbNorveFenCRC.Location = new System.Drawing.Point(360, 26);
            this.tbNorveFenCRC.Margin = new System.Windows.Forms.Padding(2);
            this.tbNorveFenCRC.Name = "tbNorveFenCRC";
            this.tbNorveFenCRC.Size = new System.Drawing.Size(122, 23);
            this.tbNorveFenCRC.TabIndex = 60;
            this.tbNorveFenCRC.Tag = "";
            this.tbNorveFenCRC.Text = "!1";
            this.tbNorveFenCRC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNorveFenTimeout
            // 
            this.lblNorveFenTimeout.AutoSize = true;
            this.lblNorveFenTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblNorveFenTimeout.Location = new System.Drawing.Point(19, 59);
            this.lblNorveFenTimeout.Name = "lblNorveFenTimeout";
            this.lblNorveFenTimeout.Size = new System.Drawing.Size(189, 17);
            this.lblNorveFenTimeout.TabIndex = 57;
            this.lblNorveFenTimeout.Tag = "";
            this.lblNorveFenTimeout.Text = "NorveFen Timeout Errors:";
            // 
            // grpBxRHECommunicationStatistic
            // 
            this.grpBxRHECommunicationStatistic.AutoSize = true;
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbBusCharacterOverrunCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblBusCharacterOverrunCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbSlaveBusyCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblSlaveBusyCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbSlaveNAKCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblSlaveNAKCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbSlaveNoResponseCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblSlaveNoResponseCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbSlaveMessageCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblSlaveMessageCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbSlaveExceptionErrorCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblSlaveExceptionErrorCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbBusCommunicationErrorCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblBusCommunicationErrorCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.tbBusMessageCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.lblBusMessageCount);
            this.grpBxRHECommunicationStatistic.Controls.Add(this.btClearRHEStatistic);
            this.grpBxRHECommunicationStatistic.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.grpBxRHECommunicationStatistic.Location = new System.Drawing.Point(14, 153);
            this.grpBxRHECommunicationStatistic.Name = "grpBxRHECommunicationStatistic";
            this.grpBxRHECommunicationStatistic.Size = new System.Drawing.Size(504, 300);
            this.grpBxRHECommunicationStatistic.TabIndex = 58;
            this.grpBxRHECommunicationStatistic.TabStop = false;
            this.grpBxRHECommunicationStatistic.Text = "RHE Communication Statistics";
            // 
            // tbBusCharacterOverrunCount
            // 
            this.tbBusCharacterOverrunCount.AllowDrop = true;
            this.tbBusCharacterOverrunCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbBusCharacterOverrunCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbBusCharacterOverrunCount.Location = new System.Drawing.Point(360, 225);
            this.tbBusCharacterOverrunCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbBusCharacterOverrunCount.Name = "tbBusCharacterOverrunCount";
            this.tbBusCharacterOverrunCount.Size = new System.Drawing.Size(122, 23);
            this.tbBusCharacterOverrunCount.TabIndex = 75;
            this.tbBusCharacterOverrunCount.Tag = "";
            this.tbBusCharacterOverrunCount.Text = "!10";
            this.tbBusCharacterOverrunCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBusCharacterOverrunCount
            // 
            this.lblBusCharacterOverrunCount.AutoSize = true;
            this.lblBusCharacterOverrunCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBusCharacterOverrunCount.Location = new System.Drawing.Point(19, 228);
            this.lblBusCharacterOverrunCount.Name = "lblBusCharacterOverrunCount";
            this.lblBusCharacterOverrunCount.Size = new System.Drawing.Size(227, 17);
            this.lblBusCharacterOverrunCount.TabIndex = 74;
            this.lblBusCharacterOverrunCount.Tag = "";
            this.lblBusCharacterOverrunCount.Text = "Bus Character Overrun Count:";
            // 
            // tbSlaveBusyCount
            // 
            this.tbSlaveBusyCount.AllowDrop = true;
            this.tbSlaveBusyCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbSlaveBusyCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbSlaveBusyCount.Location = new System.Drawing.Point(360, 195);
            this.tbSlaveBusyCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbSlaveBusyCount.Name = "tbSlaveBusyCount";
            this.tbSlaveBusyCount.Size = new System.Drawing.Size(122, 23);
            this.tbSlaveBusyCount.TabIndex = 73;
            this.tbSlaveBusyCount.Tag = "";
            this.tbSlaveBusyCount.Text = "!9";
            this.tbSlaveBusyCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSlaveBusyCount
            // 
            this.lblSlaveBusyCount.AutoSize = true;
            this.lblSlaveBusyCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSlaveBusyCount.Location = new System.Drawing.Point(19, 198);
            this.lblSlaveBusyCount.Name = "lblSlaveBusyCount";
            this.lblSlaveBusyCount.Size = new System.Drawing.Size(140, 17);
            this.lblSlaveBusyCount.TabIndex = 72;
            this.lblSlaveBusyCount.Tag = "";
            this.lblSlaveBusyCount.Text = "Slave Busy Count:";
            // 
            // tbSlaveNAKCount
            // 
            this.tbSlaveNAKCount.AllowDrop = true;
            this.tbSlaveNAKCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbSlaveNAKCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbSlaveNAKCount.Location = new System.Drawing.Point(360, 166);
            this.tbSlaveNAKCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbSlaveNAKCount.Name = "tbSlaveNAKCount";
            this.tbSlaveNAKCount.Size = new System.Drawing.Size(122, 23);
            this.tbSlaveNAKCount.TabIndex = 71;
            this.tbSlaveNAKCount.Tag = "";
            this.tbSlaveNAKCount.Text = "!8";
            this.tbSlaveNAKCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSlaveNAKCount
            // 
            this.lblSlaveNAKCount.AutoSize = true;
            this.lblSlaveNAKCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSlaveNAKCount.Location = new System.Drawing.Point(19, 169);
            this.lblSlaveNAKCount.Name = "lblSlaveNAKCount";
            this.lblSlaveNAKCount.Size = new System.Drawing.Size(136, 17);
            this.lblSlaveNAKCount.TabIndex = 70;
            this.lblSlaveNAKCount.Tag = "";
            this.lblSlaveNAKCount.Text = "Slave NAK Count:";
            // 
            // tbSlaveNoResponseCount
            // 
            this.tbSlaveNoResponseCount.AllowDrop = true;
            this.tbSlaveNoResponseCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbSlaveNoResponseCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbSlaveNoResponseCount.Location = new System.Drawing.Point(360, 139);
            this.tbSlaveNoResponseCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbSlaveNoResponseCount.Name = "tbSlaveNoResponseCount";
            this.tbSlaveNoResponseCount.Size = new System.Drawing.Size(122, 23);
            this.tbSlaveNoResponseCount.TabIndex = 69;
            this.tbSlaveNoResponseCount.Tag = "";
            this.tbSlaveNoResponseCount.Text = "!7";
            this.tbSlaveNoResponseCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSlaveNoResponseCount
            // 
            this.lblSlaveNoResponseCount.AutoSize = true;
            this.lblSlaveNoResponseCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSlaveNoResponseCount.Location = new System.Drawing.Point(19, 142);
            this.lblSlaveNoResponseCount.Name = "lblSlaveNoResponseCount";
            this.lblSlaveNoResponseCount.Size = new System.Drawing.Size(202, 17);
            this.lblSlaveNoResponseCount.TabIndex = 68;
            this.lblSlaveNoResponseCount.Tag = "";
            this.lblSlaveNoResponseCount.Text = "Slave No Response Count:";
            // 
            // tbSlaveMessageCount
            // 
            this.tbSlaveMessageCount.AllowDrop = true;
            this.tbSlaveMessageCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbSlaveMessageCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbSlaveMessageCount.Location = new System.Drawing.Point(360, 111);
            this.tbSlaveMessageCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbSlaveMessageCount.Name = "tbSlaveMessageCount";
            this.tbSlaveMessageCount.Size = new System.Drawing.Size(122, 23);
            this.tbSlaveMessageCount.TabIndex = 67;
            this.tbSlaveMessageCount.Tag = "";
            this.tbSlaveMessageCount.Text = "!6";
            this.tbSlaveMessageCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSlaveMessageCount
            // 
            this.lblSlaveMessageCount.AutoSize = true;
            this.lblSlaveMessageCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSlaveMessageCount.Location = new System.Drawing.Point(19, 114);
            this.lblSlaveMessageCount.Name = "lblSlaveMessageCount";
            this.lblSlaveMessageCount.Size = new System.Drawing.Size(169, 17);
            this.lblSlaveMessageCount.TabIndex = 66;
            this.lblSlaveMessageCount.Tag = "";
            this.lblSlaveMessageCount.Text = "Slave Message Count:";
            // 
            // tbSlaveExceptionErrorCount
            // 
            this.tbSlaveExceptionErrorCount.AllowDrop = true;
            this.tbSlaveExceptionErrorCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbSlaveExceptionErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbSlaveExceptionErrorCount.Location = new System.Drawing.Point(360, 83);
            this.tbSlaveExceptionErrorCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbSlaveExceptionErrorCount.Name = "tbSlaveExceptionErrorCount";
            this.tbSlaveExceptionErrorCount.Size = new System.Drawing.Size(122, 23);
            this.tbSlaveExceptionErrorCount.TabIndex = 65;
            this.tbSlaveExceptionErrorCount.Tag = "";
            this.tbSlaveExceptionErrorCount.Text = "!5";
            this.tbSlaveExceptionErrorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblSlaveExceptionErrorCount
            // 
            this.lblSlaveExceptionErrorCount.AutoSize = true;
            this.lblSlaveExceptionErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblSlaveExceptionErrorCount.Location = new System.Drawing.Point(19, 86);
            this.lblSlaveExceptionErrorCount.Name = "lblSlaveExceptionErrorCount";
            this.lblSlaveExceptionErrorCount.Size = new System.Drawing.Size(217, 17);
            this.lblSlaveExceptionErrorCount.TabIndex = 64;
            this.lblSlaveExceptionErrorCount.Tag = "";
            this.lblSlaveExceptionErrorCount.Text = "Slave Exception Error Count:";
            // 
            // tbBusCommunicationErrorCount
            // 
            this.tbBusCommunicationErrorCount.AllowDrop = true;
            this.tbBusCommunicationErrorCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbBusCommunicationErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbBusCommunicationErrorCount.Location = new System.Drawing.Point(360, 55);
            this.tbBusCommunicationErrorCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbBusCommunicationErrorCount.Name = "tbBusCommunicationErrorCount";
            this.tbBusCommunicationErrorCount.Size = new System.Drawing.Size(122, 23);
            this.tbBusCommunicationErrorCount.TabIndex = 63;
            this.tbBusCommunicationErrorCount.Tag = "";
            this.tbBusCommunicationErrorCount.Text = "!4";
            this.tbBusCommunicationErrorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBusCommunicationErrorCount
            // 
            this.lblBusCommunicationErrorCount.AutoSize = true;
            this.lblBusCommunicationErrorCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBusCommunicationErrorCount.Location = new System.Drawing.Point(19, 58);
            this.lblBusCommunicationErrorCount.Name = "lblBusCommunicationErrorCount";
            this.lblBusCommunicationErrorCount.Size = new System.Drawing.Size(243, 17);
            this.lblBusCommunicationErrorCount.TabIndex = 62;
            this.lblBusCommunicationErrorCount.Tag = "";
            this.lblBusCommunicationErrorCount.Text = "Bus Communication Error Count:";
            // 
            // tbBusMessageCount
            // 
            this.tbBusMessageCount.AllowDrop = true;
            this.tbBusMessageCount.BackColor = System.Drawing.SystemColors.Window;
            this.tbBusMessageCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.tbBusMessageCount.Location = new System.Drawing.Point(360, 27);
            this.tbBusMessageCount.Margin = new System.Windows.Forms.Padding(2);
            this.tbBusMessageCount.Name = "tbBusMessageCount";
            this.tbBusMessageCount.Size = new System.Drawing.Size(122, 23);
            this.tbBusMessageCount.TabIndex = 61;
            this.tbBusMessageCount.Tag = "";
            this.tbBusMessageCount.Text = "!3";
            this.tbBusMessageCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblBusMessageCount
            // 
            this.lblBusMessageCount.AutoSize = true;
            this.lblBusMessageCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblBusMessageCount.Location = new System.Drawing.Point(19, 30);
            this.lblBusMessageCount.Name = "lblBusMessageCount";
            this.lblBusMessageCount.Size = new System.Drawing.Size(156, 17);
            this.lblBusMessageCount.TabIndex = 58;
            this.lblBusMessageCount.Tag = "";
            this.lblBusMessageCount.Text = "Bus Message Count:";
            // 
            // csfComStatistic
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(533, 493);
            this.Controls.Add(this.grpBxRHECommunicationStatistic);
            this.Controls.Add(this.grpBxNorveFen);
            this.Controls.Add(this.okButton);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "csfComStatistic";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Modbus Communiation Statistic";
            this.Load += new System.EventHandler(this.csfComStatistic_Load);
            this.grpBxNorveFen.ResumeLayout(false);
            this.grpBxNorveFen.PerformLayout();
            this.grpBxRHECommunicationStatistic.ResumeLayout(false);
            this.grpBxRHECommunicationStatistic.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    } //partial class csfComStatistic
} //namespace VeldeTro
