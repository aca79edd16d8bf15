namespace VeldeTro
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Drawing;


	using System.Collections.Generic;
    using NationalInstruments.UI.WindowsForms;
    using NationalInstruments.UI;

	using PdfSharp;
	using PdfSharp.Pdf;
	using PdfSharp.Pdf.IO;
	using PdfSharp.Drawing;
	using PdfSharp.Drawing.Layout;


    public class frmDataDashboard_Three : Form
    {
        public static frmDataDashboard_Three Instance = null;
        public static UInt16 zeroing_ongoing = 0;
        public static UInt32 zeroing_just_started = 0;
        public static frmDataDashboard_Three orig_form = new frmDataDashboard_Three();


        public static fastAccessRecord[] fastRecordStruct = new fastAccessRecord[] { 
                new fastAccessRecord(0x401A, 0, -1),
                new fastAccessRecord(0x401C, 4, -1),
                new fastAccessRecord(0x401E, 8, -1),
                new fastAccessRecord(0x4020, 12,  0),
		        new fastAccessRecord(0x4806, 16, -1),
		        new fastAccessRecord(0x4900, 20, -1),
		        new fastAccessRecord(0x4A00, 24, -1),
		        new fastAccessRecord(0x4B00, 28, -1),

                new fastAccessRecord(0x4B02, 32, -1),
                new fastAccessRecord(0x4B04, 36, -1),
                new fastAccessRecord(0x4B06, 40, -1),
                new fastAccessRecord(0x4B08, 44, -1),
                new fastAccessRecord(0x4B0A, 48, -1),
                new fastAccessRecord(0x4500, 52, -1),
                new fastAccessRecord(0x4502, 56, -1),
                new fastAccessRecord(0x4504, 60, -1),
                new fastAccessRecord(0x4026, 68, -1),
                new fastAccessRecord(0x480A, 72, -1),
                new fastAccessRecord(0x4904, 80, -1),
                new fastAccessRecord(0x4A02, 84, -1)};

        public static List<String> myDashboardAddressList = new List<string>
                                    {   "0x4020", // Status
                                        "0x4704", // Zero phase
                                        "0x4706", // Zeroing state
                                        "0x6924", // Cutoff limit
                                        "0x470C", // Zero verification state
                                        "0x470E"}; // Determined zero

        public struct fastAccessRecord
        {
            public UInt16 modbusAddress;
            public UInt16 recordOffset;
            public int dashboardIndex;

            public fastAccessRecord(UInt16 addr, UInt16 offset, int index)
            {
                modbusAddress = addr;
                recordOffset = offset;
                dashboardIndex = index;
            }
        };

        public const int fastRecordSizeRHE16 = 16;
        public const int fastRecordSizeRHE2X = 18;
        public const int fastRecordSizeRHE2_Plus = 20;

        public static UInt32 zeroingstatus = 0;
        public static int ZeroingState = 0;

        private bool filterFlowMainChanged;
        private bool filterFlowDisplayChanged;
        private bool filterFlowModbusChanged;
        private bool filterFlowFrequencyChanged;
        private bool filterCurrout1Changed;
        private bool filterCurrout2Changed;
        private bool filterDensityChanged;
        private float filterFlowMainTauValue;
        private float filterFlowDisplayValue;
        private float filterFlowModbusValue;
        private float filterFlowFrequencyValue;
        private float filterCurrout1Value;
        private float filterCurrout2Value;
        private float filterDensityMainTauValue;
        private int filterFlowMainValue = 5;
        private float currentFrequency = 200.0F;
        private uint filterDensityMainValue = 5;

        public frmDataDashboard_Three()
        {
            InitializeComponent();
        }

        private void frmDataDashboard_Three_Load(object sender, EventArgs e)
        {
            Settings.SelectedDashboardItems.Clear();
            frmDataDashboard_Three.Instance = this;
            this.BackColor = MainWindow.Quabevel_backcolor;
            grpZeropointVerification.BackColor = MainWindow.Quabevel_backcolor;
            btnNextFilter.BackColor = MainWindow.Quabevel_backcolor;
            btnPrevMain.BackColor = MainWindow.Quabevel_backcolor;
            lblCutOff.BackColor = MainWindow.Quabevel_backcolor;
            lblCutOffUnit.BackColor = MainWindow.Quabevel_backcolor;
            lblZeroCaption.BackColor = MainWindow.Quabevel_backcolor;
            lblZeroingCount.BackColor = MainWindow.Quabevel_backcolor;
            lblFilterFast.BackColor = MainWindow.Quabevel_backcolor;
            lblFilterSlow.BackColor = MainWindow.Quabevel_backcolor;
            grpZeroing.BackColor = MainWindow.Quabevel_backcolor;
            cmdGenerateDocument.BackColor = MainWindow.Quabevel_backcolor;
            cmdGenerateDocument.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdInstallZP.BackColor = MainWindow.Quabevel_backcolor;
            cmdInstallZP.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdZeropointVerfication.BackColor = MainWindow.Quabevel_backcolor;
            cmdZeropointVerfication.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdZeroSensor.BackColor = MainWindow.Quabevel_backcolor;
            cmdZeroSensor.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor;
            cmdSetFilters.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            cmdUpdateFromRHE.BackColor = MainWindow.Quabevel_backcolor;
            cmdUpdateFromRHE.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
            toolStripMain.BackColor = MainWindow.Quabevel_backcolor_light;

            Language.LanguageGetControlTexts(this);

            InitFormProperties();

	        grpZeropointVerification.BackColor = MainWindow.Quabevel_backcolor;
	        grpFilters.BackColor = MainWindow.Quabevel_backcolor;
	        btnNextFilter.BackColor = MainWindow.Quabevel_backcolor;
            btnNextFilter.ForeColor = MainWindow.Quabevel_color;
	        btnNextFilter.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
	        btnPrevMain.FlatAppearance.MouseOverBackColor = MainWindow.Quabevel_backcolor_light;
	        btnPrevMain.ForeColor = MainWindow.Quabevel_color;
	        btnPrevMain.BackColor = MainWindow.Quabevel_backcolor;

            lblCutOffUnit.Text = Units.GetUnit("0x6924");
            MainWindow.MainFormatToolStrip(toolStripMain);
            Language.LanguageGetControlTexts(this);
            frmDataDashboard_UpdateConfig(true);

	        this.Size = new Size(MainWindow.main_subwindow_width, MainWindow.main_subwindow_height);
	        MainWindow.MainZoomControl(toolStripMain, frmDataDashboard_Three.orig_form.toolStripMain, (float)this.Width/1142.0F, (float)this.Height/550.0F);

            if (frmConnection.useNetwork == 0)
            {
                pbConnect.Image = VeldeTro.Properties.Resources.serial;
            }
            else if (frmConnection.useNetwork == 2)
            {
                pbConnect.Image = VeldeTro.Properties.Resources.simulation.ToBitmap();
            }
            else
            {
                pbConnect.Image = VeldeTro.Properties.Resources.ethernet;
            }
            if (Settings.MonitoringStarted)
            {
                startDashboardMeasurements();
	        }
	        ActiveControl = null;
        }

        public void UpdateZeroVerfication(uint zero_status)
        {
            string l = "Not present.;Current Zero Point still valid.;Installation of new Zero Point recommended.;Implausible Zero Point determined.";
            Language.LanguageGetText ("textZeroVerificationStatusSet", ref l);

            string[] zero_results = l.Split (new char[] {';'});

            lblZeroingResultText.Text = (zero_results.Length > zero_status) ? zero_results[zero_status] : "???";
            if (zero_status <= 1)
            {
                lblZeroingResultText.BackColor = Color.PaleGreen;
            }
            else if (zero_status > 2)
            {
                lblZeroingResultText.BackColor = Color.LightPink;
            }
            else
            {
                lblZeroingResultText.BackColor = Color.Yellow;
            }

            if (ModbusController.is_RHE4X_301)
            {
                cmdZeropointVerfication.Enabled = (zeroing_ongoing == 0);
                if (zero_status == 0)
                {
                    cmdGenerateDocument.Enabled = false;
                    cmdInstallZP.Enabled = false;
                }
                else if (zero_status == 1 || zero_status == 2)
                {
                    cmdGenerateDocument.Enabled = (zeroing_ongoing == 0);
                    cmdInstallZP.Enabled = (ModbusController.firmware_update_allowed || ((ModbusController.custody & 1u) != 0)) && (zeroing_ongoing == 0);
                }
                else
                {
                    cmdGenerateDocument.Enabled = false;
                    cmdInstallZP.Enabled = false;
                }
            }
            else
            {
                cmdZeropointVerfication.Enabled = false;
            }
        }

        public void frmDataDashboard_UpdateConfig(bool update_frequency)
        {
            cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor;

            try
            {
	            this.Text = "Dashboard I/O " + ModbusController.TransmitterType + " #" + ModbusController.SerialNo;
                cmdUpdateFromRHE_Do(update_frequency);

                if (MainWindow.roleId < 1)
                {
                    cmdZeroSensor.Enabled = false;
                    grpZeropointVerification.Enabled = false;
                    grpFilters.Enabled = false;
					Language.LanguageGetControlText (cmdZeroSensor);
                }
	            else
	            {
	                cmdZeroSensor.Enabled = (ModbusController.firmware_update_allowed || ((ModbusController.custody & 1u) != 0));
	                grpFilters.Enabled = ModbusController.firmware_update_allowed;
		            if (ModbusController.is_RHE4X_301)
		            {
		                grpZeropointVerification.Enabled = true;
		                if (ModbusController.SendGetValue(0x470C, out zeroingstatus) != enComState.statusOk)
		                {
			                zeroingstatus = 0;
		                }
		                UpdateZeroVerfication(zeroingstatus);
						if (MainWindow.roleId > 3)
						{
							string l = "Zeroing (Factory)";
							Language.LanguageGetText ("cmdZeroSensorFactory", ref l);
							cmdZeroSensor.Text = l;
						}
						else
						{
	                        Language.LanguageGetControlText (cmdZeroSensor);
						}
		            }
		            else
		            {
						Language.LanguageGetControlText (cmdZeroSensor);
						grpZeropointVerification.Enabled = false;
		            }
				}
            }
            catch {}
        }

        private void frmDataDashboard_Closed(object sender, FormClosedEventArgs e)
        {
            try
            {
                cscDisplayControl.DisplayConfigurationClosed(this);
                Instance = null;
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }

        public void SetCustodyLock(bool CustodyLockActive)
        {
            try
            {
                MainWindow.update_hw_lock_state(CustodyLockActive);
                if (CustodyLockActive || (MainWindow.roleId < 1))
                {
                    cmdZeroSensor.Enabled = ((ModbusController.custody & 1u) != 0) && !(MainWindow.roleId < 1);
                    cmdInstallZP.Enabled = ((ModbusController.custody & 1u) != 0) && !(MainWindow.roleId < 1);
                    grpFilters.Enabled = false;
                }
                else
                {
                    cmdZeroSensor.Enabled = true;
                    cmdInstallZP.Enabled = true;
                    grpFilters.Enabled = true;
                }
                MainWindow.MainUpdateToolStrip(toolStripMain);
            }
            catch {}
        }

        private void InitFormProperties()
        {
            try
            {
                myDashboardAddressList = new List<string>
				{
					"0x4020", // Status
					"0x4704", // Zero phase
					"0x4706", // Zeroing state
					"0x6924", // Cutoff limit
					"0x470C", // Zero verification state
					"0x470E", // Determined zero
					"0x4702"  // Determined zero phase
				};

                int i;
                string addr;
                int idx;
                for (i = 0; i < fastRecordSizeRHE2X; i++)
                {
                    addr = "0x" + fastRecordStruct[i].modbusAddress.ToString("X4");
                    idx = myDashboardAddressList.IndexOf(addr);
                    if ((idx >= 0) && (idx < myDashboardAddressList.Count))
                    {
                        myDashboardAddressList[idx] = null;
                    }
                }
	            if (!ModbusController.is_RHE4X_301)
	            {
		            myDashboardAddressList[4] = null;
		            myDashboardAddressList[5] = null;
	            }

                ReadModbusMapDic();
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        public void startDashboardMeasurements()
        {
            myDashboardAddressList[3] = "0x6924";
            ReadModbusMapDic();
        }

        public void addDashboardValue(int index, string strValue, string strDecFormat)
        {
            double fValue = Utils.ConvertToDouble(strValue);
            enStringType iStringVal;
            UInt32 regval;

            switch (index)
            {
                case 0: // Status
                    regval = 0;
                    iStringVal = Utils.IsNumeric(strValue);
                    if (iStringVal == enStringType.TypeInt || iStringVal == enStringType.TypeHex)
                    {
                        if (iStringVal == enStringType.TypeHex)
                        {
                            if (strValue.StartsWith("0X") || strValue.StartsWith("0x"))
                            {
                                strValue = strValue.Substring(2);
                            }
                            regval = System.Convert.ToUInt32(strValue, 16);
                        }
                        else
                        {
                            regval = System.Convert.ToUInt32(strValue);
                        }
                            
                        if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
                        {
                            if ((regval & 0x400000) == 0x400000)
                            {
                                if (ModbusController.firmware_update_allowed)
                                {
                                    ModbusController.firmware_update_allowed = false;
                                    SetCustodyLock(true);
                                }
                            }
                            else
                            {
                                if (!ModbusController.firmware_update_allowed)
                                {
                                    ModbusController.firmware_update_allowed = true;
                                    SetCustodyLock(false);
                                }
                            }
                        }
                    }
                break;
                case 1: // ZeroPhase
                    if (zeroing_just_started != 0)
                    {
                        if (zeroing_ongoing == 2)
                        {
                             lblDeterminedZeroVal.Text = strValue;
                        }
                        else if (zeroing_ongoing == 1)
                        {
                             lblZeroPointPhase.Text = strValue;
                        }
                    }
                break;
                case 2: // Zeroing State
                    ZeroingState = (int)Utils.ConvertToDouble(strValue);
                    if (ZeroingState != 0)
                    {
                        lblZeroingState.BackColor = Color.Yellow;
                        cmdZeroSensor.Enabled = false;
                        cmdZeropointVerfication.Enabled = false;
                        cmdGenerateDocument.Enabled = false;
                        cmdInstallZP.Enabled = false;
                        zeroing_just_started = 2;
                    }
                    else
                    {
                        lblZeroingState.BackColor = Color.PaleGreen;
                    }
                    lblZeroingState.Text = strValue;
                    if ((ZeroingState == 0) && (zeroing_ongoing > 0))
                    {
                        if (zeroing_just_started != 1)
                        {
                            --zeroing_just_started;
                        }
                        else
                        {
                            cmdZeroSensor.Enabled = ModbusController.firmware_update_allowed || ((ModbusController.custody & 1u) != 0);
                            zeroing_just_started = 0;
                            zeroing_ongoing = 0;
                            frmDataDashboard_UpdateConfig(false);
                        }
                    }
                break;
                case 3: // cutoff limit
                    tbCutOffLimit.Text = strValue;
                    myDashboardAddressList[3] = null;  //stop reading cuttofflimit
                    break;
                case 4: // Determined Zero Verfication
                    regval = 0;
                    iStringVal = Utils.IsNumeric(strValue);
                    if (iStringVal == enStringType.TypeInt)
                    {
                         regval = System.Convert.ToUInt32(strValue, 10);
                    }
                    zeroingstatus = regval;
                    UpdateZeroVerfication(regval);
                break;
                case 5: // Determined Zero
                    if (!(zeroing_ongoing > 0))
                    {
                        if (zeroingstatus > 0)
                        {
                            lblDeterminedZeroVal.Text = strValue;
                        }
                        else
                        {
                            lblDeterminedZeroVal.Text = "--";
                        }
                    }
                break;
                case 6: // Determined Zero Phase
                    if (!(zeroing_ongoing > 0))
                    {
                        lblZeroPointPhase.Text = strValue;
                    }
                break;
			default:
				myDashboardAddressList[index] = null;
				break;
            }
        }

        public void DisplayFastRecordValues()
        {
	        try
	        {
		        int n;
		        byte[] sndbuf = new byte[8];
				byte[] bVal = new byte[4];

		        sndbuf[0] = ModbusController.Address;
		        sndbuf[1] = 4;        // function
		        sndbuf[2] = 0x50;     // start address
		        sndbuf[3] = 0;
		        sndbuf[4] = 0;        // unused
		        n = fastRecordSizeRHE16;
		        if (ModbusController.is_RHE2_Plus)
		        {
			        n = fastRecordSizeRHE2_Plus + 1;
		        }
				else if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
				{
					n = fastRecordSizeRHE2X + 1;
				}
				sndbuf[5] = (byte)(n * 2);
		        if (cscBootloader.sendCommand(sndbuf, 3 + (4 * n) + 2))
		        {
			        for (int i = 0; i < n; i++)
			        {
				        string readValue = "????";
				        string strVal, strFormat, strDecFormat;
				        string VB = "";
				        string[] sArray = null;
				        string addr = "0x" + fastRecordStruct[i].modbusAddress.ToString("X4");

				        if (Settings.ModbusMap.TryGetValue(addr, out VB))
				        {
					        sArray = VB.Split(new char[] { ';' });
					        strVal = sArray[6];
					        strFormat = sArray[8];
					        strDecFormat = sArray[13];

					        if (!strVal.ToUpper().Equals("H")) // no special handling for register set as hexadecimal strings
					        {
						        ModbusController.makeStringFormat(ref strDecFormat);
					        }

					        bVal[0] = cscBootloader.bRxBuf[3 + fastRecordStruct[i].recordOffset];
					        bVal[1] = cscBootloader.bRxBuf[3 + fastRecordStruct[i].recordOffset + 1];
					        bVal[2] = cscBootloader.bRxBuf[3 + fastRecordStruct[i].recordOffset + 2];
					        bVal[3] = cscBootloader.bRxBuf[3 + fastRecordStruct[i].recordOffset + 3];

					        if (ModbusController.formatValue(bVal, strVal, strFormat, strDecFormat, out readValue))
					        {
						        if (fastRecordStruct[i].dashboardIndex >= 0)
						        {
							        addDashboardValue(fastRecordStruct[i].dashboardIndex, readValue, strDecFormat);
						        }

						        // update ValueDic Dictionary
						        try
						        {
							        ModbusController.ValueDic.Add(addr, readValue);
						        }
						        catch
						        {
						        }
					        }
				        }
			        }
		        }
	        }
	        catch
	        {
	        }
        }

        public void DisplayValue(string strAddress, string strValue, string strDecFormat)
        {
            try
            {
                if ((strAddress == null) || strAddress.Equals(""))
                {
                    return;
                }
                int jj = myDashboardAddressList.IndexOf(strAddress);
                if (jj < 0)
                {
                    return;
                }

                addDashboardValue(jj, strValue, strDecFormat);
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        } // DisplayValue()

        #region Beziehung ModbusMap und ValueMap
        // filter Modbus mapping that appear on the dashboard and ...
        private void ReadModbusMapDic()
        {
            try
            {
                Settings.SelectedDashboardItems.Clear();
                string strh;
                foreach (string ii in Settings.ModbusMap.Keys)
                {
                    // look if this key is in my list
                    if (myDashboardAddressList.Contains(ii))
                    {
                        strh = "";
                        Settings.ModbusMap.TryGetValue(ii, out strh);
                        Settings.SelectedDashboardItems.Add(strh);   
                    }
                }
            }
            catch (Exception ex)
            {
                new LorsaTro(ex, this);
            }
        }
        #endregion

        private void frmDataDashboard_Three_Paint(object sender, PaintEventArgs e)
        {
            MainWindow.MainSizeAndDecorateSubWindow(this);
        }

        float zoomfactor_old = 0.9F;
	    private void frmDataDashboard_Three_SizeChanged(object sender, EventArgs e)
	    {
		    MainWindow.MainSizeAndDecorateSubWindow(this);

		    if (this.Width == 0 || this.Height == 0)
			    return;
		    float factorX = (float)this.Width/1142.0F;
		    float factorY = (float)this.Height/550.0F;
		    MainWindow.MainZoomForm(this, orig_form, zoomfactor_old, factorX, factorY);
		    zoomfactor_old = factorX;

		    ActiveControl = null;
	    }

        private void btnPrevMain_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardTwo();
        }

        private void btnNextFilter_Click(object sender, EventArgs e)
        {
            MainWindow.activate_DashboardFour();
        }

	    private void toolStripMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
	    {
		    MainWindow.MainToolStripItemClicked(e.ClickedItem.Name);
	    }


		#region Zeropoint Calibration
		public static void doZero()
		{
			try
			{
				bool doIt = true;
				string loginType = "";
				string add = "0x" + string.Format("{0:X}", 0x6718);

				loginType = Units.GetAccessLevel(add);
				if (!loginType.Equals("None"))
				{
					if (MainWindow.roleId < 1)
					{
	                    MessageBox.Show(Language.errTextRole, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
	                    zeroing_ongoing = 0;
	                    return;
					}
					doIt = Utils.doLORVILIALogin();
				}
				if (doIt == true)
				{
					float fVal;

					if (ModbusController.is_RHE_2)
					{
						if (ModbusController.is_RHE2X || ModbusController.is_RHE4X)
						{
							DialogResult retry_result = DialogResult.OK;
							do
							{
								if (ModbusController.SendGetValue(0x4412, out fVal) != enComState.statusOk)
								{
									MessageBox.Show(Language.errTextExecuteFailed, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
									zeroing_ongoing = 0;
									return;
								}
								if (fVal < 99.5F)
								{
									string t = "Stability criteria for zeroing not present.";
									Language.LanguageGetText("textZeroingWarning", ref t);
									retry_result = MessageBox.Show(t, MainWindow.main_instance.Text, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
								}
								else
								{
									retry_result = DialogResult.OK;
								}
							} while (retry_result == DialogResult.Retry);
							if (retry_result == DialogResult.Abort)
							{
								zeroing_ongoing = 0;
								return;
							}
						}
					}

					if (ModbusController.SendSetValue(0x6718, (uint)zeroing_ongoing, true) != enComState.statusOk)
					{
						MessageBox.Show(Language.errTextExecuteFailed, MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						zeroing_ongoing = 0;
					}
					else
					{
						zeroing_just_started = 2;
						if (Instance != null)
						{
							Instance.cmdZeroSensor.Enabled = false;
							Instance.cmdZeropointVerfication.Enabled = false;
		                }
		                MainWindow.main_instance.StartMeasurement();
					}
				}
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, MainWindow.main_instance);
			}
		}

		private void cmdZeroSensor_Click(object sender, EventArgs e)
		{
			if (ModbusController.is_RHE4X_301 && MainWindow.roleId >= 3 && ModbusController.firmware_update_allowed)
			{
				if (Utils.SetDateTime() != enComState.statusOk)
				{
					MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			zeroing_ongoing = 1;
			doZero();
		}

		private void cmdUpdateFromRHE_Do(bool also_frequency)
		{
            enComState ret;
            UInt32 ops;

            ret = ModbusController.SendGetValue(0x630A, out ops);
            if (ret != enComState.statusOk)
            {
                filterFlowMainValue = 5;
            }
            else
            {
                filterFlowMainValue = (int)ops;
            }
            ret = ModbusController.SendGetValue(0x4206, out currentFrequency);
            if ((ret != enComState.statusOk) || (currentFrequency < 40))
			{
				currentFrequency = 200;
			}

            if (filterFlowMainValue > 1)
            {
                filterFlowMainTauValue = 1.0F / currentFrequency * 4 * filterFlowMainValue * 0.63F;
            }
            else if (filterFlowMainValue <= -1)
            {
                filterFlowMainTauValue = 0.001F * -filterFlowMainValue;
            }
            else
            {
                filterFlowMainTauValue = 0.0F;
            }
            if (filterFlowMainValue >= 1)
            {
                nePhaseFilter.Maximum = 200;
                slidePhaseFilter.Range = new NationalInstruments.UI.Range(1, 200);
            }
            else
            {
                nePhaseFilter.Maximum = 5;
                slidePhaseFilter.Range = new NationalInstruments.UI.Range(0, 5000);
            }

            ret = ModbusController.SendGetValue(0x6208, out filterDensityMainValue);
            if (ret != enComState.statusOk)
            {
                filterDensityMainValue = 5;
            }
            filterDensityMainTauValue = 1.0F / currentFrequency * 4 * (float)filterDensityMainValue * 0.63F;

            if (ModbusController.is_RHE2_Plus || ModbusController.is_RHE4X)
            {
                slideDisplay.Enabled = true;
                slideModbus.Enabled = true;
                slideFrequency.Enabled = true;
                neDisplay.Enabled = true;
                neModbus.Enabled = true;
                neFrequency.Enabled = true;

                ret = ModbusController.SendGetValue(0x6366, out filterFlowDisplayValue);
                if (ret != enComState.statusOk)
                {
                    filterFlowDisplayValue = 0.0F;
                }
                ret = ModbusController.SendGetValue(0x636A, out filterFlowModbusValue);
                if (ret != enComState.statusOk)
                {
                    filterFlowModbusValue = 0.0F;
                }
                ret = ModbusController.SendGetValue(0x6368, out filterFlowFrequencyValue);
                if (ret != enComState.statusOk)
                {
                    filterFlowFrequencyValue = 0.0F;
                }
            }
            else
            {
                slideDisplay.Enabled = false;
                slideModbus.Enabled = false;
                slideFrequency.Enabled = false;
                neDisplay.Enabled = false;
                neModbus.Enabled = false;
                neFrequency.Enabled = false;
            }

            if ((ModbusController.CurOurPresent & 1) != 0)
            {
                slideCurrout1.Enabled = true;
                neCurrent1.Enabled = true;

                ret = ModbusController.SendGetValue(0x6C30, out filterCurrout1Value);
                if (ret != enComState.statusOk)
                {
                    filterCurrout1Value = 0.0F;
                }
            }
            else
            {
                slideCurrout1.Enabled = false;
                neCurrent1.Enabled = false;
            }
            if ((ModbusController.CurOurPresent & 2) != 0)
            {
                slideCurrout2.Enabled = true;
                neCurrent2.Enabled = true;

                ret = ModbusController.SendGetValue(0x6C70, out filterCurrout2Value);
                if (ret != enComState.statusOk)
                {
                    filterCurrout2Value = 0.0F;
                }
            }
            else
            {
                slideCurrout2.Enabled = false;
                neCurrent2.Enabled = false;
            }

            if (filterFlowMainValue < 1)
            {
                slidePhaseFilter.Value = -filterFlowMainValue;
            }
            else
            {
                slidePhaseFilter.Value = filterFlowMainValue;
            }
            slideDisplay.Value = filterFlowDisplayValue;
            slideModbus.Value = filterFlowModbusValue;
            slideFrequency.Value = filterFlowFrequencyValue;
            slideCurrout1.Value = filterCurrout1Value;
            slideCurrout2.Value = filterCurrout2Value;
            slideDensity.Value = filterDensityMainValue;

            nePhaseFilter.Value = Convert.ToDecimal(filterFlowMainTauValue);
            neDisplay.Value = Convert.ToDecimal(filterFlowDisplayValue);
            neModbus.Value = Convert.ToDecimal(filterFlowModbusValue);
            neFrequency.Value = Convert.ToDecimal(filterFlowFrequencyValue);
            neCurrent1.Value = Convert.ToDecimal(filterCurrout1Value);
            neCurrent2.Value = Convert.ToDecimal(filterCurrout2Value);
            neDensity.Value = Convert.ToDecimal(filterDensityMainTauValue);

            filterFlowMainChanged = false;
            filterFlowDisplayChanged = false;
            filterFlowModbusChanged = false;
            filterFlowFrequencyChanged = false;
            filterCurrout1Changed = false;
            filterCurrout2Changed = false;
            filterDensityChanged = false;

            slidePhaseFilter.PointerColor = Color.Gold;
            slideDisplay.PointerColor = Color.Gold;
            slideModbus.PointerColor = Color.Gold;
            slideFrequency.PointerColor = Color.Gold;
            slideCurrout1.PointerColor = Color.Gold;
            slideCurrout2.PointerColor = Color.Gold;
            slideDensity.PointerColor = Color.Gold;
            cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor;
		}
        private void cmdUpdateFromRHE_Click(object sender, EventArgs e)
        {
			cmdUpdateFromRHE_Do(true);
		}

        private void slidePhaseFilter_ValueChanged(object sender, EventArgs e)
        {
            int newlValue = (int)slidePhaseFilter.Value;

            if ((newlValue != filterFlowMainValue) && (newlValue != -filterFlowMainValue))
            {
                filterFlowMainChanged = true;
                slidePhaseFilter.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                if (filterFlowMainValue >= 1)
                {
                    filterFlowMainValue = newlValue;
                }
                else
                {
                    filterFlowMainValue = -newlValue;
                }
                if (filterFlowMainValue >= 1)
                {
                    if (filterFlowMainValue == 1)
                    {
                        filterFlowMainTauValue = 0.0F;
                    }
                    else
                    {
                        filterFlowMainTauValue = 1.0F / currentFrequency * 4 * filterFlowMainValue * 0.63F;
                    }
                }
                else
                {
                    filterFlowMainTauValue = 0.001F * -filterFlowMainValue;
                }
                nePhaseFilter.Value = Convert.ToDecimal(filterFlowMainTauValue);
            }
        }

        private void nePhaseFilter_ValueChanged(object sender, EventArgs e)
        {
            float tauVal = (float)Convert.ToDouble(nePhaseFilter.Value);

            if (filterFlowMainTauValue != tauVal)
            {
                filterFlowMainChanged = true;
                slidePhaseFilter.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterFlowMainTauValue = tauVal;
                if (filterFlowMainValue >= 1)
                {
                    filterFlowMainValue = (int)(filterFlowMainTauValue / (1.0F / currentFrequency * 4 * 0.63F) + 0.5F);
                    if (filterFlowMainValue == 0)
                    {
                        filterFlowMainValue = 1;
                    }
                    slidePhaseFilter.Value = filterFlowMainValue;
                }
                else
                {
                    filterFlowMainValue = -(int)(filterFlowMainTauValue * 1000 + 0.5F);
                    slidePhaseFilter.Value = -filterFlowMainValue;
                }
            }
        }

        private void slideDisplay_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)slideDisplay.Value;

            if (floatVal != filterFlowDisplayValue)
            {
                filterFlowDisplayChanged = true;
                slideDisplay.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterFlowDisplayValue = floatVal;

                neDisplay.Value = Convert.ToDecimal(filterFlowDisplayValue);
            }
        }

        private void neDisplay_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)Convert.ToDouble(neDisplay.Value);

            if (floatVal != filterFlowDisplayValue)
            {
                filterFlowDisplayChanged = true;
                slideDisplay.PointerColor = Color.Red;
                filterFlowDisplayValue = floatVal;

                slideDisplay.Value = filterFlowDisplayValue;
            }
        }

        private void slideModbus_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)slideModbus.Value;

            if (floatVal != filterFlowModbusValue)
            {
                filterFlowModbusChanged = true;
                slideModbus.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterFlowModbusValue = floatVal;

                neModbus.Value = Convert.ToDecimal(filterFlowModbusValue);
            }
        }

        private void neModbus_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)Convert.ToDouble(neModbus.Value);

            if (floatVal != filterFlowModbusValue)
            {
                filterFlowModbusChanged = true;
                slideModbus.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterFlowModbusValue = floatVal;

                slideModbus.Value = filterFlowModbusValue;
            }
        }

        private void slideFrequency_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)slideFrequency.Value;

            if (floatVal != filterFlowFrequencyValue)
            {
                filterFlowFrequencyChanged = true;
                slideFrequency.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterFlowFrequencyValue = floatVal;

                neFrequency.Value = Convert.ToDecimal(filterFlowFrequencyValue);
            }
        }

        private void neFrequency_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)Convert.ToDouble(neFrequency.Value);

            if (floatVal != filterFlowFrequencyValue)
            {
                filterFlowFrequencyChanged = true;
                slideFrequency.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterFlowFrequencyValue = floatVal;

                slideFrequency.Value = filterFlowFrequencyValue;
            }
        }

        private void slideCurrout1_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)slideCurrout1.Value;

            if (floatVal != filterCurrout1Value)
            {
                filterCurrout1Changed = true;
                slideCurrout1.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterCurrout1Value = floatVal;

                neCurrent1.Value = Convert.ToDecimal(filterCurrout1Value);
            }
        }

        private void neCurrent1_ValueChanged(object sender, EventArgs e)
        {
            float floatVal = (float)Convert.ToDouble(neCurrent1.Value);

            if (floatVal != filterCurrout1Value)
            {
                filterCurrout1Changed = true;
                slideCurrout1.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterCurrout1Value = floatVal;

                slideCurrout1.Value = filterCurrout1Value;
            }
        }

        private void slideCurrout2_ValueChanged(object sender, EventArgs e)
        {
            float Val = (float)slideCurrout2.Value;

            if (Val != filterCurrout2Value)
            {
                filterCurrout2Changed = true;
                slideCurrout2.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterCurrout2Value = (float)slideCurrout2.Value;

                neCurrent2.Value = Convert.ToDecimal(filterCurrout2Value);
            }
        }

        private void neCurrent2_ValueChanged(object sender, EventArgs e)
        {
            float Val = (float)Convert.ToDouble(neCurrent2.Value);

            if (Val != filterCurrout2Value)
            {
                filterCurrout2Changed = true;
                slideCurrout2.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterCurrout2Value = Val;

                slideCurrout2.Value = filterCurrout2Value;
            }
        }

        private void slideDensity_ValueChanged(object sender, EventArgs e)
        {
            uint newVal = (uint)slideDensity.Value;

            if ((newVal != filterDensityMainValue))
            {
                filterDensityChanged = true;
                slideDensity.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterDensityMainValue = newVal;
                filterDensityMainTauValue = 1.0F / currentFrequency * 4 * filterDensityMainValue * 0.63F;
                neDensity.Value = Convert.ToDecimal(filterDensityMainTauValue);
            }
        }

        private void neDensity_ValueChanged(object sender, EventArgs e)
        {
            float tauVal = (float)Convert.ToDouble(neDensity.Value);

            if (tauVal != filterDensityMainTauValue)
            {
                filterDensityChanged = true;
                slideDensity.PointerColor = Color.Red;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor_attn;
                filterDensityMainTauValue = tauVal;
                filterDensityMainValue = (uint)(filterDensityMainTauValue / (1.0F / currentFrequency * 4 * 0.63F));
                slideDensity.Value = filterDensityMainValue;
            }
        }

        private void cmdSetFilters_Click(object sender, EventArgs e)
        {
            enComState ret;
            bool errorFlag = false;

            if (!Settings.Connected)
            {
                MessageBox.Show(Language.errTextNoConnection, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MainWindow.main_instance.StopMeasurement ();
            if (filterFlowMainChanged == true)
            {
                UInt32 udst = (uint)filterFlowMainValue;
                ret = ModbusController.SendSetValue(0x630A, udst, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterFlowDisplayChanged == true)
            {
                ret = ModbusController.SendSetValue(0x6366, filterFlowDisplayValue, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterFlowModbusChanged == true)
            {
                ret = ModbusController.SendSetValue(0x636A, filterFlowModbusValue, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterFlowFrequencyChanged == true)
            {
                ret = ModbusController.SendSetValue(0x6368, filterFlowFrequencyValue, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterCurrout1Changed == true)
            {
                ret = ModbusController.SendSetValue(0x6C30, filterCurrout1Value, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterCurrout1Changed == true)
            {
                ret = ModbusController.SendSetValue(0x6C30, filterCurrout1Value, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterCurrout2Changed == true)
            {
                ret = ModbusController.SendSetValue(0x6C70, filterCurrout2Value, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (filterDensityChanged == true)
            {
                ret = ModbusController.SendSetValue(0x6208, filterDensityMainValue, true);
                if (ret != enComState.statusOk)
                {
                    errorFlag = true;
                }
            }
            if (errorFlag == true)
            {
                MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                filterFlowMainChanged = false;
                filterFlowDisplayChanged = false;
                filterFlowModbusChanged = false;
                filterFlowFrequencyChanged = false;
                filterCurrout1Changed = false;
                filterCurrout2Changed = false;
                filterDensityChanged = false;

                slidePhaseFilter.PointerColor = Color.Gold;
                slideDisplay.PointerColor = Color.Gold;
                slideModbus.PointerColor = Color.Gold;
                slideFrequency.PointerColor = Color.Gold;
                slideCurrout1.PointerColor = Color.Gold;
                slideCurrout2.PointerColor = Color.Gold;
                slideDensity.PointerColor = Color.Gold;
                cmdSetFilters.BackColor = MainWindow.Quabevel_backcolor;
            }
            Utils.CommitAndReset();
            MainWindow.main_instance.RestartMeasurement ();
        }
        #endregion

        #region GeneratePDF
        public static void generate_pdf()
		{
			try
			{
				string filename;
				System.DateTime now = System.DateTime.Now;

				filename = Constants.PATH_WINDOWS_USERDATA + @"\Zero_Point_Verfication_" + ModbusController.SerialNoString + "_" + now.Year.ToString("0000") + now.Day.ToString("00") + now.Month.ToString("00") + "_" + now.Hour.ToString("00") + now.Minute.ToString("00") + ".pdf";
				PdfDocument document = null;
				try
				{
					document = PdfReader.Open (Constants.FILE_VELDETRO_TEMPLATE_PDF, PdfDocumentOpenMode.Modify);
				}
				catch
				{
					document = null;
				}
				if (document == null)
				{
					try
					{
						System.IO.Stream file_in_memory = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("VeldeTro.template_ZPV.pdf");
						document = PdfReader.Open (file_in_memory, PdfDocumentOpenMode.Modify);
					}
					catch (Exception)
					{
						document = null;
					}
				}
				if (document == null)
				{
					try
					{
						document = PdfReader.Open (Constants.FILE_VELDETRO_TEMPLATE_LOC, PdfDocumentOpenMode.Modify);
					}
					catch
					{
						document = null;
					}
				}
				if ((document == null) || (document.PageCount < 1))
				{
					MessageBox.Show(String.Format(Language.errTextFileOpen, Constants.FILE_VELDETRO_TEMPLATE_PDF), "PDF Document Generation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
				PdfPage page = document.Pages [0];
				XGraphics gfx = XGraphics.FromPdfPage (page);

				UInt32 sensor_type = 0, stats = 0, uptime = 0;
				float flow_calibration_factor, tube_period, massflow_stddev, temperature_stddev, tube_period_at_zp, massflow_cutoff, massflow_tat_zp, sensor_temp_at_zp;
				if (ModbusController.SendGetValue(0x601A, out sensor_type) != enComState.statusOk ||
					ModbusController.SendGetValue(0x671A, out tube_period) != enComState.statusOk ||
					ModbusController.SendGetValue(0x470E, out tube_period_at_zp) != enComState.statusOk ||
					ModbusController.SendGetValue(0x4710, out massflow_tat_zp) != enComState.statusOk ||
					ModbusController.SendGetValue(0x6724, out massflow_stddev) != enComState.statusOk ||
					ModbusController.SendGetValue(0x671C, out temperature_stddev) != enComState.statusOk ||
					ModbusController.SendGetValue(0x4500, out sensor_temp_at_zp) != enComState.statusOk ||
					ModbusController.SendGetValue(0x6728, out stats) != enComState.statusOk ||
					ModbusController.SendGetValue(0x600C, out uptime) != enComState.statusOk ||
					ModbusController.SendGetValue(0x6924, out massflow_cutoff) != enComState.statusOk ||
					ModbusController.SendGetValue(0x6922, out flow_calibration_factor) != enComState.statusOk
						)
				{
					return;
				}

				double xpos_first_col = XUnit.FromMillimeter(25);
				double xpos_second_col = XUnit.FromMillimeter(117.7);

				double xIdentOffset = XUnit.FromMillimeter(6.3);
				double xDefinitionWidth = XUnit.FromMillimeter(38.7);
				double xValueOffset = xIdentOffset + xDefinitionWidth;

				double ypos1 = XUnit.FromMillimeter(65);
				double ypos_offset = 16;

				PdfSharp.Fonts.GlobalFontSettings.FallbackFontResolver ??= new PdfSharp.Snippets.Font.FailsafeFontResolver();	// where the machine has no Calibri
				XFont font1 = new XFont("Calibri", 16, XFontStyleEx.Bold);
				XFont font2 = new XFont("Calibri", 11, XFontStyleEx.Bold);
				XFont font3 = new XFont("Calibri", 11, XFontStyleEx.Regular);
				XTextFormatter tf = new XTextFormatter(gfx);

				// Identification
				XRect labelRect = new XRect (xpos_first_col, ypos1, 100, 250);
				XRect identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+ypos_offset, 100, 250);
				XRect identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+ypos_offset, 100, 250);
				gfx.DrawString ("Identification:", font2, XBrushes.Black, labelRect, XStringFormats.TopLeft);
				gfx.DrawString ("Transmitter Type:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (ModbusController.TransmitterType, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+ypos_offset*2, 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+ypos_offset*2, 100, 250);
				gfx.DrawString ("RHE Transmitter:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (ModbusController.SerialNo, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+ypos_offset*3, 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+ypos_offset*3, 100, 250);
				gfx.DrawString ("Firmware:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (ModbusController.FWRevision, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+ypos_offset*4, 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+ypos_offset*4, 100, 250);
				gfx.DrawString ("Total Uptime:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (uptime.ToString() + " s", font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+ypos_offset*5, 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+ypos_offset*5, 100, 250);
				gfx.DrawString ("Date:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (now.Year.ToString("0000") + "-" + now.Day.ToString("00") + "-" + now.Month.ToString("00") + " " + now.Hour.ToString("00") + ":" + now.Minute.ToString("00"), font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+ypos_offset*1, 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+ypos_offset*1, 100, 250);
				gfx.DrawString ("Sensor Type:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (frmConfigureData.SensorIDtoType(sensor_type), font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+ypos_offset*2, 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+ypos_offset*2, 100, 250);
				gfx.DrawString ("RHM Sensor:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (ModbusController.RHMSerialNo, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+ypos_offset*3, 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+ypos_offset*3, 100, 250);
				gfx.DrawString ("VeldeTro Version:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (frmAbout.AssemblyVersion, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);



				// Zeropoint
				labelRect = new XRect (xpos_first_col, ypos1+ypos_offset*7, 100, 250);
				gfx.DrawString ("Current Zeropoint:", font2, XBrushes.Black, labelRect, XStringFormats.TopLeft);
				labelRect = new XRect (xpos_second_col, ypos1+ypos_offset*7, 100, 250);
				gfx.DrawString ("Result of Verification:", font2, XBrushes.Black, labelRect, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+ypos_offset*8, 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+ypos_offset*8, 100, 250);
				gfx.DrawString ("Phase:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (tube_period.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " [8ns]", font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);
				UInt16 unit_val;
				double phase_as_massflow;
				string unit_string, unit_short_string;
				unit_val = Units.GetUnitVal(0x6106);
				unit_string = Units.GetUnitFromUnitReg(0x6106);
				Units.GetUnitVal(0x6100);
				unit_short_string = Units.GetUnitFromUnitReg(0x6100);
				phase_as_massflow = ((tube_period * flow_calibration_factor) * 8.0E-9) * 60.0;
				Units.unitConvertFromStandard(phase_as_massflow, unit_val, out phase_as_massflow);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+(int)(ypos_offset*9), 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+(int)(ypos_offset*9), 100, 250);
				gfx.DrawString ("Phase as Mass Flow:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (phase_as_massflow.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				phase_as_massflow = ((massflow_stddev * flow_calibration_factor) * 8.0E-9) * 60.0;
				Units.unitConvertFromStandard(phase_as_massflow, unit_val, out phase_as_massflow);
				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+(int)(ypos_offset*10), 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+(int)(ypos_offset*10), 100, 250);
				gfx.DrawString ("Standard Deviation:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (phase_as_massflow.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+(int)(ypos_offset*11), 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+(int)(ypos_offset*11), 100, 250);
				gfx.DrawString ("Sensor Temperature:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (temperature_stddev.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_short_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);



				// Verfication
				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+(int)(ypos_offset*8), 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+(int)(ypos_offset*8), 100, 250);
				gfx.DrawString ("Phase:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (tube_period_at_zp.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " [8ns]", font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);
				phase_as_massflow = ((tube_period_at_zp * flow_calibration_factor) * 8.0E-9) * 60.0;
				Units.unitConvertFromStandard(phase_as_massflow, unit_val, out phase_as_massflow);

				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+(int)(ypos_offset*9), 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+(int)(ypos_offset*9), 100, 250);
				gfx.DrawString ("Phase as Mass Flow:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (phase_as_massflow.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				phase_as_massflow = ((massflow_tat_zp * flow_calibration_factor) * 8.0E-9) * 60.0;
				Units.unitConvertFromStandard(phase_as_massflow, unit_val, out phase_as_massflow);
				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+(int)(ypos_offset*10), 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+(int)(ypos_offset*10), 100, 250);
				gfx.DrawString ("Standard Deviation:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (phase_as_massflow.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+(int)(ypos_offset*11), 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+(int)(ypos_offset*11), 100, 250);
				gfx.DrawString ("Sensor Temperature:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (sensor_temp_at_zp.ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_short_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				// Relevant Configuration
				labelRect = new XRect (xpos_first_col, ypos1+(int)(ypos_offset*13), 100, 250);
				gfx.DrawString ("Relevant Configuration:", font2, XBrushes.Black, labelRect, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+(int)(ypos_offset*14), 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+(int)(ypos_offset*14), 100, 250);
				gfx.DrawString ("Flow Calibration Factor:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (flow_calibration_factor.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture), font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_first_col + xIdentOffset, ypos1+(int)(ypos_offset*15), 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+(int)(ypos_offset*15), 100, 250);
				gfx.DrawString ("Samples for ZP:", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (stats.ToString(System.Globalization.CultureInfo.InvariantCulture), font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				identRect1 = new XRect (xpos_second_col + xIdentOffset, ypos1+(int)(ypos_offset*14), 100, 250);
				identRect2 = new XRect (xpos_second_col + xValueOffset, ypos1+(int)(ypos_offset*14), 100, 250);
				gfx.DrawString ("Mass Flow Cutoff", font2, XBrushes.Black, identRect1, XStringFormats.TopLeft);
				gfx.DrawString (massflow_cutoff.ToString("0.0######", System.Globalization.CultureInfo.InvariantCulture) + " " + unit_string, font3, XBrushes.Black, identRect2, XStringFormats.TopLeft);

				// Result
				labelRect = new XRect (xpos_first_col, ypos1+(int)(ypos_offset*17), 100, 250);
				identRect2 = new XRect (xpos_first_col + xValueOffset, ypos1+(int)(ypos_offset*17), 100, 400);
				gfx.DrawString ("Result:", font1, XBrushes.Black, labelRect, XStringFormats.TopLeft);
				if (zeroingstatus == 2) {
					gfx.DrawString ("New Zero Point calibration recommended.", font1, XBrushes.Black, identRect2, XStringFormats.TopLeft);
				} else {
					XColor x = XColor.FromArgb (46, 184, 46);
					gfx.DrawString ("Passed - current Zero Point still valid.", font1, new XSolidBrush(x), identRect2, XStringFormats.TopLeft);
				}

				document.Save (filename);
				document.Close ();
				System.Diagnostics.Process.Start (filename);
			}
			catch (Exception ex)
			{
				new LorsaTro(ex, null);
			}
		}
   		#endregion
		private void cmdGenerateDocument_Click(object sender, EventArgs e)
		{
			generate_pdf ();
		}
		private void cmdInstallZP_Click(object sender, EventArgs e)
		{
			enComState ret;

			ret = ModbusController.SendSetValue (0x6718, 3u, true);
			if (ret != enComState.statusOk)
			{
				MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			zeroing_ongoing = 0;
			cmdGenerateDocument.Enabled = false;
		}
		private void cmdZeropointVerfication_Click(object sender, EventArgs e)
		{
			if (ModbusController.is_RHE4X_301 && MainWindow.roleId >= 3 && ModbusController.firmware_update_allowed)
			{
				if (Utils.SetDateTime() != enComState.statusOk)
				{
					MessageBox.Show(Language.errTextCommmunication, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			zeroing_ongoing = 2;
			doZero ();
		}

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDataDashboard_Three));
            this.grpZeropointVerification = new System.Windows.Forms.GroupBox();
            this.lblZeroingResultText = new System.Windows.Forms.Label();
            this.lblDeterminedZeroVal = new System.Windows.Forms.Label();
            this.lblDeterminedZero = new System.Windows.Forms.Label();
            this.cmdInstallZP = new System.Windows.Forms.Button();
            this.lblZeroingResult = new System.Windows.Forms.Label();
            this.cmdGenerateDocument = new System.Windows.Forms.Button();
            this.cmdZeropointVerfication = new System.Windows.Forms.Button();
            this.btnNextFilter = new System.Windows.Forms.Button();
            this.btnPrevMain = new System.Windows.Forms.Button();
            this.grpFilters = new System.Windows.Forms.GroupBox();
            this.neDensity = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.slideDensity = new NationalInstruments.UI.WindowsForms.Slide();
            this.cmdSetFilters = new System.Windows.Forms.Button();
            this.cmdUpdateFromRHE = new System.Windows.Forms.Button();
            this.neCurrent2 = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.slideCurrout2 = new NationalInstruments.UI.WindowsForms.Slide();
            this.neCurrent1 = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.slideCurrout1 = new NationalInstruments.UI.WindowsForms.Slide();
            this.neFrequency = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.slideFrequency = new NationalInstruments.UI.WindowsForms.Slide();
            this.neModbus = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.slideModbus = new NationalInstruments.UI.WindowsForms.Slide();
            this.neDisplay = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTauMainDisplay = new System.Windows.Forms.Label();
            this.slideDisplay = new NationalInstruments.UI.WindowsForms.Slide();
            this.nePhaseFilter = new System.Windows.Forms.NumericUpDown();
            this.lblTauUnit = new System.Windows.Forms.Label();
            this.lblTauMain = new System.Windows.Forms.Label();
            this.lblDamping = new System.Windows.Forms.Label();
            this.lblFilterSlow = new System.Windows.Forms.Label();
            this.lblFilterFast = new System.Windows.Forms.Label();
            this.slidePhaseFilter = new NationalInstruments.UI.WindowsForms.Slide();
            this.grpZeroing = new System.Windows.Forms.GroupBox();
            this.tbCutOffLimit = new System.Windows.Forms.Label();
            this.lblCutOffUnit = new System.Windows.Forms.Label();
            this.lblCutOff = new System.Windows.Forms.Label();
            this.lblZeroingCount = new System.Windows.Forms.Label();
            this.lblZeroCaption = new System.Windows.Forms.Label();
            this.lblZeroingState = new System.Windows.Forms.Label();
            this.lblZeroPointPhase = new System.Windows.Forms.Label();
            this.cmdZeroSensor = new System.Windows.Forms.Button();
            this.pbConnect = new System.Windows.Forms.PictureBox();
            this.lblModbus = new System.Windows.Forms.Label();
            this.toolStripMain = new ToolStripEx();
            this.grpZeropointVerification.SuspendLayout();
            this.grpFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.neDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideFrequency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neModbus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideModbus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.neDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nePhaseFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slidePhaseFilter)).BeginInit();
            this.grpZeroing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).BeginInit();
            this.SuspendLayout();
            // 
            // grpZeropointVerification
            // 
            this.grpZeropointVerification.Controls.Add(this.lblZeroingResultText);
            this.grpZeropointVerification.Controls.Add(this.lblDeterminedZeroVal);
            this.grpZeropointVerification.Controls.Add(this.lblDeterminedZero);
            this.grpZeropointVerification.Controls.Add(this.cmdInstallZP);
            this.grpZeropointVerification.Controls.Add(this.lblZeroingResult);
            this.grpZeropointVerification.Controls.Add(this.cmdGenerateDocument);
            this.grpZeropointVerification.Controls.Add(this.cmdZeropointVerfication);
            this.grpZeropointVerification.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpZeropointVerification.Location = new System.Drawing.Point(484, 365);
            this.grpZeropointVerification.Name = "grpZeropointVerification";
            this.grpZeropointVerification.Size = new System.Drawing.Size(561, 175);
            this.grpZeropointVerification.TabIndex = 17;
            this.grpZeropointVerification.TabStop = false;
            this.grpZeropointVerification.Tag = "textZeropointVerification";
            this.grpZeropointVerification.Text = "Zeropoint Verification";
            this.grpZeropointVerification.UseCompatibleTextRendering = true;
            // 
            // lblZeroingResultText
            // 
            this.lblZeroingResultText.BackColor = System.Drawing.Color.PaleGreen;
            this.lblZeroingResultText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZeroingResultText.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeroingResultText.Location = new System.Drawing.Point(11, 85);
            this.lblZeroingResultText.Name = "lblZeroingResultText";
            this.lblZeroingResultText.Size = new System.Drawing.Size(337, 40);
            this.lblZeroingResultText.TabIndex = 62;
            this.lblZeroingResultText.Tag = "";
            this.lblZeroingResultText.Text = "--";
            this.lblZeroingResultText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDeterminedZeroVal
            // 
            this.lblDeterminedZeroVal.BackColor = System.Drawing.Color.PaleGreen;
            this.lblDeterminedZeroVal.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblDeterminedZeroVal.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeterminedZeroVal.Location = new System.Drawing.Point(371, 85);
            this.lblDeterminedZeroVal.Name = "lblDeterminedZeroVal";
            this.lblDeterminedZeroVal.Size = new System.Drawing.Size(184, 20);
            this.lblDeterminedZeroVal.TabIndex = 61;
            this.lblDeterminedZeroVal.Tag = "";
            this.lblDeterminedZeroVal.Text = "--";
            this.lblDeterminedZeroVal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDeterminedZero
            // 
            this.lblDeterminedZero.BackColor = System.Drawing.SystemColors.Window;
            this.lblDeterminedZero.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDeterminedZero.Location = new System.Drawing.Point(371, 60);
            this.lblDeterminedZero.Name = "lblDeterminedZero";
            this.lblDeterminedZero.Size = new System.Drawing.Size(184, 26);
            this.lblDeterminedZero.TabIndex = 60;
            this.lblDeterminedZero.Tag = "lblDeterminedZero";
            this.lblDeterminedZero.Text = "Determined Zero";
            this.lblDeterminedZero.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblDeterminedZero.UseCompatibleTextRendering = true;
            // 
            // cmdInstallZP
            // 
            this.cmdInstallZP.FlatAppearance.BorderSize = 2;
            this.cmdInstallZP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdInstallZP.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdInstallZP.Location = new System.Drawing.Point(283, 134);
            this.cmdInstallZP.Name = "cmdInstallZP";
            this.cmdInstallZP.Size = new System.Drawing.Size(272, 32);
            this.cmdInstallZP.TabIndex = 59;
            this.cmdInstallZP.Tag = "cmdInstallZP";
            this.cmdInstallZP.Text = "Install new Zeropoint";
            this.cmdInstallZP.UseCompatibleTextRendering = true;
            this.cmdInstallZP.UseVisualStyleBackColor = true;
            this.cmdInstallZP.Click += new System.EventHandler(this.cmdInstallZP_Click);
            // 
            // lblZeroingResult
            // 
            this.lblZeroingResult.BackColor = System.Drawing.SystemColors.Window;
            this.lblZeroingResult.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeroingResult.Location = new System.Drawing.Point(12, 60);
            this.lblZeroingResult.Name = "lblZeroingResult";
            this.lblZeroingResult.Size = new System.Drawing.Size(336, 26);
            this.lblZeroingResult.TabIndex = 54;
            this.lblZeroingResult.Tag = "lblZeroingResult";
            this.lblZeroingResult.Text = "Zeroing Result";
            this.lblZeroingResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZeroingResult.UseCompatibleTextRendering = true;
            // 
            // cmdGenerateDocument
            // 
            this.cmdGenerateDocument.FlatAppearance.BorderSize = 2;
            this.cmdGenerateDocument.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdGenerateDocument.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdGenerateDocument.Location = new System.Drawing.Point(12, 134);
            this.cmdGenerateDocument.Name = "cmdGenerateDocument";
            this.cmdGenerateDocument.Size = new System.Drawing.Size(253, 32);
            this.cmdGenerateDocument.TabIndex = 52;
            this.cmdGenerateDocument.Tag = "cmdGenerateDocument";
            this.cmdGenerateDocument.Text = "Generate Document";
            this.cmdGenerateDocument.UseCompatibleTextRendering = true;
            this.cmdGenerateDocument.UseVisualStyleBackColor = true;
            this.cmdGenerateDocument.Click += new System.EventHandler(this.cmdGenerateDocument_Click);
            // 
            // cmdZeropointVerfication
            // 
            this.cmdZeropointVerfication.FlatAppearance.BorderSize = 2;
            this.cmdZeropointVerfication.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdZeropointVerfication.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdZeropointVerfication.Location = new System.Drawing.Point(12, 23);
            this.cmdZeropointVerfication.Name = "cmdZeropointVerfication";
            this.cmdZeropointVerfication.Size = new System.Drawing.Size(336, 32);
            this.cmdZeropointVerfication.TabIndex = 51;
            this.cmdZeropointVerfication.Tag = "textZeropointVerification";
            this.cmdZeropointVerfication.Text = "Zero Point Verfication";
            this.cmdZeropointVerfication.UseCompatibleTextRendering = true;
            this.cmdZeropointVerfication.UseVisualStyleBackColor = true;
            this.cmdZeropointVerfication.Click += new System.EventHandler(this.cmdZeropointVerfication_Click);
            // 
            // btnNextFilter
            // 
            this.btnNextFilter.FlatAppearance.BorderSize = 0;
            this.btnNextFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextFilter.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnNextFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.btnNextFilter.Location = new System.Drawing.Point(1067, 13);
            this.btnNextFilter.Margin = new System.Windows.Forms.Padding(0);
            this.btnNextFilter.Name = "btnNextFilter";
            this.btnNextFilter.Size = new System.Drawing.Size(60, 60);
            this.btnNextFilter.TabIndex = 59;
            this.btnNextFilter.Tag = "btnDiag";
            this.btnNextFilter.Text = "\uF0D8";
            this.btnNextFilter.UseCompatibleTextRendering = true;
            this.btnNextFilter.UseVisualStyleBackColor = true;
            this.btnNextFilter.Click += new System.EventHandler(this.btnNextFilter_Click);
            // 
            // btnPrevMain
            // 
            this.btnPrevMain.FlatAppearance.BorderSize = 0;
            this.btnPrevMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevMain.Font = new System.Drawing.Font("Wingdings", 36F, System.Drawing.FontStyle.Bold);
            this.btnPrevMain.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(161)))), ((int)(((byte)(230)))));
            this.btnPrevMain.Location = new System.Drawing.Point(20, 13);
            this.btnPrevMain.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevMain.Name = "btnPrevMain";
            this.btnPrevMain.Size = new System.Drawing.Size(60, 60);
            this.btnPrevMain.TabIndex = 58;
            this.btnPrevMain.Tag = "btnIO";
            this.btnPrevMain.Text = "\uF0D7";
            this.btnPrevMain.UseCompatibleTextRendering = true;
            this.btnPrevMain.UseVisualStyleBackColor = true;
            this.btnPrevMain.Click += new System.EventHandler(this.btnPrevMain_Click);
            // 
            // grpFilters
            // 
            this.grpFilters.Controls.Add(this.neDensity);
            this.grpFilters.Controls.Add(this.label10);
            this.grpFilters.Controls.Add(this.label11);
            this.grpFilters.Controls.Add(this.slideDensity);
            this.grpFilters.Controls.Add(this.cmdSetFilters);
            this.grpFilters.Controls.Add(this.cmdUpdateFromRHE);
            this.grpFilters.Controls.Add(this.neCurrent2);
            this.grpFilters.Controls.Add(this.label8);
            this.grpFilters.Controls.Add(this.label9);
            this.grpFilters.Controls.Add(this.slideCurrout2);
            this.grpFilters.Controls.Add(this.neCurrent1);
            this.grpFilters.Controls.Add(this.label6);
            this.grpFilters.Controls.Add(this.label7);
            this.grpFilters.Controls.Add(this.slideCurrout1);
            this.grpFilters.Controls.Add(this.neFrequency);
            this.grpFilters.Controls.Add(this.label4);
            this.grpFilters.Controls.Add(this.label5);
            this.grpFilters.Controls.Add(this.slideFrequency);
            this.grpFilters.Controls.Add(this.neModbus);
            this.grpFilters.Controls.Add(this.label2);
            this.grpFilters.Controls.Add(this.label3);
            this.grpFilters.Controls.Add(this.slideModbus);
            this.grpFilters.Controls.Add(this.neDisplay);
            this.grpFilters.Controls.Add(this.label1);
            this.grpFilters.Controls.Add(this.lblTauMainDisplay);
            this.grpFilters.Controls.Add(this.slideDisplay);
            this.grpFilters.Controls.Add(this.nePhaseFilter);
            this.grpFilters.Controls.Add(this.lblTauUnit);
            this.grpFilters.Controls.Add(this.lblTauMain);
            this.grpFilters.Controls.Add(this.lblDamping);
            this.grpFilters.Controls.Add(this.lblFilterSlow);
            this.grpFilters.Controls.Add(this.lblFilterFast);
            this.grpFilters.Controls.Add(this.slidePhaseFilter);
            this.grpFilters.Font = new System.Drawing.Font("Tahoma", 12F);
            this.grpFilters.Location = new System.Drawing.Point(112, 2);
            this.grpFilters.Margin = new System.Windows.Forms.Padding(0);
            this.grpFilters.Name = "grpFilters";
            this.grpFilters.Size = new System.Drawing.Size(933, 361);
            this.grpFilters.TabIndex = 61;
            this.grpFilters.TabStop = false;
            this.grpFilters.Tag = "grbFilters";
            this.grpFilters.Text = "Filters";
            this.grpFilters.UseCompatibleTextRendering = true;
            // 
            // neDensity
            // 
            this.neDensity.DecimalPlaces = 3;
            this.neDensity.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neDensity.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.neDensity.Location = new System.Drawing.Point(806, 326);
            this.neDensity.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.neDensity.Name = "neDensity";
            this.neDensity.Size = new System.Drawing.Size(92, 26);
            this.neDensity.TabIndex = 87;
            this.neDensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neDensity.Value = new decimal(new int[] { 125346, 0, 0, 196608 });
            this.neDensity.ValueChanged += new System.EventHandler(this.neDensity_ValueChanged);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(903, 330);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 18);
            this.label10.TabIndex = 86;
            this.label10.Tag = "";
            this.label10.Text = "s";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label10.UseCompatibleTextRendering = true;
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(626, 328);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(182, 22);
            this.label11.TabIndex = 85;
            this.label11.Tag = "lblTau";
            this.label11.Text = "Time Constant (63%):";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.UseCompatibleTextRendering = true;
            // 
            // slideDensity
            // 
            this.slideDensity.AllowDrop = true;
            this.slideDensity.Caption = "Main Frequency/Density Filter";
            this.slideDensity.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideDensity.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideDensity.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideDensity.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideDensity.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F0");
            this.slideDensity.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideDensity.FillColor = System.Drawing.Color.Lime;
            this.slideDensity.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideDensity.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideDensity.ForeColor = System.Drawing.Color.Black;
            this.slideDensity.ImmediateUpdates = true;
            this.slideDensity.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slideDensity.Location = new System.Drawing.Point(626, 244);
            this.slideDensity.Name = "slideDensity";
            this.slideDensity.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slideDensity.PointerColor = System.Drawing.Color.Gold;
            this.slideDensity.Range = new NationalInstruments.UI.Range(1D, 200D);
            this.slideDensity.ScaleBaseLineVisible = true;
            this.slideDensity.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slideDensity.Size = new System.Drawing.Size(301, 80);
            this.slideDensity.TabIndex = 84;
            this.slideDensity.TabStop = false;
            this.slideDensity.Tag = "slideDensity";
            this.slideDensity.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F3");
            this.slideDensity.Value = 5D;
            this.slideDensity.ValueChanged += new System.EventHandler(this.slideDensity_ValueChanged);
            // 
            // cmdSetFilters
            // 
            this.cmdSetFilters.BackColor = System.Drawing.SystemColors.Window;
            this.cmdSetFilters.FlatAppearance.BorderSize = 2;
            this.cmdSetFilters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdSetFilters.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdSetFilters.Location = new System.Drawing.Point(11, 311);
            this.cmdSetFilters.Name = "cmdSetFilters";
            this.cmdSetFilters.Size = new System.Drawing.Size(296, 32);
            this.cmdSetFilters.TabIndex = 83;
            this.cmdSetFilters.Tag = "cmdSetFilters";
            this.cmdSetFilters.Text = "Set Modified Filter Parameters";
            this.cmdSetFilters.UseCompatibleTextRendering = true;
            this.cmdSetFilters.UseVisualStyleBackColor = false;
            this.cmdSetFilters.Click += new System.EventHandler(this.cmdSetFilters_Click);
            // 
            // cmdUpdateFromRHE
            // 
            this.cmdUpdateFromRHE.FlatAppearance.BorderSize = 2;
            this.cmdUpdateFromRHE.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdUpdateFromRHE.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUpdateFromRHE.Location = new System.Drawing.Point(11, 264);
            this.cmdUpdateFromRHE.Name = "cmdUpdateFromRHE";
            this.cmdUpdateFromRHE.Size = new System.Drawing.Size(296, 32);
            this.cmdUpdateFromRHE.TabIndex = 82;
            this.cmdUpdateFromRHE.Tag = "cmdUpateFromRHE";
            this.cmdUpdateFromRHE.Text = "Update Filters from RHE";
            this.cmdUpdateFromRHE.UseCompatibleTextRendering = true;
            this.cmdUpdateFromRHE.UseVisualStyleBackColor = true;
            this.cmdUpdateFromRHE.Click += new System.EventHandler(this.cmdUpdateFromRHE_Click);
            // 
            // neCurrent2
            // 
            this.neCurrent2.DecimalPlaces = 2;
            this.neCurrent2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neCurrent2.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.neCurrent2.Location = new System.Drawing.Point(816, 212);
            this.neCurrent2.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.neCurrent2.Name = "neCurrent2";
            this.neCurrent2.Size = new System.Drawing.Size(83, 26);
            this.neCurrent2.TabIndex = 81;
            this.neCurrent2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neCurrent2.Value = new decimal(new int[] { 22234, 0, 0, 131072 });
            this.neCurrent2.ValueChanged += new System.EventHandler(this.neCurrent2_ValueChanged);
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(901, 217);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(17, 18);
            this.label8.TabIndex = 80;
            this.label8.Tag = "";
            this.label8.Text = "s";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.UseCompatibleTextRendering = true;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(626, 214);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(191, 22);
            this.label9.TabIndex = 79;
            this.label9.Tag = "lblTau";
            this.label9.Text = "Time Constant (63%):";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label9.UseCompatibleTextRendering = true;
            // 
            // slideCurrout2
            // 
            this.slideCurrout2.AllowDrop = true;
            this.slideCurrout2.Caption = "Damping Current Output 2";
            this.slideCurrout2.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideCurrout2.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideCurrout2.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideCurrout2.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideCurrout2.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideCurrout2.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideCurrout2.FillColor = System.Drawing.Color.Lime;
            this.slideCurrout2.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideCurrout2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideCurrout2.ForeColor = System.Drawing.Color.Black;
            this.slideCurrout2.ImmediateUpdates = true;
            this.slideCurrout2.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slideCurrout2.Location = new System.Drawing.Point(626, 130);
            this.slideCurrout2.Name = "slideCurrout2";
            this.slideCurrout2.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slideCurrout2.PointerColor = System.Drawing.Color.Gold;
            this.slideCurrout2.Range = new NationalInstruments.UI.Range(0D, 300D);
            this.slideCurrout2.ScaleBaseLineVisible = true;
            this.slideCurrout2.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slideCurrout2.Size = new System.Drawing.Size(301, 80);
            this.slideCurrout2.TabIndex = 78;
            this.slideCurrout2.TabStop = false;
            this.slideCurrout2.Tag = "slideCurrout2";
            this.slideCurrout2.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideCurrout2.ValueChanged += new System.EventHandler(this.slideCurrout2_ValueChanged);
            // 
            // neCurrent1
            // 
            this.neCurrent1.DecimalPlaces = 2;
            this.neCurrent1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neCurrent1.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.neCurrent1.Location = new System.Drawing.Point(817, 95);
            this.neCurrent1.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.neCurrent1.Name = "neCurrent1";
            this.neCurrent1.Size = new System.Drawing.Size(83, 26);
            this.neCurrent1.TabIndex = 77;
            this.neCurrent1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neCurrent1.Value = new decimal(new int[] { 22234, 0, 0, 131072 });
            this.neCurrent1.ValueChanged += new System.EventHandler(this.neCurrent1_ValueChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(902, 99);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(17, 18);
            this.label6.TabIndex = 76;
            this.label6.Tag = "";
            this.label6.Text = "s";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label6.UseCompatibleTextRendering = true;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(625, 97);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(192, 22);
            this.label7.TabIndex = 75;
            this.label7.Tag = "lblTau";
            this.label7.Text = "Time Constant (63%):";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.UseCompatibleTextRendering = true;
            // 
            // slideCurrout1
            // 
            this.slideCurrout1.AllowDrop = true;
            this.slideCurrout1.Caption = "Damping Current Output 1";
            this.slideCurrout1.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideCurrout1.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideCurrout1.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideCurrout1.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideCurrout1.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideCurrout1.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideCurrout1.FillColor = System.Drawing.Color.Lime;
            this.slideCurrout1.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideCurrout1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideCurrout1.ForeColor = System.Drawing.Color.Black;
            this.slideCurrout1.ImmediateUpdates = true;
            this.slideCurrout1.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slideCurrout1.Location = new System.Drawing.Point(625, 14);
            this.slideCurrout1.Name = "slideCurrout1";
            this.slideCurrout1.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slideCurrout1.PointerColor = System.Drawing.Color.Gold;
            this.slideCurrout1.Range = new NationalInstruments.UI.Range(0D, 300D);
            this.slideCurrout1.ScaleBaseLineVisible = true;
            this.slideCurrout1.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slideCurrout1.Size = new System.Drawing.Size(301, 80);
            this.slideCurrout1.TabIndex = 74;
            this.slideCurrout1.TabStop = false;
            this.slideCurrout1.Tag = "slideCurrout1";
            this.slideCurrout1.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideCurrout1.ValueChanged += new System.EventHandler(this.slideCurrout1_ValueChanged);
            // 
            // neFrequency
            // 
            this.neFrequency.DecimalPlaces = 2;
            this.neFrequency.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neFrequency.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.neFrequency.Location = new System.Drawing.Point(514, 327);
            this.neFrequency.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.neFrequency.Name = "neFrequency";
            this.neFrequency.Size = new System.Drawing.Size(76, 26);
            this.neFrequency.TabIndex = 73;
            this.neFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neFrequency.Value = new decimal(new int[] { 1234, 0, 0, 131072 });
            this.neFrequency.ValueChanged += new System.EventHandler(this.neFrequency_ValueChanged);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(595, 329);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 18);
            this.label4.TabIndex = 72;
            this.label4.Tag = "";
            this.label4.Text = "s";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.UseCompatibleTextRendering = true;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(316, 327);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(192, 22);
            this.label5.TabIndex = 71;
            this.label5.Tag = "lblTau";
            this.label5.Text = "Time Constant (63%):";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label5.UseCompatibleTextRendering = true;
            // 
            // slideFrequency
            // 
            this.slideFrequency.AllowDrop = true;
            this.slideFrequency.Caption = "Flow Damping Frequency Output";
            this.slideFrequency.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideFrequency.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideFrequency.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideFrequency.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideFrequency.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideFrequency.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideFrequency.FillColor = System.Drawing.Color.Lime;
            this.slideFrequency.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideFrequency.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideFrequency.ForeColor = System.Drawing.Color.Black;
            this.slideFrequency.ImmediateUpdates = true;
            this.slideFrequency.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slideFrequency.Location = new System.Drawing.Point(316, 244);
            this.slideFrequency.Name = "slideFrequency";
            this.slideFrequency.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slideFrequency.PointerColor = System.Drawing.Color.Gold;
            this.slideFrequency.Range = new NationalInstruments.UI.Range(0D, 60D);
            this.slideFrequency.ScaleBaseLineVisible = true;
            this.slideFrequency.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slideFrequency.Size = new System.Drawing.Size(301, 80);
            this.slideFrequency.TabIndex = 70;
            this.slideFrequency.TabStop = false;
            this.slideFrequency.Tag = "slideFrequency";
            this.slideFrequency.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideFrequency.ValueChanged += new System.EventHandler(this.slideFrequency_ValueChanged);
            // 
            // neModbus
            // 
            this.neModbus.DecimalPlaces = 2;
            this.neModbus.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neModbus.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.neModbus.Location = new System.Drawing.Point(514, 212);
            this.neModbus.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.neModbus.Name = "neModbus";
            this.neModbus.Size = new System.Drawing.Size(76, 26);
            this.neModbus.TabIndex = 69;
            this.neModbus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neModbus.Value = new decimal(new int[] { 1234, 0, 0, 131072 });
            this.neModbus.ValueChanged += new System.EventHandler(this.neModbus_ValueChanged);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(595, 216);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 18);
            this.label2.TabIndex = 68;
            this.label2.Tag = "";
            this.label2.Text = "s";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.UseCompatibleTextRendering = true;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(316, 214);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 22);
            this.label3.TabIndex = 67;
            this.label3.Tag = "lblTau";
            this.label3.Text = "Time Constant (63%):";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.UseCompatibleTextRendering = true;
            // 
            // slideModbus
            // 
            this.slideModbus.AllowDrop = true;
            this.slideModbus.Caption = "Flow Damping Modbus";
            this.slideModbus.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideModbus.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideModbus.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideModbus.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideModbus.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideModbus.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideModbus.FillColor = System.Drawing.Color.Lime;
            this.slideModbus.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideModbus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideModbus.ForeColor = System.Drawing.Color.Black;
            this.slideModbus.ImmediateUpdates = true;
            this.slideModbus.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slideModbus.Location = new System.Drawing.Point(316, 130);
            this.slideModbus.Name = "slideModbus";
            this.slideModbus.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slideModbus.PointerColor = System.Drawing.Color.Gold;
            this.slideModbus.Range = new NationalInstruments.UI.Range(0D, 60D);
            this.slideModbus.ScaleBaseLineVisible = true;
            this.slideModbus.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slideModbus.Size = new System.Drawing.Size(301, 80);
            this.slideModbus.TabIndex = 66;
            this.slideModbus.TabStop = false;
            this.slideModbus.Tag = "slideModbus";
            this.slideModbus.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideModbus.ValueChanged += new System.EventHandler(this.slideModbus_ValueChanged);
            // 
            // neDisplay
            // 
            this.neDisplay.DecimalPlaces = 2;
            this.neDisplay.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.neDisplay.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.neDisplay.Location = new System.Drawing.Point(514, 95);
            this.neDisplay.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.neDisplay.Name = "neDisplay";
            this.neDisplay.Size = new System.Drawing.Size(76, 26);
            this.neDisplay.TabIndex = 65;
            this.neDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.neDisplay.Value = new decimal(new int[] { 1234, 0, 0, 131072 });
            this.neDisplay.ValueChanged += new System.EventHandler(this.neDisplay_ValueChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(595, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 18);
            this.label1.TabIndex = 64;
            this.label1.Tag = "";
            this.label1.Text = "s";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.UseCompatibleTextRendering = true;
            // 
            // lblTauMainDisplay
            // 
            this.lblTauMainDisplay.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTauMainDisplay.Location = new System.Drawing.Point(316, 97);
            this.lblTauMainDisplay.Name = "lblTauMainDisplay";
            this.lblTauMainDisplay.Size = new System.Drawing.Size(192, 22);
            this.lblTauMainDisplay.TabIndex = 63;
            this.lblTauMainDisplay.Tag = "lblTau";
            this.lblTauMainDisplay.Text = "Time Constant (63%):";
            this.lblTauMainDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTauMainDisplay.UseCompatibleTextRendering = true;
            // 
            // slideDisplay
            // 
            this.slideDisplay.AllowDrop = true;
            this.slideDisplay.Caption = "Flow Damping Display";
            this.slideDisplay.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slideDisplay.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slideDisplay.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slideDisplay.Cursor = System.Windows.Forms.Cursors.Default;
            this.slideDisplay.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F1");
            this.slideDisplay.FillBackColor = System.Drawing.Color.LightBlue;
            this.slideDisplay.FillColor = System.Drawing.Color.Lime;
            this.slideDisplay.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slideDisplay.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slideDisplay.ForeColor = System.Drawing.Color.Black;
            this.slideDisplay.ImmediateUpdates = true;
            this.slideDisplay.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slideDisplay.Location = new System.Drawing.Point(316, 14);
            this.slideDisplay.Name = "slideDisplay";
            this.slideDisplay.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slideDisplay.PointerColor = System.Drawing.Color.Gold;
            this.slideDisplay.Range = new NationalInstruments.UI.Range(0D, 60D);
            this.slideDisplay.ScaleBaseLineVisible = true;
            this.slideDisplay.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slideDisplay.Size = new System.Drawing.Size(301, 80);
            this.slideDisplay.TabIndex = 62;
            this.slideDisplay.TabStop = false;
            this.slideDisplay.Tag = "slideDisplay";
            this.slideDisplay.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F2");
            this.slideDisplay.ValueChanged += new System.EventHandler(this.slideDisplay_ValueChanged);
            // 
            // nePhaseFilter
            // 
            this.nePhaseFilter.DecimalPlaces = 3;
            this.nePhaseFilter.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nePhaseFilter.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nePhaseFilter.Location = new System.Drawing.Point(186, 212);
            this.nePhaseFilter.Maximum = new decimal(new int[] { 200, 0, 0, 0 });
            this.nePhaseFilter.Name = "nePhaseFilter";
            this.nePhaseFilter.Size = new System.Drawing.Size(92, 26);
            this.nePhaseFilter.TabIndex = 61;
            this.nePhaseFilter.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nePhaseFilter.Value = new decimal(new int[] { 125346, 0, 0, 196608 });
            this.nePhaseFilter.ValueChanged += new System.EventHandler(this.nePhaseFilter_ValueChanged);
            // 
            // lblTauUnit
            // 
            this.lblTauUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTauUnit.Location = new System.Drawing.Point(283, 216);
            this.lblTauUnit.Name = "lblTauUnit";
            this.lblTauUnit.Size = new System.Drawing.Size(17, 18);
            this.lblTauUnit.TabIndex = 60;
            this.lblTauUnit.Tag = "";
            this.lblTauUnit.Text = "s";
            this.lblTauUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTauUnit.UseCompatibleTextRendering = true;
            // 
            // lblTauMain
            // 
            this.lblTauMain.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTauMain.Location = new System.Drawing.Point(6, 214);
            this.lblTauMain.Name = "lblTauMain";
            this.lblTauMain.Size = new System.Drawing.Size(182, 22);
            this.lblTauMain.TabIndex = 59;
            this.lblTauMain.Tag = "lblTau";
            this.lblTauMain.Text = "Time Constant (63%):";
            this.lblTauMain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTauMain.UseCompatibleTextRendering = true;
            // 
            // lblDamping
            // 
            this.lblDamping.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDamping.Location = new System.Drawing.Point(83, 45);
            this.lblDamping.Name = "lblDamping";
            this.lblDamping.Size = new System.Drawing.Size(133, 44);
            this.lblDamping.TabIndex = 58;
            this.lblDamping.Tag = "lblDamping";
            this.lblDamping.Text = "---  Damping  ---\r\n--- Response ---";
            this.lblDamping.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblDamping.UseCompatibleTextRendering = true;
            // 
            // lblFilterSlow
            // 
            this.lblFilterSlow.BackColor = System.Drawing.SystemColors.Window;
            this.lblFilterSlow.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilterSlow.ForeColor = System.Drawing.Color.Blue;
            this.lblFilterSlow.Location = new System.Drawing.Point(221, 45);
            this.lblFilterSlow.Name = "lblFilterSlow";
            this.lblFilterSlow.Size = new System.Drawing.Size(88, 44);
            this.lblFilterSlow.TabIndex = 57;
            this.lblFilterSlow.Tag = "lblFilterSlow";
            this.lblFilterSlow.Text = "high\r\nslow";
            this.lblFilterSlow.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblFilterSlow.UseCompatibleTextRendering = true;
            // 
            // lblFilterFast
            // 
            this.lblFilterFast.BackColor = System.Drawing.SystemColors.Window;
            this.lblFilterFast.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilterFast.ForeColor = System.Drawing.Color.Red;
            this.lblFilterFast.Location = new System.Drawing.Point(5, 45);
            this.lblFilterFast.Name = "lblFilterFast";
            this.lblFilterFast.Size = new System.Drawing.Size(74, 44);
            this.lblFilterFast.TabIndex = 56;
            this.lblFilterFast.Tag = "lblFilterFast";
            this.lblFilterFast.Text = "low\r\nfast";
            this.lblFilterFast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblFilterFast.UseCompatibleTextRendering = true;
            // 
            // slidePhaseFilter
            // 
            this.slidePhaseFilter.AllowDrop = true;
            this.slidePhaseFilter.Caption = "Flow Damping (Main)";
            this.slidePhaseFilter.CaptionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.slidePhaseFilter.CaptionFont = new System.Drawing.Font("Tahoma", 12F);
            this.slidePhaseFilter.CaptionForeColor = System.Drawing.SystemColors.WindowText;
            this.slidePhaseFilter.Cursor = System.Windows.Forms.Cursors.Default;
            this.slidePhaseFilter.EditRangeNumericFormatMode = NationalInstruments.UI.NumericFormatMode.CreateGenericMode("F0");
            this.slidePhaseFilter.FillBackColor = System.Drawing.Color.LightBlue;
            this.slidePhaseFilter.FillColor = System.Drawing.Color.Lime;
            this.slidePhaseFilter.FillStyle = NationalInstruments.UI.FillStyle.HorizontalGradient;
            this.slidePhaseFilter.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.slidePhaseFilter.ForeColor = System.Drawing.Color.Black;
            this.slidePhaseFilter.ImmediateUpdates = true;
            this.slidePhaseFilter.InteractionMode = NationalInstruments.UI.LinearNumericPointerInteractionModes.DragPointer;
            this.slidePhaseFilter.Location = new System.Drawing.Point(6, 130);
            this.slidePhaseFilter.Name = "slidePhaseFilter";
            this.slidePhaseFilter.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.CoerceToRange;
            this.slidePhaseFilter.PointerColor = System.Drawing.Color.Gold;
            this.slidePhaseFilter.Range = new NationalInstruments.UI.Range(1D, 200D);
            this.slidePhaseFilter.ScaleBaseLineVisible = true;
            this.slidePhaseFilter.ScalePosition = NationalInstruments.UI.NumericScalePosition.Bottom;
            this.slidePhaseFilter.Size = new System.Drawing.Size(301, 80);
            this.slidePhaseFilter.TabIndex = 55;
            this.slidePhaseFilter.TabStop = false;
            this.slidePhaseFilter.Tag = "slidePhaseFilter";
            this.slidePhaseFilter.ToolTipFormat = new NationalInstruments.UI.FormatString(NationalInstruments.UI.FormatStringMode.Numeric, "F3");
            this.slidePhaseFilter.Value = 5D;
            this.slidePhaseFilter.ValueChanged += new System.EventHandler(this.slidePhaseFilter_ValueChanged);
            // 
            // grpZeroing
            // 
            this.grpZeroing.Controls.Add(this.tbCutOffLimit);
            this.grpZeroing.Controls.Add(this.lblCutOffUnit);
            this.grpZeroing.Controls.Add(this.lblCutOff);
            this.grpZeroing.Controls.Add(this.lblZeroingCount);
            this.grpZeroing.Controls.Add(this.lblZeroCaption);
            this.grpZeroing.Controls.Add(this.lblZeroingState);
            this.grpZeroing.Controls.Add(this.lblZeroPointPhase);
            this.grpZeroing.Controls.Add(this.cmdZeroSensor);
            this.grpZeroing.Location = new System.Drawing.Point(112, 365);
            this.grpZeroing.Name = "grpZeroing";
            this.grpZeroing.Size = new System.Drawing.Size(366, 175);
            this.grpZeroing.TabIndex = 62;
            this.grpZeroing.TabStop = false;
            this.grpZeroing.Tag = "textZeroingCalibration";
            this.grpZeroing.Text = "Zeropoint Calibration";
            this.grpZeroing.UseCompatibleTextRendering = true;
            // 
            // tbCutOffLimit
            // 
            this.tbCutOffLimit.BackColor = System.Drawing.Color.PaleGreen;
            this.tbCutOffLimit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tbCutOffLimit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbCutOffLimit.Location = new System.Drawing.Point(9, 144);
            this.tbCutOffLimit.Margin = new System.Windows.Forms.Padding(2);
            this.tbCutOffLimit.Name = "tbCutOffLimit";
            this.tbCutOffLimit.Size = new System.Drawing.Size(177, 20);
            this.tbCutOffLimit.TabIndex = 57;
            this.tbCutOffLimit.Tag = "";
            this.tbCutOffLimit.Text = "!222.222";
            this.tbCutOffLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCutOffUnit
            // 
            this.lblCutOffUnit.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCutOffUnit.Location = new System.Drawing.Point(191, 146);
            this.lblCutOffUnit.Name = "lblCutOffUnit";
            this.lblCutOffUnit.Size = new System.Drawing.Size(84, 20);
            this.lblCutOffUnit.TabIndex = 56;
            this.lblCutOffUnit.Tag = "lblMassFlowUnit";
            this.lblCutOffUnit.Text = "kg/min";
            this.lblCutOffUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCutOff
            // 
            this.lblCutOff.BackColor = System.Drawing.SystemColors.Window;
            this.lblCutOff.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCutOff.Location = new System.Drawing.Point(12, 116);
            this.lblCutOff.Name = "lblCutOff";
            this.lblCutOff.Size = new System.Drawing.Size(295, 26);
            this.lblCutOff.TabIndex = 55;
            this.lblCutOff.Tag = "lblCutOff";
            this.lblCutOff.Text = "Cutoff Limit";
            this.lblCutOff.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblCutOff.UseCompatibleTextRendering = true;
            // 
            // lblZeroingCount
            // 
            this.lblZeroingCount.BackColor = System.Drawing.SystemColors.Window;
            this.lblZeroingCount.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeroingCount.Location = new System.Drawing.Point(12, 85);
            this.lblZeroingCount.Name = "lblZeroingCount";
            this.lblZeroingCount.Size = new System.Drawing.Size(238, 26);
            this.lblZeroingCount.TabIndex = 54;
            this.lblZeroingCount.Tag = "lblZeroingCount";
            this.lblZeroingCount.Text = "Count";
            this.lblZeroingCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZeroingCount.UseCompatibleTextRendering = true;
            // 
            // lblZeroCaption
            // 
            this.lblZeroCaption.BackColor = System.Drawing.SystemColors.Window;
            this.lblZeroCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeroCaption.Location = new System.Drawing.Point(12, 58);
            this.lblZeroCaption.Name = "lblZeroCaption";
            this.lblZeroCaption.Size = new System.Drawing.Size(238, 26);
            this.lblZeroCaption.TabIndex = 53;
            this.lblZeroCaption.Tag = "lblZeroPoint";
            this.lblZeroCaption.Text = "Zero Point";
            this.lblZeroCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblZeroCaption.UseCompatibleTextRendering = true;
            // 
            // lblZeroingState
            // 
            this.lblZeroingState.BackColor = System.Drawing.Color.PaleGreen;
            this.lblZeroingState.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZeroingState.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeroingState.Location = new System.Drawing.Point(263, 88);
            this.lblZeroingState.Name = "lblZeroingState";
            this.lblZeroingState.Size = new System.Drawing.Size(87, 20);
            this.lblZeroingState.TabIndex = 52;
            this.lblZeroingState.Tag = "";
            this.lblZeroingState.Text = "0";
            this.lblZeroingState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblZeroPointPhase
            // 
            this.lblZeroPointPhase.BackColor = System.Drawing.Color.PaleGreen;
            this.lblZeroPointPhase.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblZeroPointPhase.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblZeroPointPhase.Location = new System.Drawing.Point(263, 60);
            this.lblZeroPointPhase.Name = "lblZeroPointPhase";
            this.lblZeroPointPhase.Size = new System.Drawing.Size(87, 20);
            this.lblZeroPointPhase.TabIndex = 51;
            this.lblZeroPointPhase.Tag = "";
            this.lblZeroPointPhase.Text = "0";
            this.lblZeroPointPhase.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmdZeroSensor
            // 
            this.cmdZeroSensor.FlatAppearance.BorderSize = 2;
            this.cmdZeroSensor.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdZeroSensor.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdZeroSensor.Location = new System.Drawing.Point(12, 23);
            this.cmdZeroSensor.Name = "cmdZeroSensor";
            this.cmdZeroSensor.Size = new System.Drawing.Size(342, 32);
            this.cmdZeroSensor.TabIndex = 50;
            this.cmdZeroSensor.Tag = "cmdZeroSensor";
            this.cmdZeroSensor.Text = "Zero Point Calibration";
            this.cmdZeroSensor.UseCompatibleTextRendering = true;
            this.cmdZeroSensor.UseVisualStyleBackColor = true;
            this.cmdZeroSensor.Click += new System.EventHandler(this.cmdZeroSensor_Click);
            // 
            // pbConnect
            // 
            this.pbConnect.Image = VeldeTro.Properties.Resources.serial;
            this.pbConnect.InitialImage = null;
            this.pbConnect.Location = new System.Drawing.Point(1075, 153);
            this.pbConnect.Name = "pbConnect";
            this.pbConnect.Size = new System.Drawing.Size(40, 40);
            this.pbConnect.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbConnect.TabIndex = 67;
            this.pbConnect.TabStop = false;
            // 
            // lblModbus
            // 
            this.lblModbus.BackColor = System.Drawing.Color.LightCyan;
            this.lblModbus.Font = new System.Drawing.Font("HP Simplified", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblModbus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(100)))), ((int)(((byte)(0)))));
            this.lblModbus.Location = new System.Drawing.Point(1075, 100);
            this.lblModbus.Margin = new System.Windows.Forms.Padding(0);
            this.lblModbus.Name = "lblModbus";
            this.lblModbus.Size = new System.Drawing.Size(40, 40);
            this.lblModbus.TabIndex = 69;
            this.lblModbus.Text = "Mod\r\nbus\r\n";
            this.lblModbus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblModbus.UseCompatibleTextRendering = true;
            // 
            // toolStripMain
            // 
            this.toolStripMain.AutoSize = false;
            this.toolStripMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.toolStripMain.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripMain.Font = new System.Drawing.Font("Webdings", 16F);
            this.toolStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripMain.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStripMain.Location = new System.Drawing.Point(20, 99);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.toolStripMain.Size = new System.Drawing.Size(60, 441);
            this.toolStripMain.Stretch = true;
            this.toolStripMain.TabIndex = 60;
            this.toolStripMain.Text = "toolStripMain";
            this.toolStripMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripMain_ItemClicked);
            // 
            // frmDataDashboard_Three
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1142, 550);
            this.Controls.Add(this.lblModbus);
            this.Controls.Add(this.pbConnect);
            this.Controls.Add(this.grpFilters);
            this.Controls.Add(this.toolStripMain);
            this.Controls.Add(this.btnNextFilter);
            this.Controls.Add(this.btnPrevMain);
            this.Controls.Add(this.grpZeropointVerification);
            this.Controls.Add(this.grpZeroing);
            this.Font = new System.Drawing.Font("Tahoma", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "frmDataDashboard_Three";
            this.ShowInTaskbar = false;
            this.Tag = "frmDataDashboard";
            this.Text = "!Data Dash Board";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDataDashboard_Closed);
            this.Load += new System.EventHandler(this.frmDataDashboard_Three_Load);
            this.SizeChanged += new System.EventHandler(this.frmDataDashboard_Three_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDataDashboard_Three_Paint);
            this.grpZeropointVerification.ResumeLayout(false);
            this.grpFilters.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.neDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neCurrent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideCurrout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideFrequency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neModbus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideModbus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.neDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slideDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nePhaseFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slidePhaseFilter)).EndInit();
            this.grpZeroing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbConnect)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpZeropointVerification;
        private System.Windows.Forms.Button btnNextFilter;
        private System.Windows.Forms.Button btnPrevMain;
        private System.Windows.Forms.GroupBox grpFilters;
        public ToolStripEx toolStripMain;
        private System.Windows.Forms.GroupBox grpZeroing;
        private System.Windows.Forms.Label tbCutOffLimit;
        private System.Windows.Forms.Label lblCutOffUnit;
        private System.Windows.Forms.Label lblCutOff;
        private System.Windows.Forms.Label lblZeroingCount;
        private System.Windows.Forms.Label lblZeroCaption;
        private System.Windows.Forms.Label lblZeroingState;
        private System.Windows.Forms.Label lblZeroPointPhase;
        private System.Windows.Forms.Button cmdZeroSensor;
        private System.Windows.Forms.NumericUpDown nePhaseFilter;
        private System.Windows.Forms.Label lblTauUnit;
        private System.Windows.Forms.Label lblTauMain;
        private System.Windows.Forms.Label lblDamping;
        private System.Windows.Forms.Label lblFilterSlow;
        private System.Windows.Forms.Label lblFilterFast;
        private NationalInstruments.UI.WindowsForms.Slide slidePhaseFilter;
        private System.Windows.Forms.NumericUpDown neDisplay;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTauMainDisplay;
        private NationalInstruments.UI.WindowsForms.Slide slideDisplay;
        private System.Windows.Forms.NumericUpDown neModbus;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private NationalInstruments.UI.WindowsForms.Slide slideModbus;
        private System.Windows.Forms.NumericUpDown neFrequency;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private NationalInstruments.UI.WindowsForms.Slide slideFrequency;
        private System.Windows.Forms.NumericUpDown neCurrent2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private NationalInstruments.UI.WindowsForms.Slide slideCurrout2;
        private System.Windows.Forms.NumericUpDown neCurrent1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private NationalInstruments.UI.WindowsForms.Slide slideCurrout1;
        private System.Windows.Forms.Button cmdSetFilters;
        private System.Windows.Forms.Button cmdUpdateFromRHE;
        private System.Windows.Forms.NumericUpDown neDensity;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private NationalInstruments.UI.WindowsForms.Slide slideDensity;
        private System.Windows.Forms.PictureBox pbConnect;
        private System.Windows.Forms.Label lblModbus;
        private System.Windows.Forms.Button cmdGenerateDocument;
        private System.Windows.Forms.Button cmdZeropointVerfication;
        private System.Windows.Forms.Label lblZeroingResult;
        private System.Windows.Forms.Button cmdInstallZP;
        private System.Windows.Forms.Label lblDeterminedZeroVal;
        private System.Windows.Forms.Label lblDeterminedZero;
        private System.Windows.Forms.Label lblZeroingResultText;
	}
}
