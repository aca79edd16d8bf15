/*
 * Talks Modbus to one transmitter at myModbusAddress and keeps what it learns about that device in
 * shared static fields. LookupAll probes a range of addresses through LookupOne, which sets the
 * family flags from the reply. LookupFWRevision must run after LookupOne for the same address,
 * because it combines those flags with the parsed firmware revision and then reads serial numbers,
 * option bits and output configurations into the fields other code tests. Register traffic goes
 * through the SendGetValue, SendSetValue and SendSetString families, which hold ModbusDriver.Lock
 * for the exchange and check the echoed reply header in ModbusDriver.com_rx_buf. StartTimer and
 * StopTimer drive a WinForms timer whose tick reads the selected items, shares each tick's
 * readings through ValueDic and reschedules itself for an even cadence.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Timers;

namespace VeldeTro
{
	static class ModbusController
	{
		public static System.Windows.Forms.Timer MeasurementTimer = null;
		public static Thread tickThread = null;
		/// <summary>
		/// Created with no free slots and a maximum of one, so the first WaitOne on it blocks until
		/// some code calls Release.
		/// </summary>
		public static Semaphore tickTreadSema = new Semaphore(0,1);

		/// <summary>
		/// Filled by LookupAll with the decimal text of each address that answered, in scan order.
		/// </summary>
		static List<string> myModbusDevices = new List<string>();

		public static byte Address {
			get { return myModbusAddress; }
			set { myModbusAddress = value; }
		}

		/// <summary>
		/// Setting Time moves myStartTime back so that now minus the start equals the new value.
		/// For example, a clock of 50000 ms and a value of 2000 give a start of 48000, and the tick
		/// then measures from there. Ticks divided by 10000 is milliseconds.
		/// </summary>
		public static double Time {
			get { return myTime; }
			set {
                myStartTime = (DateTime.Now.Ticks)/10000.0 - value;
                myTime = value; }
		}

		public static List<string> ModbusDevices
		{
			get { return myModbusDevices; }
		}

		public static bool myStopImmediately = false;

		public static bool firmware_update_allowed = false;
		public static bool zeroing_allowed = true;
		public static bool is_RHE2X = false;
		public static bool is_RHE2_Plus = false;
		public static bool is_RHE2_Star = false;
		public static bool is_RHE2_ = false;
		public static bool is_RHE4X = false;
		public static bool is_RHE4X_Plus = false;
		public static bool is_RHE4X_206 = false;
		public static bool is_RHE4X_214 = false;
		public static bool is_RHE4X_219 = false;
		public static bool is_RHE_219 = false;
		public static bool is_RHE_240 = false;
		public static bool is_RHE4X_245 = false;
		public static bool is_RHE4X_301 = false;	
		public static bool is_RHE4X_310 = false;	
		public static bool is_RHE4X_333 = false;	
		public static bool is_RHE4X_358 = false;	
		public static bool is_RHE4X_362 = false;			
		public static bool is_WiFi_245 = false;
		public static bool is_RHE_217 = false;		
		public static bool is_RHE_2 = false;		
		public static bool is_RHE_203 = false;		
		public static bool is_RHE_206 = false;		
		public static bool is_RHE_207 = false;		
		public static bool is_RHE_208 = false;		

		public static bool is_advanced = false;
		public static bool has_advanced_bootloader = false;
		public static bool isBootLoader = false;
		public static bool has_compatibility_freq_out = false;
		public static bool lock_allows_Zeroing = false;
		/// <summary>
		/// The default of 16 matches the default TransmitterType of "RHE16". LookupFWRevision sets
		/// it back to 16 for devices that are neither RHE2X nor RHE4X.
		/// </summary>
		public static uint rhe_type = 16;
		public static bool is_HART = false;
		public static bool is_new_address_space = false;
		public static bool in_Reset = false;
		
		public static uint revision = 0;
		public static String FWRevision = "???";
		public static String BLRevision = "???";
		public static String SerialNo = "???";
		public static String SerialNoString = "1";
		public static String RHMSerialNo = "void";
		public static String TransmitterType= "RHE16";

		/// <summary>
		/// All ones is the value these option words hold until LookupFWRevision reads them. That
		/// method resets most of them to all ones first, so after an early return the unread ones
		/// keep this value.
		/// </summary>
		static public uint DensCalcPresent = 0xFFFFFFFF;
		static public uint CurOurPresent = 0xFFFFFFFF;
		static public uint DigOutPresent = 0xFFFFFFFF;
		static public uint HARTPresent = 0xFFFFFFFF;
		static public uint AssurancePresent = 0xFFFFFFFF;
		static public uint EffectiveAssurancePresent = 0xFFFFFFFF;
		static public uint APIDensityPresent = 0xFFFFFFFF;
		static public uint AnalogInputPresent = 0xFFFFFFFF;
		static public uint RS485Present = 0xFFFFFFFF;
		static public uint DenCalcMode = 0xFFFFFFFF;
		static public uint DenConfig = 0xFFFFFFFF;
		static public uint spc_fct1_avaliable = 0xFFFFFFFF;

		/// <summary>
		/// Zeroed by LookupFWRevision before any read, so a device without digital or analog
		/// outputs leaves these at zero rather than keeping the previous device's values.
		/// </summary>
		static public uint DigOut3Config = 0;
		static public uint DigOut4Config = 0;
		static public uint DigOutAConfig = 0;
		static public uint DigOutBConfig = 0;

		static public uint Pulse1Config = 0;
		static public uint Pulse2Config = 0;

		static public uint Analog1Config = 0;
		static public uint Analog2Config = 0;

		static public uint TempConfig = 0;
		
		static public uint custody = 0;

		static private byte myModbusAddress;

		// These values are used for setting up what time it currently is.
		public static double myTime;
		public static double myStartTime;
		// this is used to avoid the clock "jumping". It remembers the last
		// time that a measurement was taken so that the next measurement can
		// arrange the updates to cover the "lost time" when we're running
		// behind.
		public static long lastTime;

		// this is used to throttle the recording of values into a log file. Measurements
		// are done at a faster rate, and recordings are done at a slower rate with the
		// "hardware" throttle being the measurement update rate.
		public static long myLogTime ;

		// this is for making calibration adaptions
		public static double AIAdcCalOffset = 1;
		/// <summary>
		/// These start-up values are replaced by LookupFWRevision: with register reads when they
		/// succeed, or with fixed per-family fallbacks when they do not.
		/// </summary>
		public static double AIAdcCalGain = 2;

		// Used to avoid repeating measurement number within the same timer event
		public static System.Collections.Generic.Dictionary<string, string> ValueDic = new System.Collections.Generic.Dictionary<string, string>();

		/// <summary>
		/// Probes every address from bMinAddress to bMaxAddress and collects the ones where
		/// LookupOne returns ComOK. The returned state is that of the last address probed, not
		/// whether any device was found. The list of found addresses is in ModbusDevices.
		/// </summary>
		public static enComState LookupAll(Byte bMinAddress, Byte bMaxAddress, csfProgressAnimation prgProgress, Form frmCallingForm)
		{
			try
			{
				enComState comState = enComState.ComFail;
				bool bootloaderConnected;

				myModbusDevices.Clear();
				string strAddress;
				string strProgress;

				// A short 50 ms timeout keeps the scan quick across many silent addresses. The
				// caller's timeout is saved here and restored after the loop, including after a
				// cancel.
				int temp = ModbusDriver.myComTimeout;
				ModbusDriver.myComTimeout = 50;
				for (Byte bModbusAddress = bMinAddress;bModbusAddress <= bMaxAddress; bModbusAddress++)
				{
					if (prgProgress != null)
					{
						csfProgressAnimation.progressIncrement(1);
						strAddress = bModbusAddress.ToString();
						strProgress = Language.msgModbusSearching + " " + strAddress;
						prgProgress.actionDescription.Text = strProgress;
						// A cancel leaves the loop at once and keeps the devices found so far.
						if (csfProgressAnimation.cancelButtonClicked == true)
						{
							break;
						}
					}

					// LookupOne rewrites the global family flags every time a device replies, so
					// after the scan they describe the last address that answered.
					comState = LookupOne(bModbusAddress, frmCallingForm, out bootloaderConnected);
					if (comState == enComState.ComOK)
					{
						myModbusDevices.Add(bModbusAddress.ToString());
                        if (frmCallingForm != null)
                        {
                            // A non-null calling form must be a frmConnection. Each hit is added
                            // to its address box, and the selection moves to the newest entry.
                            frmConnection frmConnect = (frmConnection)frmCallingForm;
                            frmConnect.cboAddress.Items.Add(bModbusAddress.ToString());
                            frmConnect.cboAddress.SelectedIndex = myModbusDevices.Count - 1;
                            frmConnect.cboAddress.Update();
                        }
					}

				}
				ModbusDriver.myComTimeout = temp;
				return comState;
			}
			catch (Exception ex)
			{
                // Any exception ends the scan and is handed to LorsaTro together with the calling
                // form. The timeout restore below the loop does not run on this path.
                LorsaTro rheEx = new LorsaTro(ex, frmCallingForm);
                return enComState.ComFail;
			}
		}

        /// <summary>
        /// Sends a single bootloader-level query to bAddress through cscBootloader and decodes the
        /// device family from the reply's status bytes. It returns ComFail when no reply arrives,
        /// or when a bootloader answers and MainWindow.roleId is below 2. bootloaderConnected
        /// reports whether byte 3 of the reply was 0x01.
        /// </summary>
        public static enComState LookupOne(Byte bAddress, Form frmCallingForm, out bool bootloaderConnected) 
        {
            bootloaderConnected = false;
			has_advanced_bootloader = false;
            
            try
            {
                byte[] txBuf = new byte[5];
                txBuf[0] = bAddress;
                txBuf[1] = 0x48;
                txBuf[2] = 0x01;
                int temp = 0;

				ModbusDriver.Lock();

				bool sent;
				// The loop makes at most two attempts: after the first failure temp goes from 0 to
				// 1 and the test 0 < 1 passes, and the second test 1 < 1 ends it.
				do
				{
					sent = cscBootloader.sendCommand(txBuf, 7);
					if(sent)
					{
						break;
					}
				}while(temp++ < 1);
				// The lock is released before the reply is parsed. cscBootloader.bRxBuf is read
				// after that, so the reply must still be held there.
				ModbusDriver.Unlock();
				if(sent){
					
					// Byte 4 of the reply is a bit field: 0x80 marks RHE2X, 0x40 RHE4X, 0x02 the
					// new address space and 0x01 that firmware update is allowed.
					is_RHE2X = (cscBootloader.bRxBuf[4] & 0x80) != 0;
					is_RHE4X = (cscBootloader.bRxBuf[4] & 0x40) != 0;
					is_new_address_space = (cscBootloader.bRxBuf[4] & 0x02) != 0;

					// These revision-dependent flags are cleared here and set again by
					// LookupFWRevision once the firmware revision is known.
					is_RHE_2 = false;
					is_RHE_203 = false;
					is_RHE_206 = false;
					is_RHE_217 = false;
					
					// RHE4X is tested first, so a reply with both family bits set is treated as
					// RHE4X. It also implies the Plus, Star and RHE2_ features regardless of
					// revision.
					if (is_RHE4X) {
						is_advanced = true;
						is_RHE2_Plus = true;
						is_RHE2_Star = true;
						is_RHE2_ = true;
						TransmitterType = "RHE40";
					}
					else if (is_RHE2X) {
						is_advanced = true;
						TransmitterType = "RHE20";
					} else {
						is_advanced = false;
						TransmitterType = "RHE16";
					}

					firmware_update_allowed = (cscBootloader.bRxBuf[4] & 0x01) != 0;
					if (cscBootloader.bRxBuf[3] == 0x01)	// Is the Bootloader there?
					{
						bootloaderConnected = true;
						
						// A device that answers from its bootloader is reported as a failure to
						// users whose roleId is below 2. bootloaderConnected is still true for
						// them.
						if (MainWindow.roleId < 2) {				// If RoleID < 2
							return enComState.ComFail;			// COM Fail.
						}
					}
					return enComState.ComOK;
				}
				else
				{
					return enComState.ComFail;
				}
                
            }
            catch (Exception e) {
				// Any exception releases the driver lock and reports ComFail. bootloaderConnected
				// stays false because it was set before the try.
				string message = e.Message;
                ModbusDriver.Unlock();
                return enComState.ComFail;
            }
        }

        /// <summary>
        /// Reads the identity and option registers of the device at myModbusAddress one after
        /// another. It stops at the first read that is not ComOK, and fields not yet reached keep
        /// the reset values set at the top. It uses is_RHE2X and is_RHE4X from a prior LookupOne,
        /// and it advances the progress animation in steps of 10 along the way.
        /// </summary>
        public static void LookupFWRevision(Form frmCallingForm)
        {
            try
            {
                enComState comState = enComState.ComFail;
                // Resetting first means an early return leaves "???" strings and all-ones option
                // words rather than values from a previous device. DenCalcMode and DenConfig are
                // not among the fields reset here.
                FWRevision = "???";
                BLRevision = "???";
				SerialNo = "???";
                DensCalcPresent = 0xFFFFFFFF;
                CurOurPresent = 0xFFFFFFFF;
                DigOutPresent = 0xFFFFFFFF;
                HARTPresent = 0xFFFFFFFF;
                APIDensityPresent = 0xFFFFFFFF;
				AssurancePresent = 0xFFFFFFFF;
                AnalogInputPresent = 0xFFFFFFFF;
				RS485Present = 0xFFFFFFFF;
				spc_fct1_avaliable = 0xFFFFFFFF;

                TempConfig = 0;
		
		        custody = 0;
				has_advanced_bootloader = false;

                // Requests 0x10 bytes, which SendGetValue turns into four 4-byte words. The ASCII
                // reply is copied into FWRevision.
                comState = SendGetValue(0x400A, 0x10, "1", "STRING", "", out FWRevision, frmCallingForm);

                if (comState != enComState.ComOK){
                    return;
                }

                revision = 0;
                // Characters 12 to 15 are read as hex digits, each shifting the result left by
                // four bits, and characters that are not 0-9 or A-F are skipped. For example,
                // "0203" in those places gives 0x0203 = 515. A string shorter than 16 characters
                // throws, and the outer catch ends the lookup.
                for (int idx = 12; idx < 16; idx++){
                    if (FWRevision[idx] >= '0' && FWRevision[idx] <= '9') {
                        revision <<= 4;
                        revision += FWRevision[idx] - (uint)'0';
                    } else if (FWRevision[idx] >= 'A' && FWRevision[idx] <= 'F') {
                        revision <<= 4;
                        revision += FWRevision[idx] - (uint)'A' + 10;
                    }
                }

				csfProgressAnimation.progressIncrement(10);

				// Each flag is a threshold on the parsed revision, and most also require the RHE2X
				// or RHE4X family taken from LookupOne. is_RHE_217 is the one flag here that has
				// no family condition.
				is_advanced = (revision > 312);
				has_compatibility_freq_out = (revision > 321);
				is_RHE2_Plus = (revision > 373) ||	is_RHE4X;
				is_RHE2_Star =(revision >= 384) ||	is_RHE4X;
				is_RHE2_ = (revision >= 386) ||	is_RHE4X;
				is_RHE_2 = ((revision >= 388) && (is_RHE4X || is_RHE2X));
				is_RHE_203 = ((revision >= 515) && (is_RHE4X || is_RHE2X)); // Rev 2.0.3 or higher
				is_RHE_206 = ((revision >= 518) && (is_RHE4X || is_RHE2X)); // Rev 2.0.6 or higher
				is_RHE_207 = ((revision >= 519) && (is_RHE4X || is_RHE2X)); // Rev 2.0.7 or higher
				is_RHE_208 = ((revision >= 520) && (is_RHE4X || is_RHE2X)); // Rev 2.0.8 or higher
				is_RHE4X_206 = ((revision >= 518) && is_RHE4X); // Rev 2.0.6 or higher
				is_RHE4X_214 = ((revision >= 532) && is_RHE4X); // Rev 2.1.4 or higher
				is_RHE4X_219 = ((revision >= 537) && is_RHE4X); // Rev 2.1.9 or higher
				is_RHE_219 = ((revision >= 545) && (is_RHE4X || is_RHE2X));
				is_RHE_217 = (revision >= 535); // Rev 2.1.7 or higher
				is_RHE4X_Plus = (revision > 515 && is_RHE4X);
				is_RHE_240 = ((revision >= 576) && (is_RHE4X || is_RHE2X)); // Rev 2.4.0 or higher
				is_RHE4X_245 =((revision >= 581) && is_RHE4X); // Rev 2.4.5 or higher
				is_RHE4X_301 =((revision >= 769) && is_RHE4X); // Rev 3.0.1 or higher
				is_RHE4X_310 =((revision >= 784) && is_RHE4X); // Rev 3.1.0 or higher
				is_RHE4X_333 =((revision >= 819) && is_RHE4X); // Rev 3.3.3 or higher
				is_RHE4X_358 =((revision >= 856) && is_RHE4X); // Rev 3.5.8 or higher
				is_RHE4X_362 =((revision >= 866) && is_RHE4X); // Rev 3.6.2 or higher
	
				comState = SendGetValue(0x4012, 0x10, "1", "STRING", "", out BLRevision, frmCallingForm);
                if (comState != enComState.ComOK){
                    return;
                }

                UInt32 iBLRevision = 0;
                for (int idx = 12; idx < 16; idx++){
                    if (BLRevision[idx] >= '0' && BLRevision[idx] <= '9') {
                        iBLRevision <<= 4;
                        iBLRevision += BLRevision[idx] - (uint)'0';
                    } else if (BLRevision[idx] >= 'A' && BLRevision[idx] <= 'F') {
                        iBLRevision <<= 4;
                        iBLRevision += BLRevision[idx] - (uint)'A' + 10;
                    }
                }

				// The bootloader revision is parsed the same way as the firmware one and compared
				// with 0x300.
				has_advanced_bootloader = iBLRevision > 0x300;

 				comState = SendGetValue(0x606C, 0x20, "1", "STRING", "", out SerialNo, frmCallingForm);
                if (comState != enComState.ComOK){
                    return;
                }

                // Replace all invalid character with '?'
                for (int i = 0; i < SerialNo.Length; i++)
                {
                    // Control characters below a space and codes above 127 are replaced with '?'.
                    // Each replacement rebuilds the string from a char array, because strings
                    // cannot be changed in place.
                    if (SerialNo[i] < ' ' || SerialNo[i] > 127)
                    {
                        char[] t = SerialNo.ToCharArray();
                        t[i] = '?';
                        SerialNo = new string(t);
                    }
                }

				// this is needed for logging data.
				char[] charsToTrim = {'?', ' '};
				// Trailing '?' and spaces are stripped for the log name. For example, "AB12  ??"
				// becomes "AB12", while a '?' inside the text is kept.
				SerialNoString = SerialNo.TrimEnd(charsToTrim);

				csfProgressAnimation.progressIncrement(10);

		        comState = SendGetValue(0x6034, 0x20, "1", "STRING", "", out RHMSerialNo, frmCallingForm);
                if (comState != enComState.ComOK){
                    return;
                }

                // Replace all invalid character with '?'
                for (int i = 0; i < RHMSerialNo.Length; i++)
                {
                    if (RHMSerialNo[i] < ' ' || RHMSerialNo[i] > 127)
                    {
                        char[] t = RHMSerialNo.ToCharArray();
                        t[i] = '?';
                        RHMSerialNo = new string(t);
                    }
                }

				// From here on, the UInt32 overload reads a single 4-byte register pair for each
				// option or configuration word.
				comState = SendGetValue(0x6500, out TempConfig);
				if (comState != enComState.ComOK){
					return;
				}

				comState = SendGetValue(0x6084, out DensCalcPresent);
                if (comState != enComState.ComOK)
                {
                    return;
                }
				
				csfProgressAnimation.progressIncrement(10);

				comState = SendGetValue(0x6086, out CurOurPresent);
                if (comState != enComState.ComOK)
                {
                    return;
                }

				comState = SendGetValue(0x6088, out DigOutPresent);
                if (comState != enComState.ComOK)
                {
                    return;
                }

				// Only RHE2X and RHE4X devices are asked for HART, assurance, API density, analog
				// input, RS485, density mode, custody and type registers. Other devices get the
				// fixed values in the else branch.
				if (is_RHE2X || is_RHE4X){
					comState = SendGetValue(0x608C, out HARTPresent);
					if (comState != enComState.ComOK)
					{
						return;
					}
					
					comState = SendGetValue(0x6090, out AssurancePresent);
					if (comState != enComState.ComOK)
					{
						return;
					}
					// The effective copy is the one that gets extra bits set, so AssurancePresent
					// keeps exactly what the device reported.
					EffectiveAssurancePresent = AssurancePresent;
					if (is_RHE4X_301 && MainWindow.roleId >= 3) {
						EffectiveAssurancePresent |= 0x9;			// Enable P12C & M10C
					}

					csfProgressAnimation.progressIncrement(10);

					comState = SendGetValue(0x6092, out APIDensityPresent);
					if (comState != enComState.ComOK)
					{
						return;
					}

					comState = SendGetValue(0x608A, out AnalogInputPresent);
					if (comState != enComState.ComOK)
					{
						return;
					}

					comState = SendGetValue(0x6094, out RS485Present);
					if (comState != enComState.ComOK)
					{
						return;
					}
					
					// WiFi needs both the RHE4X 2.4.5 revision flag and bit 2 (0x04) of the RS485
					// option word.
					is_WiFi_245 =  (is_RHE4X_245 && ((RS485Present & 0x04) == 0x04)); // Is Wifi option mounted

					csfProgressAnimation.progressIncrement(10);


					// Setup the Edensity Mode information
					comState = SendGetValue(0x683A, out DenCalcMode);
					if (comState != enComState.ComOK)
					{
						return;
					}

					comState = SendGetValue(0x6800, out DenConfig);
					if (comState != enComState.ComOK)
					{
						return;
					}

					csfProgressAnimation.progressIncrement(10);

					comState = SendGetValue(0x6F08, out custody);
					if (comState != enComState.ComOK)
					{
						return;
					}

					// Bit 0 of the custody word allows zeroing. Firmware update permission from
					// LookupOne also allows it.
					lock_allows_Zeroing = ((custody & 0x1) != 0);
					zeroing_allowed = lock_allows_Zeroing || firmware_update_allowed;

					uint temp_32;
					comState = SendGetValue(0x6096, out temp_32);
					if (comState != enComState.ComOK)
					{
						return;
					}

					// The raw register is compared with a fixed constant. spc_fct1_avaliable
					// becomes 1 on a match and 0 otherwise, so it is no longer all ones once this
					// read succeeds.
					spc_fct1_avaliable = temp_32 == 0x4169724C ? 1U : 0U;

					comState = SendGetValue(0x608E, out rhe_type);
					if (comState != enComState.ComOK)
					{
						return;
					}

					csfProgressAnimation.progressIncrement(10);

					// A type of 40 gives "RHE40" and 5 gives "RHE05", because of the "00" format.
					// Any value above 99 falls back to "RHE20".
					if (rhe_type > 99)
					{
						TransmitterType = "RHE20";
					} else {
						TransmitterType = "RHE" + rhe_type.ToString("00");
					}

				}else{
					// Devices outside both families are set to type 16 with no HART and one RS485
					// option. Any non-zero digital output word is replaced by 0x0F.
					rhe_type = 16;
					TransmitterType = "RHE16";
					lock_allows_Zeroing = false;
					HARTPresent = 0x00;
					
					if(DigOutPresent != 0) DigOutPresent = 0x0F;
					is_WiFi_245 = false;
					RS485Present = 1;
				}

				DigOut3Config = 0;
				DigOut4Config = 0;
				DigOutAConfig = 0;
				DigOutBConfig = 0;

				Pulse1Config = 0;
				Pulse2Config = 0;

				if (DigOutPresent != 0)
				{
					comState = SendGetValue(0x6D06, out Pulse1Config);
					if (comState != enComState.ComOK)
						return;
            
					comState = SendGetValue(0x6E06, out Pulse2Config);
					if (comState != enComState.ComOK)
						return;

					csfProgressAnimation.progressIncrement(10);

					comState = SendGetValue(0x6E1C, out DigOut3Config);
					if (comState != enComState.ComOK)
						return;

					comState = SendGetValue(0x6D1C, out DigOut4Config);
					if (comState != enComState.ComOK)
						return;

					csfProgressAnimation.progressIncrement(10);

					// The A and B digital output registers are read only when the register map
					// holds their keys. "{0:X}" formats 0x6D34 as "6D34", so the key looked up is
					// "0x6D34". Without the key the config stays zero.
					if (is_RHE2X || is_RHE4X)
					{
						string s1 = "";
						if (Settings.ModbusMap.TryGetValue("0x" + string.Format("{0:X}", 0x6D34), out s1))
						{
							comState = SendGetValue(0x6D34, out DigOutAConfig);
							if (comState != enComState.ComOK)
								return;
						} else {
							DigOutAConfig = 0;
						}

						if (Settings.ModbusMap.TryGetValue("0x" + string.Format("{0:X}", 0x6E34), out s1))
						{
							comState = SendGetValue(0x6E34, out DigOutBConfig);
							if (comState != enComState.ComOK)
								return;
						} else {
							DigOutBConfig = 0;
						}
						
					}
				}

				Analog1Config = 0;
				Analog2Config = 0;
				if (CurOurPresent != 0)
				{
					comState = SendGetValue(0x6C06, out Analog1Config);
					if (comState != enComState.ComOK)
						return;

					if (is_RHE2X || is_RHE4X)
					{
						comState = SendGetValue(0x6C46, out Analog2Config);
						if (comState != enComState.ComOK)
							return;
					}

					csfProgressAnimation.progressIncrement(10);

					// A density configuration of 1 is cleared when the device reports no density
					// calculation. This runs only when current outputs are present.
					if(DensCalcPresent == 0 && DenConfig == 1) {
						DenConfig = 0;
					}
				}

				if (is_RHE4X) {	// Making ADC calibration

					uint temp_adc_offset;
					uint temp_adc_gain;

					if (SendGetValue(0x6618, out temp_adc_offset) == enComState.ComOK &&
						SendGetValue(0x661A, out temp_adc_gain) == enComState.ComOK)
					{
						// RHE4X registers hold values scaled by 256, so for example a raw 5120
						// gives 20.0. If either read fails, both values take the fixed RHE4X
						// fallbacks.
						AIAdcCalOffset = temp_adc_offset / 256.0;
						AIAdcCalGain = temp_adc_gain / 256.0;
					} else 
					{
						AIAdcCalOffset = 5242.879375;
						AIAdcCalGain = 26214.396875;
					}
				} else {
					uint temp_adc_offset;
					uint temp_adc_gain;
					// For RHE2X the register values are used unscaled. Any other family, or a
					// failed read, gets the fixed fallback pair.
					if (is_RHE2X &&
						SendGetValue(0x6618, out temp_adc_offset) == enComState.ComOK &&
						SendGetValue(0x661A, out temp_adc_gain) == enComState.ComOK) 
					{
						AIAdcCalOffset = (double)temp_adc_offset;
						AIAdcCalGain = (double)temp_adc_gain;
					} else
					{
						AIAdcCalOffset = 3008;
						AIAdcCalGain =  15040.000000000002;
					}
				}
            }
            catch (Exception e){
				// All exceptions end the lookup silently. The fields keep whatever was set before
				// the failure.
				string message = e.Message;
            }
        }


        /// <summary>
        /// Turns a big-endian reply buffer into display text, according to the type name in
        /// strFormat, the scale in strScaling and the .NET format in strDecFormat. It returns false
        /// only for an unknown type name, and then strValue stays "????". The buffer is reversed in
        /// place, so the caller's array is changed.
        /// </summary>
        public static bool formatValue(byte[] bBigBuf, string strScaling, string strFormat, string strDecFormat, out String strValue) {
                bool flag = true;
                double val = 0;
                double scale = 0;
                strValue = "????";

                if (strFormat.ToUpper() == "UINT32") {
					// Reversing turns the device's most-significant-first bytes into the order
					// BitConverter reads on a little-endian machine. For example, 00 00 01 2C
					// becomes 2C 01 00 00, which reads as 300. For buffers longer than four bytes,
					// only the first four bytes after the reversal are read.
					Array.Reverse(bBigBuf);
                    UInt32 uval = BitConverter.ToUInt32(bBigBuf, 0);
                    scale = Utils.ConvertToDouble(strScaling);
                    val = uval * scale;

                    // A scaling of "H" prints hex instead of the scaled value. A one-character
                    // width from 1 to 8 pads the output, so 0x1A with "4" prints "0x001A". Any
                    // other width prints eight digits.
                    if (strScaling.Equals("H") || strScaling.Equals("h")) {
                        if (strDecFormat.Length == 1 && '1' <= strDecFormat[0] && strDecFormat[0] <= '8') {
                            strValue = "0x" + uval.ToString("X" + strDecFormat);
                        } else {
                            strValue = "0x" + uval.ToString("X8");
                        }
                    } else if (strDecFormat.Equals("IPv4")) {
                        // The most significant byte comes first, and each byte prints in decimal
                        // with dots between them.
                        strValue = ((uval >> 24) & 0xFF).ToString("0") + "." + ((uval >> 16) & 0xFF).ToString("0") + "." + ((uval >> 8) & 0xFF).ToString("0") + "." + ((uval ) & 0xFF).ToString("0");
                    } else if (strDecFormat.Equals("")) {
                        // With no decimal format, the scaled value is rounded to a whole number.
                        strValue = val.ToString("0");
                    } else if (strDecFormat[0] == 'X') {
                        strValue = "0x" + uval.ToString(strDecFormat);
                    } else {
                        strValue = val.ToString(strDecFormat);
                    }
                } else if (strFormat.ToUpper() == "INT32") {
					Array.Reverse(bBigBuf);
                    Int32 ival = BitConverter.ToInt32(bBigBuf, 0);
                    scale = Utils.ConvertToDouble(strScaling);
                    val = ival * scale;

                    if (strDecFormat.Equals("")) {
                        // With no decimal format, a scaled INT32 gets two decimals and an unscaled
                        // one gets one.
                        if (scale != 1)
                            strValue = val.ToString("0.00");
                        else
                            strValue = val.ToString("0.0");
                    } else {
                        strValue = val.ToString(strDecFormat);
                    }
                } else if (strFormat.ToUpper() == "FLOAT" || strFormat.ToUpper() == "FLOAT32") {
					Array.Reverse(bBigBuf);
                    Single fval = BitConverter.ToSingle(bBigBuf, 0);
                    val = fval;
                    scale = Utils.ConvertToDouble(strScaling);
                    val *= scale;
                    if (strDecFormat.Equals("")) {
                        strValue = val.ToString("0.000");
                    } else {
                        strValue = val.ToString(strDecFormat);
                    }
                    // Text longer than 10 characters switches to six significant digits. For
                    // example, 12345678.9 with "0.000" is "12345678.900" (12 characters), which
                    // becomes "1.23457E+07".
                    if (strValue.Length > 10) {
                        strValue = val.ToString("G6");
                    }
                } else if (strFormat.ToUpper() == "FLOAT64") {
					Array.Reverse(bBigBuf);
                    val = BitConverter.ToDouble(bBigBuf, 0);
                    scale = Utils.ConvertToDouble(strScaling);
                    val *= scale;
                    if (strDecFormat.Equals("")) {
                        strValue = val.ToString("0.000000000");
                    } else {
                        strValue = val.ToString(strDecFormat);
                    }
                } else if (strFormat.ToUpper() == "STRING") {
                    // A string register with scaling "H" is masked as "****" instead of being
                    // decoded.
                    if (strScaling.Equals("H") || strScaling.Equals("h")) {
                        strValue = "****";
                    } else {
                        strValue = Encoding.ASCII.GetString(bBigBuf);
                    }
                } else {
                    flag = false;
                }
                return flag;
        }

		#region Modbus API IO

		/// <summary>
		/// Reads one 4-byte value (two 16-bit registers) with function 0x03. It returns the bytes
		/// least significant first, ready for BitConverter. On any failure the bytes stay zero, and
		/// the reason is written to the debug log.
		/// </summary>
		public static enComState SendGetValue(UInt16 regAddress, out byte[] bytes) {
			// Up to four attempts. Only a timeout-like state is retried; ComOK and a device error
			// reply both end the loop at once.
			int retries = 4;
            bytes = new byte[4];
			string s = "";
			
			try	{
				enComState comState = enComState.ComFail;
				byte[] txBuf = new byte[8];

                ModbusDriver.Lock();

				int bytelen = 4;
				// The second argument to Send is the expected reply size: address, function and
				// byte count (3), four data bytes, and a 2-byte CRC, giving 9.
				int length = 5 + bytelen;

				while (retries > 0)
				{
					txBuf[0] = myModbusAddress;
					txBuf[1] = 0x03;
					// The register address goes out high byte first, and txBuf[5] = 2 asks for two
					// 16-bit registers.
					txBuf[2] = (byte)(regAddress >> 8);
					txBuf[3] = (byte)(regAddress & 0xff);
					txBuf[4] = 0;
					txBuf[5] = 2;
					txBuf[6] = 0;
					txBuf[7] = 0;

					comState = ModbusDriver.Send(txBuf, length, true);
					if (comState == enComState.ComOK ||
						comState == enComState.ComFailError)
					{
						retries = 0; // Success, or error response
					}
					else
					{
						--retries;
					}
				}

				if (comState == enComState.ComOK)
				{
					byte[] rxBuf = ModbusDriver.com_rx_buf;
					// Address, function and byte count must echo the request. A mismatch is
					// counted as a CRC error, the bytes stay zero and ComFail is returned.
					if (ModbusDriver.com_crc_ok &&
						rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == (bytelen))
					{
						Array.Copy(rxBuf, 3, bytes, 0, bytelen);
            			// The reply data is big-endian. After reversing, for example, 00 00 01 2C
            			// becomes 2C 01 00 00, and the UInt32 and float overloads read that as 300
            			// or as the matching float bits.
            			Array.Reverse(bytes);
					}
					else
					{
						ModbusDriver.Statistic_CRC++;
						s = "CRC Error";
						comState = enComState.ComFail;
					}
				}
				else if (comState == enComState.ComFailError)
				{
					s = "Error indication returned";
				}
				else
				{
					s = "COM State not o.k.";
				}

				if (!s.Equals(""))
				{
					Logger.WriteDebug(s);
				}

				// The lock is held for the whole exchange, including the reply check, so another
				// caller cannot overwrite ModbusDriver.com_rx_buf in between.
				ModbusDriver.Unlock();

				return comState;
			}
			catch (Exception e)	{
				string message = e.Message;
				ModbusDriver.Unlock();
				return enComState.ComFail;
			}
		}
        
        /// <summary>
        /// Wraps the byte overload and yields 0 on any non-OK state, so callers must check the
        /// returned state to tell a real zero from a failure.
        /// </summary>
        public static enComState SendGetValue(UInt16 regAddress, out UInt32 dwVal) {
        	enComState comState = enComState.ComFail;
			try	{
                byte[] bytes;
				comState = SendGetValue(regAddress, out bytes);

				if (comState == enComState.ComOK)
				{
					dwVal = BitConverter.ToUInt32(bytes, 0);
				}
				else
				{
					dwVal = 0;
				}

				return comState;
			}
			catch (Exception e)	{
				string message = e.Message;
                ModbusDriver.Unlock();
				dwVal = 0;
                return enComState.ComFail;
			}
        }

		/// <summary>
		/// Reinterprets the same four bytes as an IEEE single, so the device register must hold
		/// float bits.
		/// </summary>
		public static enComState SendGetValue(UInt16 regAddress, out float fVal) {
			enComState comState = enComState.ComFail;
			try	{
                byte[] bytes;
				comState = SendGetValue(regAddress, out bytes);

				if (comState == enComState.ComOK)
				{
					fVal = BitConverter.ToSingle(bytes, 0);
				} else {
					fVal = 0;
				}

				return comState;
			}
			catch (Exception e)	{
				string message = e.Message;
                ModbusDriver.Unlock();
				fVal = 0;
                return enComState.ComFail;
			}
        }

		/// <summary>
		/// Reads numBytes bytes, rounded down to whole 4-byte words with at least one word, and
		/// formats them through formatValue. strValue stays "????" on failure. An unknown format is
		/// logged but still returns ComOK with "????".
		/// </summary>
		public static enComState SendGetValue(UInt16 regAddress, UInt16 numBytes, string strScaling, string strFormat, string strDecFormat, out string strValue, Form frmCallingForm)
		{
            int retries = 4;
			strValue = "????";
			String s = "";

			// For example, numBytes 0x10 gives 4 words, a request for 8 registers, a 16-byte
			// payload and an expected reply of 21 bytes. numBytes 6 gives one word, so only 4
			// bytes are read.
			UInt16 wordLength = (UInt16)Math.Max(1, numBytes/4); 

			try
			{
				enComState comState = enComState.ComFail;
				byte[] txBuf = new byte[8];            // Transmit buffer            
                
				ModbusDriver.Lock();

				int bytelen = wordLength * 4;
				int length = 5 + bytelen;

				while (retries > 0)
				{
					txBuf[0] = myModbusAddress;
					txBuf[1] = 0x03;
					txBuf[2] = (byte)(regAddress >> 8);
					txBuf[3] = (byte)(regAddress & 0xff);
					txBuf[4] = 0;
					// Each 4-byte word is two Modbus registers, so the register count is twice
					// wordLength.
					txBuf[5] = (byte)(wordLength*2);
					txBuf[6] = 0;
					txBuf[7] = 0;

					comState = ModbusDriver.Send(txBuf,length, true);
					if (comState == enComState.ComOK ||
						comState == enComState.ComFailError)
					{
						retries = 0; // Success, or error response
					}
					else
					{
						--retries;
					}
				}

				if (comState == enComState.ComOK)
				{
					byte[] rxBuf = ModbusDriver.com_rx_buf;
					if (ModbusDriver.com_crc_ok &&
						rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == (bytelen))
					{
						// Only the data bytes after the 3-byte header are formatted. formatValue
						// reverses this temporary copy, not the driver's buffer.
						byte[] tempBuf = new byte[bytelen];
						Array.Copy(rxBuf, 3, tempBuf, 0, bytelen);

						if (!formatValue(tempBuf, strScaling, strFormat, strDecFormat, out strValue))
						{
							s = "Unknown Format";
						}
					}
					else
					{
						ModbusDriver.Statistic_CRC++;
						s = "CRC Error";
						comState = enComState.ComFail;
					}
				}
				else if (comState == enComState.ComFailError)
				{
					s = "Error indication returned";
				}
				else
				{
					s = "COM State not o.k.";
				}

				if (!s.Equals(""))
				{
					Logger.WriteDebug(s);
				}

				ModbusDriver.Unlock();

				return comState;
			}
			catch (Exception e)	{
				string message = e.Message;
				ModbusDriver.Unlock();
				return enComState.ComFail;
			}
		}

		/// <summary>
		/// Writes one 32-bit value to two registers with function 0x10, high byte first. It returns
		/// ComOK only when the reply echoes address, function, register and count. Any mismatch
		/// counts as a CRC error.
		/// </summary>
		public static enComState SendSetValue(UInt16 regAddress, UInt32 dwValue, bool doLogging)
		{
			try
			{
				enComState comState = enComState.ComFail;
				UInt16 wordLength = 1;
				int retries = 4;
				byte[] txBuf = new byte[13];            // Transmit buffer

				// A write reply is address, function, register (2), count (2) and CRC (2), which
				// is 8 bytes.
				int length = 8;

				ModbusDriver.Lock();

				while (retries > 0) {
					txBuf[0] = myModbusAddress;
					txBuf[1] = 0x10;
					txBuf[2] = (byte)(regAddress >> 8);
					txBuf[3] = (byte)(regAddress & 0xff);
					txBuf[4] = 0;
					txBuf[5] = (byte)(wordLength * 2);
					txBuf[6] = (byte)(wordLength * 4);
					// For example, 0x12345678 is sent as 12 34 56 78.
					txBuf[7] = (byte)((dwValue >> 24) & 0xff);
					txBuf[8] = (byte)((dwValue >> 16) & 0xff);
					txBuf[9] = (byte)((dwValue >> 8) & 0xff);
					txBuf[10] = (byte)((dwValue) & 0xff);
					txBuf[11] = 0;
					txBuf[12] = 0;


					comState = ModbusDriver.Send(txBuf, length, doLogging);
					// The retry count drops on every attempt, so there are at most four sends. A
					// ComOK or an error reply ends the loop early.
					--retries;
					if (comState == enComState.ComOK ||
						comState == enComState.ComFailError)
					{
						retries = 0;
					}
				}

				if (comState == enComState.ComOK) {
					// The state is reset so that only a matching echo turns it back into ComOK.
					comState = enComState.ComFail;
					byte[] rxBuf = ModbusDriver.com_rx_buf;
					if (ModbusDriver.com_crc_ok &&
						rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == txBuf[2] &&
						rxBuf[3] == txBuf[3] &&
						rxBuf[4] == txBuf[4] &&
						rxBuf[5] == txBuf[5] ) {
						comState = enComState.ComOK;
					} else {
						ModbusDriver.Statistic_CRC++;
					}
				}

				ModbusDriver.Unlock();

				return comState;
			}
			catch (Exception e) {
				string message = e.Message;
				ModbusDriver.Unlock();
				return enComState.ComFail;
			}
		}

		public static enComState SendSetValue(UInt16 regAddress, float fValue, bool doLogging)
		{
			try
			{
                UInt32 dwValue;
                // The float's bits are sent unchanged. For example, 1.0f goes out as 0x3F800000.
                byte[] bytes = BitConverter.GetBytes(fValue);
                dwValue = BitConverter.ToUInt32(bytes, 0);

                return SendSetValue(regAddress, dwValue, doLogging);
			}
			catch (Exception e)
			{
				string message = e.Message;
                ModbusDriver.Unlock();
				return enComState.ComFail;
			}

		}

		/// <summary>
		/// Writes a raw byte array, already in wire order, to consecutive registers. The register
		/// count comes from whole 4-byte words, so Value.Length should be a multiple of four.
		/// </summary>
		public static enComState SendSetValue(UInt16 regAddress, Byte[] Value, bool doLogging) {
			try	{
				enComState comState = enComState.ComFail;
				UInt16 wordLength = (UInt16)(Value.Length/4);
				int retries = 4;
				int i;

				byte[] txBuf = new byte[9+Value.Length];            // Transmit buffer

				int length = 8;

                ModbusDriver.Lock();

				while (retries > 0) {
					txBuf[0] = myModbusAddress;
					txBuf[1] = 0x10;
					txBuf[2] = (byte)(regAddress >> 8);
					txBuf[3] = (byte)(regAddress & 0xff);
					txBuf[4] = 0;
					txBuf[5] = (byte)(wordLength * 2);
					txBuf[6] = (byte)(wordLength * 4);
					for (i = 0; i < Value.Length; i++) {
						txBuf[7+i] = Value[i];
					}
					// The two bytes after the data are zeroed. txBuf has 9 + Value.Length bytes,
					// so the 7-byte header, the data and these two fill it exactly.
					txBuf[7+i] = 0;
					txBuf[7+i+1] = 0;

					comState = ModbusDriver.Send(txBuf, length, doLogging);
					--retries;
					if (comState == enComState.ComOK ||
						comState == enComState.ComFailError)
					{
						retries = 0;
					}
				}

				if (comState == enComState.ComOK) {
					byte[] rxBuf = ModbusDriver.com_rx_buf;
					comState = enComState.ComFail;
					if (ModbusDriver.com_crc_ok &&
						rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == txBuf[2] &&
						rxBuf[3] == txBuf[3] &&
						rxBuf[4] == txBuf[4] &&
						rxBuf[5] == txBuf[5] ) {
						comState = enComState.ComOK;
					} else {
						ModbusDriver.Statistic_CRC++;
					}
				}

				ModbusDriver.Unlock();

				return comState;
			}
			catch (Exception e)
			{
				string message = e.Message;
                ModbusDriver.Unlock();
				return enComState.ComFail;
			}
		}
               
		/// <summary>
		/// Writes a space-padded ASCII string with function 0x10 in a single attempt, without
		/// retries. The string length is rounded up to a multiple of four and capped at 64 bytes,
		/// and text beyond that length is not sent.
		/// </summary>
		public static enComState SendSetString(UInt16 regAddress, String strString, UInt32 targetLen, bool doLogging) {
			try	{
				enComState comState = enComState.ComFail;

                ModbusDriver.Lock();

				// Make length a multiple of four bytes to simplify things now,
				//  and just pad the string
				targetLen += 3;
				targetLen &= 0xfffffffc;
				if (targetLen > 64) {
					targetLen = 64;
				}
				// Padding guarantees tempBuf has at least targetLen bytes for the ConstrainedCopy
				// below. ASCII encoding gives one byte per character, with non-ASCII characters
				// encoded as '?'.
				while(strString.Length < targetLen) {
                    strString = strString + ' ';
                }

                byte[] tempBuf = Encoding.ASCII.GetBytes(strString);
				int size = 9 + (int)targetLen;
                byte[] txBuf = new byte[size];            // Transmit buffer

				txBuf[0] = myModbusAddress;
                txBuf[1] = 0x10;
                txBuf[2] = (byte)(regAddress >> 8);
                txBuf[3] = (byte)(regAddress & 0xff);
				txBuf[4] = 0;
                // The register count is half the byte length, so 16 bytes means 8 registers.
                txBuf[5] = (byte)(targetLen / 2);
                txBuf[6] = (byte)(targetLen);

                Array.ConstrainedCopy(tempBuf, 0, txBuf, 7, (int)targetLen);
                txBuf[size-2] = 0;
                txBuf[size-1] = 0;

				int length = 8;


				comState = ModbusDriver.Send(txBuf, length, doLogging);
				if (comState == enComState.ComOK) {
					byte[] rxBuf = ModbusDriver.com_rx_buf;
					comState = enComState.ComFail;
					if (ModbusDriver.com_crc_ok &&
						rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == txBuf[2] &&
						rxBuf[3] == txBuf[3] &&
						rxBuf[4] == txBuf[4] &&
						rxBuf[5] == txBuf[5] ) {
						comState = enComState.ComOK;
					} else {
						ModbusDriver.Statistic_CRC++;
					}
				}

				ModbusDriver.Unlock();

				return comState;
			}
			catch (Exception e)
			{
				string message = e.Message;
                ModbusDriver.Unlock();
				return enComState.ComFail;
			}
		}

		/// <summary>
		/// Reads n = items.Length 16-bit records from a device file with function 0x14 and stores
		/// them into items, high byte first. It returns 1 on success, -2 when more than 100 items
		/// are asked for, -3 on a send failure or a reply mismatch, and -1 on an exception.
		/// </summary>
		public static int ReadFile(UInt16 fileno, UInt16 record, ref UInt16 []items) {
			try
			{

				if (items.Length > 100) {
					return -2;
				}
				byte[] txBuf;            // Transmit buffer
				UInt16 n = (UInt16)items.Length;
				txBuf = new byte[12];
				txBuf[0] = myModbusAddress;
				txBuf[1] = 0x14;						/* Modbus function code */
				txBuf[2] = (byte)(7);					/* Request data length byte */
				txBuf[3] = 6;							/* Reference type - always 6 */
				txBuf[4] = (byte)((fileno>>8) & 0xff);	/* File number - MSB */
				txBuf[5] = (byte)((fileno)    & 0xff);	/* File number - LSB */
				txBuf[6] = (byte)((record>>8) & 0xff);	/* File record number - MSB */
				txBuf[7] = (byte)((record)    & 0xff);	/* File record number - LSB */
				txBuf[8] = (byte)((n >> 8) & 0xff);		/* Record item count - MSB */
				txBuf[9] = (byte)((n) & 0xff);			/* Record item count - LSB */
				// The expected reply is 5 header bytes, 2 bytes per item and a 2-byte CRC. For
				// example, 10 items give 27 bytes.
				if (ModbusDriver.Send(txBuf, 5 + ((int)n * 2) + 2,true) != enComState.ComOK)
				{
					return -3;
				}

				byte[] rxBuf = ModbusDriver.com_rx_buf;
				int i;

				// On a network connection, only the header is compared: the data length byte n*2+2
				// and the sub-length n*2+1. No CRC is checked on this path.
				if (frmConnection.network_connection) {
					if (rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == ((n * 2) + 2) &&
						rxBuf[3] == ((n * 2) + 1) &&
						rxBuf[4] == 6) {
						for (i = 0; i < items.Length; i++) {
							UInt16 d = (UInt16)((rxBuf[5 + 2 * i] << 8) | rxBuf[5 + 2 * i + 1]);
							items[i] = d;
						}
						return 1;
					}
					ModbusDriver.Statistic_CRC++;
				}
				else if (rxBuf != null && rxBuf.Length == (5 + (n * 2) + 2)) {
					int l = rxBuf.Length;
					UInt16 crc = ModbusDriver.CRC16(rxBuf, l - 2);
					byte crc_lo = (byte)(crc & 0xFF);
					byte crc_hi = (byte)(crc >> 8);

					if (rxBuf[0] == txBuf[0] &&
						rxBuf[1] == txBuf[1] &&
						rxBuf[2] == ((n * 2) + 2) &&
						rxBuf[3] == ((n * 2) + 1) &&
						rxBuf[4] == 6 &&
						rxBuf[5 + (n * 2) + 0] == crc_lo &&
						rxBuf[5 + (n * 2) + 1] == crc_hi) {
						for (i = 0; i < items.Length; i++) {
							UInt16 d = (UInt16)((rxBuf[5 + 2 * i] << 8) | rxBuf[5 + 2 * i + 1]);
							items[i] = d;
						}
						return 1;
					}
					ModbusDriver.Statistic_CRC++;
				}

				// A header mismatch or a wrong-sized reply ends up here. Mismatches were counted
				// in Statistic_CRC above.
				return -3;
			}
			catch {
				return -1;
			}
		}

		#endregion

		#region Measurement Timer (NOT GUI MODE)

		/// <summary>
		/// Resets the clock fields and starts the measurement timer. The timer is created only on
		/// the first call after StopTimer, and is_HART is read only at that moment to pick the HART
		/// or the normal tick handler.
		/// </summary>
		public static void StartTimer() {
			try
			{
				myStopImmediately = false;

				myTime = 0;
				// lastTime and myStartTime start at the same wall-clock millisecond, so myTime
				// counts from this call.
				lastTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				myStartTime = lastTime;
				myLogTime = 0;

				if (MeasurementTimer == null) {
					MeasurementTimer = new System.Windows.Forms.Timer();
                    if (ModbusController.is_HART) {
                        MeasurementTimer.Tick += new EventHandler(HART.myMeasurementTimer_Tick);
                    } else {
                        MeasurementTimer.Tick += new EventHandler(myMeasurementTimer_Tick);
                    }
				}

				// Timer periods above a second are split. For example, a MeasurementRate of 5000
				// gives a 1000 ms tick with RealTimerDevision 5, and the tick then throttles chart
				// and log output by time.
				Settings.RealTimerRate = Settings.MeasurementRate;
				if (Settings.RealTimerRate > 1000) {
					Settings.RealTimerDevision = Settings.RealTimerRate / 1000;
					Settings.RealTimerRate = 1000;
				} else {
					Settings.RealTimerDevision = 1;
				}

				Settings.MeasurementInterval = Settings.MeasurementRate;

				MeasurementTimer.Interval = Settings.RealTimerRate;

				MeasurementTimer.Start();

			}
			catch (Exception)
			{
				// ignore any exceptions that make sure we can always set the Timer.
			}
		}

		/// <summary>
		/// Sets the stop flag first, so a tick already in progress returns at its next check.
		/// Dropping the timer makes the next StartTimer build a fresh one and choose its handler
		/// again.
		/// </summary>
		public static void StopTimer() {
			try
			{
				myStopImmediately = true;
				if(MeasurementTimer != null)
				{
					MeasurementTimer.Stop();
					MeasurementTimer = null;
				}
			}
			catch (Exception)
			{
				// ignore any exceptions that make sure we can always set the Timer.
			}
		}

		/// <summary>
		/// Turns a decimal field from the item list into a .NET numeric format. "" and "n/a" give
		/// "", and "G" or "g" gives "G7". A leading ' or $ is stripped, so "'#.##" becomes "#.##".
		/// A number becomes that many decimals, so "3" gives "0.000" and "0" gives "0". Other
		/// values starting with G or g, such as "G5", are left as they are.
		/// </summary>
		public static void makeStringFormat(ref string strDecFormat) {
			if (strDecFormat.Equals("") || strDecFormat.Equals("n/a")) {
				strDecFormat = "";
			} else if (strDecFormat.Equals("G") || strDecFormat.Equals("g")) {
				strDecFormat = "G7";
			} else if (strDecFormat[0] == '\'' || strDecFormat[0] == '$') {
				// Cast to string
				strDecFormat = strDecFormat.Substring(1, strDecFormat.Length - 1);
			} else if (strDecFormat[0] != 'G' && strDecFormat[0] != 'g') {
				// Maybe a string containing an integer value?
				int length = (int)Utils.ConvertToDouble(strDecFormat);
				strDecFormat = "0";
				if (length > 0) {
					strDecFormat += ".";
				}
				while (length-- > 0) {
					strDecFormat += "0";
				}
			}
		}

		/// <summary>
		/// Runs once per timer period on the UI thread. In order, it reads the dashboard items,
		/// then the data view items, then, when throttling allows, the chart and log items. It
		/// shares readings through ValueDic so an item is read once per tick, then restarts the
		/// timer with a corrected interval. Returning early without reaching breakout leaves the
		/// timer stopped.
		/// </summary>
		public static void myMeasurementTimer_Tick(object sender, EventArgs e) {
			try
			{
				ValueDic.Clear();
				// The timer is stopped during the handler, so a slow bus or a message box cannot
				// queue further ticks. It is restarted at the end.
				if (MeasurementTimer != null) {
					MeasurementTimer.Stop();
				}

				enComState comState;

				// While in_Reset is set, no values are read, but the timer is still rescheduled
				// below.
				if (!in_Reset) {
				
					myTime = DateTime.Now.Ticks/TimeSpan.TicksPerMillisecond - myStartTime;

					// Start by doing the default ones, even though the list of
					// selected items.
					string item;
					string strAddress = "";
					string strFormat = "";
					string strScaling = "";
					string strDecFormat = "";
					int type;
					int numBytes;

					// Only the first open dashboard, checked in the order Main, Two, Three, Four,
					// is served this tick.
					if (frmDataDashboard_Main.Instance != null || frmDataDashboard_Two.Instance != null || frmDataDashboard_Three.Instance != null || frmDataDashboard_Four.Instance != null) {
						if (frmDataDashboard_Main.Instance != null)
					    	frmDataDashboard_Main.Instance.DisplayFastRecordValues();
						else
						if (frmDataDashboard_Two.Instance != null)
					    	frmDataDashboard_Two.Instance.DisplayFastRecordValues();
						else
						if (frmDataDashboard_Three.Instance != null)
					    	frmDataDashboard_Three.Instance.DisplayFastRecordValues();
						else
						if (frmDataDashboard_Four.Instance != null)
					    	frmDataDashboard_Four.Instance.DisplayFastRecordValues();

						// The count is also checked inside the loop, which guards against the list
						// getting shorter while the loop runs.
						int max = Settings.SelectedDashboardItems.Count;
						for (int i = 0; i < max; i++) {
							if (myStopImmediately == true) {
								// Make sure we can stop completely without waiting.
								return;
							}

							if (i >= Settings.SelectedDashboardItems.Count) {
								break;
							}

							if (Settings.SelectedDashboardItems[i] != null) {
								string[] parts = Settings.SelectedDashboardItems[i].Split(';');
								// Item entries are ';'-separated. Field 1 is the register key such
								// as "0x6D06", 6 the format, 7 the byte count, 8 the decimal field
								// and 13 the field that ends up as the decimal format.
								item = parts[1];

								// Entries whose key is not on the open dashboard's address list
								// are set to null, so this and later ticks skip them.
								if(frmDataDashboard_Main.Instance != null) {
									if (!frmDataDashboard_Main.myDashboardAddressList.Contains(item)) 
								    {
								    	Settings.SelectedDashboardItems[i] = null;
								    	continue;
								    }
								} else if (frmDataDashboard_Two.Instance != null) {
									if (!frmDataDashboard_Two.myDashboardAddressList.Contains(item)) 
								    {
								    	Settings.SelectedDashboardItems[i] = null;
								    	continue;
								    }
								} else if (frmDataDashboard_Three.Instance != null) {
									if (!frmDataDashboard_Three.myDashboardAddressList.Contains(item)) 
								    {
								    	Settings.SelectedDashboardItems[i] = null;
								    	continue;
								    }
								} else if (frmDataDashboard_Four.Instance != null) {
									if (!frmDataDashboard_Four.myDashboardAddressList.Contains(item)) 
								    {
								    	Settings.SelectedDashboardItems[i] = null;
								    	continue;
								    }
								}

								strFormat = parts[6];
								strDecFormat = parts[8];
								strAddress = parts[13];

								if (!strFormat.ToUpper().Equals("H")) {
									makeStringFormat(ref strAddress); // Make it compatible with C#
								}

								// The key's "0x" prefix is dropped and the rest is parsed as hex.
								// For example, "0x6D06" gives 0x6D06, which is cast to a 16-bit
								// register address.
								UInt32 address = UInt32.Parse(item.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
								type = System.Convert.ToInt32(parts[7]);
								numBytes = type;
								string strValue = "";

								// The arguments are passed in the order shown: parts[6] in the
								// scaling slot, parts[8] in the format slot and the converted
								// parts[13] as the decimal format.
								comState = SendGetValue((UInt16)address, (UInt16)numBytes, strFormat, strDecFormat, strAddress, out strValue, null);
								// A failed dashboard read returns without restarting the timer, so
								// measuring stops until StartTimer is called again.
								if (comState == enComState.ComFail) {
									// If we have an exception while being in this loop
									// we can no longer trust what we're reading. So stop.
									if (myStopImmediately == false) {
										// Only report errors to user if we're not
										// stopping due to the user action (or program exit).
										MessageBox.Show(Language.errTextCOMPortError,MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
									}
									return;
								}
						      	if (frmDataDashboard_Main.Instance != null) {
						      	    frmDataDashboard_Main.Instance.DisplayValue(item, strValue, strAddress);
                                } else if (frmDataDashboard_Two.Instance != null) {
						      	    frmDataDashboard_Two.Instance.DisplayValue(item, strValue, strAddress);
								} else if (frmDataDashboard_Three.Instance != null) {
						      	    frmDataDashboard_Three.Instance.DisplayValue(item, strValue, strAddress);
						      	} else if (frmDataDashboard_Four.Instance != null) {
						      	    frmDataDashboard_Four.Instance.DisplayValue(item, strValue, strAddress);
						      	}
								// The same key can appear twice, and Add would then throw. The
								// first reading is kept.
								try {
									ValueDic.Add(item,strValue);
								} catch {} // Ignore
							}
						}
					}

					if (frmDataView.getInstance != null) {
						for (int i = 0; i < Settings.SelectedDataItems.Count; i++) {
							if (myStopImmediately == true) {
								// Make sure we can stop completely without waiting.
								return;
							}

							string[] parts = Settings.SelectedDataItems[i].Split(';');
							item = parts[1];
							string s1;
							// The decimal format for data view items comes from the register map
							// entry for the key, not from the selection entry. The remaining
							// fields are then taken from the selection entry.
							Settings.ModbusMap.TryGetValue(item, out s1);
							parts = s1.Split(';');
							strAddress = parts[13];

							// Now that we've determined the modbus address, fix up parts as used below
							parts = Settings.SelectedDataItems[i].Split(';');
							item = parts[1];
							strDecFormat = parts[8];
							type = System.Convert.ToInt32(parts[7]);
							strFormat = parts[6];

							if (!strFormat.ToUpper().Equals("H")) {
								makeStringFormat(ref strAddress); // Make it compatible with C#
							}
							UInt32 address = UInt32.Parse(item.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
							numBytes = type;
							string strValue = "";

							// A value already read this tick, for example by the dashboard, is
							// reused instead of being read again.
							if (!ValueDic.TryGetValue(item,out strValue)) {
								comState = SendGetValue((UInt16)address, (UInt16)numBytes, strFormat, strDecFormat, strAddress, out strValue, null);
								if (comState == enComState.ComFail) {
									// If we have an exception while being in this loop
									// we can no longer trust what we're reading. So stop.
									if (myStopImmediately == false) {
										// Only report errors to user if we're not
										// stopping due to the user action (or program exit).
										MessageBox.Show(Language.errTextCOMPortError,MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
										// When the user is not stopping, the error is shown and
										// control jumps to breakout, so the timer is rescheduled.
										// During a stop, the handler returns and the timer stays
										// off.
										goto breakout;
									}
									return;
								}
								ValueDic.Add(item,strValue);
							}
							if (frmDataView.getInstance != null) {
								frmDataView.getInstance.DisplayValue(i, strValue);
							}
						}
					}

					long time = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

					// Chart and log run on every tick when no split is in effect. Otherwise they
					// run once myLogTime plus MeasurementRate has passed. Advancing myLogTime by
					// the rate, rather than setting it to now, keeps the cadence from drifting.
					// For example, a rate of 5000 with a first log at 20000 gives the next one at
					// 25000.
					if (Settings.RealTimerDevision <= 1 ||
						(myLogTime + Settings.MeasurementRate) <= (time)) {
						Settings.MeasurementInterval = 0;
						// A zero myLogTime marks the first output since StartTimer, which anchors
						// the schedule at the current time.
						if (myLogTime != 0) {
							myLogTime += Settings.MeasurementRate;
						} else {
							myLogTime = time;
						}

						if (frmDataChart.getInstance != null) {
							for (int i = 0; i < Settings.SelectedChartItems.Count; ++i) {
								if (myStopImmediately == true) {
									// Make sure we can stop completely without waiting.
									return;
								}

								string[] parts = Settings.SelectedChartItems[i].Split(';');
								item = parts[1];
								strFormat = parts[6];
								strDecFormat = parts[8];
								string s1;
								Settings.ModbusMap.TryGetValue(item, out s1);
								string[] mapParts = s1.Split(';');
								strAddress = mapParts[13];

								if (!strFormat.ToUpper().Equals("H")) {
									makeStringFormat(ref strAddress); // Make it compatible with C#
								}
								UInt32 address = UInt32.Parse(item.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
								type = System.Convert.ToInt32(parts[7]);
								numBytes = type;
								string strValue = "";

								if (!ValueDic.TryGetValue(item,out strValue)) {
									comState = SendGetValue((UInt16)address, (UInt16)numBytes, strFormat, strDecFormat, strAddress, out strValue, null);
									if (comState == enComState.ComFail) {
										// If we have an exception while being in this loop
										// we can no longer trust what we're reading. So stop.
										if (myStopImmediately == false) {
											// Only report errors to user if we're not
											// stopping due to the user action (or program exit).
											MessageBox.Show(Language.errTextCOMPortError,MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
											goto breakout;
										}
										return;
									}
								}
								if (frmDataChart.getInstance != null) {
									// Chart values are parsed back from the formatted text, so the
									// decimal format limits the precision shown.
									Double val = Utils.ConvertToDouble(strValue);
									frmDataChart.getInstance.DisplayValue(i, val);
								}
							}
						}

						if (Settings.LoggingOn) {

							// Header....
							if (!Settings.LogStarted && Settings.SelectedLogItems.Count > 0) {
								Logger.WriteStr("Time" + Settings.csv_delimiter);

								for(int i = 0; i < Settings.SelectedLogItems.Count; ++i) {
									var parts = Settings.SelectedLogItems[i].Split(';');
									item = parts[1];
									var description = parts[2];
									var unit = Units.GetUnit(item);
									string strValue = "";
									String text = description;
									unit.Replace(" ","");
									if (!unit.Equals("")) {
										text += " (" + unit + ")";
									}
									if (i + 1 < Settings.SelectedLogItems.Count) {
										text += Settings.csv_delimiter;
									}
									Logger.WriteStr(text);
								}

								Logger.WriteLine(" ");
								Settings.LogStarted = true;
							}

							// Data...
							for (int i = 0; i < Settings.SelectedLogItems.Count; ++i) {
								string[] parts = Settings.SelectedLogItems[i].Split(';');
								item = parts[1];
								strFormat = parts[6];
								strDecFormat = parts[8];
								string s1;
								Settings.ModbusMap.TryGetValue(item, out s1);
								parts = s1.Split(';');
								strAddress = parts[13];

								if (!strFormat.ToUpper().Equals("H")) {
									makeStringFormat(ref strAddress); // Make it compatible with C#
								}
								UInt32 address = UInt32.Parse(item.Substring(2), System.Globalization.NumberStyles.AllowHexSpecifier);
								type = System.Convert.ToInt32(parts[7]);
								numBytes = type;
								string strValue = "";

								if (!ValueDic.TryGetValue(item,out strValue)) {
									comState = SendGetValue((UInt16)address, (UInt16)numBytes, strFormat, strDecFormat, strAddress, out strValue, null);
									if (comState == enComState.ComFail) {
										// If we have an exception while being in this loop
										// we can no longer trust what we're reading. So stop.
										if (myStopImmediately == false) {
											// Only report errors to user if we're not
											// stopping due to the user action (or program exit).
											MessageBox.Show(Language.errTextCOMPortError,MainWindow.main_instance.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
											// This break leaves only the log loop. Control then
											// reaches breakout, so the timer is rescheduled,
											// though the row may be left without its line break.
											break;
										}
										return;
									}
									ValueDic.Add(item,strValue);
								}

								// For a non-default CSV culture, decimal commas become dots, so
								// the values do not clash with a comma delimiter.
								if (Settings.csv_culture_idx != 0) {
									strValue = strValue.Replace(',','.');
								}
								if (i == 0) {
									string timeBuf;
									if (Settings.LogTimeFormat.Equals("milliseconds")) {
										timeBuf = Utils.DateISO(true) + Settings.csv_delimiter;
									} else {
										timeBuf = Utils.DateISO(false) + Settings.csv_delimiter;
									}

									Logger.WriteStr(timeBuf + " ");
								}

								Logger.WriteStr(strValue);
								if (i + 1 < Settings.SelectedLogItems.Count) {
									Logger.WriteStr(Settings.csv_delimiter + " ");
								}
								if (i + 1 == Settings.SelectedLogItems.Count) {
									Logger.WriteLine("");
								}
							}
						}
					}
				}

// Also reached by normal fall-through. Clearing the cache makes the next tick read every value
// fresh.
breakout:
				ValueDic.Clear();

				// Control the timing of the next call. ----
				if (MeasurementTimer != null) {
				long now = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				long diff;

					// How much time have this event *hander* taken? 
					// We want to add this to the rate when doing the
					// next round so that we get a more regular "tick".

					// How late is the next event?
					diff = (lastTime + 2*Settings.RealTimerRate) - now;
					if (diff <= 0) {
						// We're running late - next event must be ASAP!
						diff = 1;
					} else if (diff > 1000) {
						// Should be impossible, but if time isn't monotonously
						// increasing we get this.
						diff = 1000;
					}

					MeasurementTimer.Interval = (int)diff;

					// lastTime advances by a fixed period, not to now, so a late tick is followed
					// by shorter intervals until the schedule catches up.
					lastTime += Settings.RealTimerRate;
					MeasurementTimer.Start();
				}
			}
			catch (Exception exc) {
				// Catch all exceptions here for 2 reasons - 1) windows doesn't
				// allow our timer to continue, that is .Start will never work again
				// and 2) we get no indication that something went wrong normally.
				if (MeasurementTimer != null) {
					// The timer is stopped but not cleared, so a later StartTimer restarts this
					// same instance. The exception is passed to LorsaTro with no form.
					MeasurementTimer.Stop();
				}
                LorsaTro rheEx = new LorsaTro(exc, null);
            }
		}
		#endregion
	}
}
