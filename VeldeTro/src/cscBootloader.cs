/*
 * Programs and reads back a device's flash, a separate EEE data area and a CPLD through a
 * bootloader protocol carried by ModbusDriver. Firmware and data files are parsed from S-record
 * text into a shared in-memory image (srecord_space), which is pre-filled with 0xFF. Download
 * routines stream that image to the device in 128-byte records. Upload routines fill the same
 * image from device replies and write it out again as S-records. Every exchange goes through
 * sendCommand, which leaves the reply in bRxBuf for the caller to inspect, and srecord_space_setup
 * must run before any use of the image.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace VeldeTro
{
	/// <summary>
	/// All state is static, so concurrent calls would share bRxBuf, srecord_space and the erase
	/// flags; transfers have to run one at a time.
	/// </summary>
	static class cscBootloader
	{
		/// <summary>
		/// Non-H7 flash layout: the image spans 0x00700000 to 0x00800000 (1 MiB) and is erased in
		/// 16 KiB sectors, giving 64 sectors in all.
		/// </summary>
		public const uint FLASH_ADDRESS_END = 0x00800000;
		public const uint FLASH_ADDRESS_SIZE = 0x00100000; //nur für MAIN-Software relevant
		public const uint FLASH_ADDRESS_SIZE_768 = 0x000C0000;
		public const uint FLASH_ADDRESS_START = 0x00700000; //nur für MAIN-Software relevant
		public const uint FLASH_ADDRESS_START_768 = 0x00740000; //nur für BOOT-Software relevant
		public const uint FLASH_ADDRESS_RESET_VECTOR = 0x007F4080; //nur für BOOT-Software relevant
		public const uint FLASH_RECORD = 0x80;
		public const uint FLASH_SECTOR_SIZE = 0x4000;
		/// <summary>
		/// Clears the low 14 bits to get a sector start, e.g. 0x00784123 &amp; mask = 0x00784000.
		/// </summary>
		public const uint FLASH_SECTOR_MASK = 0x007FC000;
		public const uint EEE_ADDRESS_START = 0x0013F000;
		public const uint EEE_ADDRESS_END = 0x00140000;

		/// <summary>
		/// H7 layout for RHE4X devices: 2 MiB from 0x08000000, erased in 128 KiB sectors (16
		/// sectors).
		/// </summary>
		public const uint H7_FLASH_ADDRESS_END = 0x08200000;
		public const uint H7_FLASH_ADDRESS_SIZE = 0x00200000; // 2 MB
		public const uint H7_FLASH_ADDRESS_SIZE_USED = 0x00100000; // 1 MB
		public const uint H7_FLASH_ADDRESS_START = 0x08000000; //nur für MAIN-Software relevant
		public const uint H7_FLASH_ADDRESS_RESET_VECTOR = 0x08020000; //nur für BOOT-Software relevant
		public const uint H7_FLASH_RECORD = 0x80;
		public const uint H7_FLASH_SECTOR_SIZE = 0x00020000; // 128 KB
		/// <summary>
		/// Clears the low 17 bits, e.g. 0x08045678 &amp; mask = 0x08040000.
		/// </summary>
		public const uint H7_FLASH_SECTOR_MASK = 0x0FFE0000;

		/// <summary>
		/// Data bytes per record when writing S-record files, independent of the 128-byte records
		/// used on the wire.
		/// </summary>
		private const uint SRECORD_SIZE = 32;

		/// <summary>
		/// Points at the driver's receive buffer after each sendCommand; callers read status from
		/// index 3 onward.
		/// </summary>
		public static byte[] bRxBuf;

		/// <summary>
		/// Image of the address range given to srecord_space_setup, indexed by address minus
		/// srecord_start_address; it is null after srecord_space_release.
		/// </summary>
		private static byte[] srecord_space;
		private static uint srecord_start_address;
		private static uint srecord_end_address;
		/// <summary>
		/// Counts bytes that srecord_add wrote over a position already holding a non-0xFF value,
		/// i.e. overlapping records.
		/// </summary>
		private static uint srecord_warning;
		/// <summary>
		/// Malformed-line count for the current srecord_read; the tenth error aborts parsing.
		/// </summary>
		private static uint srecord_errorcount;
		/// <summary>
		/// Set only by bootloaderConnect and cleared by bootloaderDisconnect; eraseEEPROM and
		/// control_eee_init refuse to run while it is false.
		/// </summary>
		public static bool bootloaderConnected = false;

		/// <summary>
		/// Waits in 10 ms steps and returns true if the progress dialog's cancel button was
		/// pressed, so callers can abort. A value that is not a multiple of 10 rounds up: sleep(15)
		/// runs two steps, 20 ms in total.
		/// </summary>
		public static bool sleep(int ms)
		{
			while (ms > 0)
			{
				// Message pumping only on the UI thread keeps the window responsive during long
				// waits without touching forms from worker threads.
				if (Thread.CurrentThread == MainWindow.mainThread)
				{
					System.Windows.Forms.Application.DoEvents();
				}
				Thread.Sleep(10);
				ms -= 10;
				csfProgressAnimation.progressIncrement(10);
				if (csfProgressAnimation.Instance != null && csfProgressAnimation.cancelButtonClicked)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stops any running measurement, then reopens the serial port with fixed bootloader
		/// settings (115200 baud, 8 bits, 1 stop bit, parity argument 0). With a network
		/// connection, the port is left alone and true is returned. Any exception yields false.
		/// </summary>
		static private bool bootloaderComportConfig()
		{
			try
			{
				if (Settings.MonitoringStarted)
				{
					MainWindow.main_instance.StopMeasurement();
				}
				if (frmConnection.network_connection)
				{
					return true;
				}

				// The port is closed first so Open can apply the new line settings.
				ModbusDriver.Close(null);
				if (ModbusDriver.Open(frmConnection.comPort, 115200, 8, 1, 500, 0, false, null) == (int)ModbusDriver.ModbusError.OK)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Counterpart of bootloaderComportConfig: it reopens the port with the user's configured
		/// baud rate, bits, stop bits and parity, passing 100 where the bootloader setup passes
		/// 500.
		/// </summary>
		static private bool applicationComportConfig()
		{
			try
			{
				if (Settings.MonitoringStarted)
				{
					MainWindow.main_instance.StopMeasurement();
				}
				if (frmConnection.network_connection)
				{
					return true;
				}
				ModbusDriver.Close(null);
				if (ModbusDriver.Open(frmConnection.comPort, frmConnection.baudRate, frmConnection.bits, frmConnection.stopbits, 100, frmConnection.parity, false, null) == (int)ModbusDriver.ModbusError.OK)
				{
					return true;
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Sends txbuf and expects rxExpected reply bytes. Success requires the driver to report
		/// OK, a valid CRC and an echo of the first two bytes (slave address and function). bRxBuf
		/// is refreshed even on failure, so callers must check the return value before trusting it.
		/// </summary>
		public static bool sendCommand(byte[] txbuf, int rxExpected)
		{
			try
			{
				if (ModbusDriver.Send(txbuf, rxExpected, true) != (int)ModbusDriver.ModbusError.OK)
				{
					bRxBuf = ModbusDriver.com_rx_buf;
					return false;
				}
				bRxBuf = ModbusDriver.com_rx_buf;

				if (ModbusDriver.com_crc_ok && bRxBuf[0] == txbuf[0] && bRxBuf[1] == txbuf[1])
				{
					// For function byte 0x48, the third byte (the sub-command) must echo as well;
					// for other function bytes, two matching bytes suffice.
					if (bRxBuf[2] == txbuf[2] || txbuf[1] != 0x48)
					{
						return true;
					}
				}
				// Reached on a bad CRC and also on a well-formed reply that does not echo the
				// request; both count as CRC statistics.
				ModbusDriver.Statistic_CRC++;
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Brings the device into its bootloader. First it asks the running firmware with
		/// sub-command 0x01; a reply byte of 0x01 means it already answers as bootloader. Otherwise
		/// it reads register 0x4020, sends the restart command 0x02 with a fixed byte pattern, and
		/// may switch the port to bootloader settings. Finally it polls slave address 1 with 0x01
		/// until it gets 0x01. Cancelling during any wait returns false without touching
		/// bootloaderConnected.
		/// </summary>
		public static bool bootloaderConnect()
		{
			try
			{
				// When the controller already knows it talks to the bootloader, no traffic is
				// sent; only the flag and the 500 ms timeout are set.
				if (ModbusController.isBootLoader)
				{
					bootloaderConnected = true;
					ModbusDriver.myComTimeout = 500;
					return true;
				}

				if (!applicationComportConfig())
				{
					bootloaderConnected = false;
					return false;
				}

				int retry;
				bool ret;
				byte[] cmd = new byte[5];
				int old_timeout;

				// Layout of the 0x48 requests used throughout: byte 0 slave address, byte 1
				// function, byte 2 sub-command, then parameters, with two spare bytes at the end
				// of every buffer.
				cmd[0] = (byte)ModbusController.Address;
				cmd[1] = 0x48;
				cmd[2] = 0x01;

				retry = 0;
				// The retry check runs after each attempt with retry going 0 to 3, so up to four
				// attempts are made. Each attempt uses a short 150 ms timeout that is restored
				// afterwards.
				do
				{
					old_timeout = ModbusDriver.myComTimeout;
					ModbusDriver.myComTimeout = 150;
					ret = sendCommand(cmd, 7);
					ModbusDriver.myComTimeout = old_timeout;
					if (ret == true)
					{
						break;
					}
					if (sleep(50))
					{
						return false;
					}
				} while ((retry++ < 3));

				if (ret == true && bRxBuf[3] == 0x01)
				{
					bootloaderConnected = true;
					return true;
				}

				uint addr_options;
				// Bits 1 and 2 (mask 6) of this value decide later whether the port is switched to
				// fixed bootloader settings. A failed read ends the connect attempt.
				if (ModbusController.SendGetValue((ushort)0x4020, out addr_options) != (int)ModbusDriver.ModbusError.OK)
				{
					bootloaderConnected = false;
					return false;
				}

				// wait
				if (sleep(150))
				{
					return false;
				}

				// send "restart-to-bootloader" to standard application
				cmd = new byte[9];
				cmd[0] = (byte)ModbusController.Address;
				cmd[1] = 0x48;
				cmd[2] = 0x02;
				cmd[3] = 0xCC;
				cmd[4] = 0x33;
				cmd[5] = 0xAA;
				cmd[6] = 0x55;

				retry = 0;
				do
				{
					old_timeout = ModbusDriver.myComTimeout;
					ModbusDriver.myComTimeout = 150;
					ret = sendCommand(cmd, 6);
					ModbusDriver.myComTimeout = old_timeout;
					if (ret == true)
					{
						break;
					}
					if (sleep(50))
					{
						return false;
					}
				} while ((retry++ < 3));

				// e.g. before RES97.16
				if (ret == true)
				{
					// Reply byte 3 of the restart command: 0x00 waits a second and goes on to the
					// port switch and poll, 0x01 counts as connected, and 0x02 is a refusal. Any
					// other value, or no reply at all, falls through to the poll.
					if (bRxBuf[3] == 0x00)
					{
						if (sleep(1000))
						{
							return false;
						}
					}
					else if (bRxBuf[3] == 0x01)
					{
						bootloaderConnected = true;
						return true;
					}
					else if (bRxBuf[3] == 0x02)
					{
						bootloaderConnected = false;
						return false;
					}
				}

				// The port switches to 115200 baud unless the device has the advanced bootloader
				// and at least one of bits 1 and 2 in addr_options is set; in that case the
				// application settings stay in use.
				if ((!ModbusController.has_advanced_bootloader) || (addr_options & 6) == 0)
				{
					if (!bootloaderComportConfig())
					{
						bootloaderConnected = false;
						return false;
					}
				}
				ModbusDriver.myComTimeout = 500;

				cmd = new byte[5];
				// From here on the bootloader is addressed as slave 1, whatever
				// ModbusController.Address is.
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x01;

				retry = 0;
				do
				{
					ret = sendCommand(cmd, 7);
					if (ret == true)
					{
						break;
					}
					if (sleep(50))
					{
						return false;
					}
				} while (retry++ < 3);
				if (ret == true && bRxBuf[3] == 0x01)
				{
					bootloaderConnected = true;
					return true;
				}
			}
			catch
			{
			}
			bootloaderConnected = false;
			return false;
		}


		/// <summary>
		/// Asks the bootloader (slave 1) to leave with sub-command 0x03 and waits 500 ms after an
		/// acknowledgement. It then reopens the port with application settings and queries the
		/// device address with 0x01. It returns true only if the reply byte is 0x00, meaning the
		/// device no longer answers as bootloader; a 0x01 keeps isBootLoader set and returns false.
		/// </summary>
		public static bool bootloaderDisconnect()
		{
			try
			{
				// The flag is cleared before any traffic, so a failed disconnect still leaves the
				// tool thinking it is disconnected.
				bootloaderConnected = false;

				bool ret;

				byte[] cmd = new byte[5];
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x03;

				int retry = 0;
				do
				{
					ret = sendCommand(cmd, 5);
					if (ret == true)
					{
						if (!sleep(500))
						{
							break;
						}
						return false;
					}
					if (sleep(50))
					{
						return false;
					}
				} while ((retry++ < 3));
				// Reached after four unacknowledged attempts as well; the application port is
				// reopened regardless.
				if (!applicationComportConfig())
				{
					return false;
				}

				cmd = new byte[5];
				cmd[0] = (byte)(ModbusController.Address);
				cmd[1] = 0x48;
				cmd[2] = 0x01;

				retry = 0;
				do
				{
					ret = sendCommand(cmd, 7);
					if (ret == true)
					{
						break;
					}
					if (sleep(50))
					{
						return false;
					}
				} while (retry++ < 3);

				if (ret == true && bRxBuf[3] == 0x00)
				{
					ModbusController.isBootLoader = false;
					return true;
				}
				else if (ret == true && bRxBuf[3] == 0x01)
				{
					ModbusController.isBootLoader = true;
					return false;
				}
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Two-step erase. Sub-command 0x08 with the fixed pattern (the same request
		/// control_eee_init sends) must not return 0xFF. Then 0x0B is sent with 7 s of extra
		/// timeout, and only a status byte of 0x00 counts as success.
		/// </summary>
		public static bool eraseEEPROM()
		{
			try
			{
				if (!bootloaderConnected) return false;

				byte[] cmd = new byte[9];
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x08;
				cmd[3] = 0xCC;
				cmd[4] = 0x33;
				cmd[5] = 0xAA;
				cmd[6] = 0x55;

				bool ret = sendCommand(cmd, 6);
				if (!ret || bRxBuf[3] == 0xFF) return false;

				cmd = new byte[9];
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x0B;
				cmd[3] = 0xCC;
				cmd[4] = 0x33;
				cmd[5] = 0xAA;
				cmd[6] = 0x55;

				// ExtraTimeout is reset right after the call so later, short commands are not
				// slowed down.
				ModbusDriver.ExtraTimeout = 7000;
				ret = sendCommand(cmd, 6);
				ModbusDriver.ExtraTimeout = 0;
				if (ret && bRxBuf[3] == 0x00) return true;
			}
			catch
			{
			}
			return false;
		}


		/// <summary>
		/// One flag per flash sector (64 covers the 16 KiB layout; H7 uses 16 of them), set once a
		/// sector has been erased in the current download.
		/// </summary>
		private static int[] control_erase_flags = new int[64];

		/// <summary>
		/// Must run at the start of each download; otherwise sectors erased in an earlier run would
		/// be skipped and not erased again.
		/// </summary>
		public static void control_download_erase_init()
		{
			for (uint i = 0; i < 64; i++)
			{
				control_erase_flags[i] = 0;
			}
		}

		/// <summary>
		/// Erases the sector containing address unless it was already erased in this download. It
		/// returns 1 on success or skip, -1 if no valid reply came after three attempts, -2 with
		/// the device status in MainWindow.erase_error, and -8 for a sector outside the permitted
		/// region. With prophylactic set, sectors outside the region are skipped silently instead
		/// of failing.
		/// </summary>
		public static int control_download_erase(uint address, bool prophylactic)
		{
			uint id;
			if (ModbusController.is_RHE4X)
			{
				address &= H7_FLASH_SECTOR_MASK;
				// Sector index, e.g. non-H7 0x00784000: (0x00784000 - 0x00700000) / 0x4000 = 0x21
				// = 33.
				id = (address - H7_FLASH_ADDRESS_START) / H7_FLASH_SECTOR_SIZE;

				// H7 sectors at or above 0x08100000 are only written with the new address space
				// flag; on non-H7 it is the reverse, and the region below FLASH_ADDRESS_START_768
				// is refused when the flag is set.
				if (prophylactic && address >= 0x08100000)
				{
					return 1;
				}
				if (!ModbusController.is_new_address_space && address >= 0x08100000)
				{
					MainWindow.erase_return = -1;
					MainWindow.erase_error = 0;
					return -8;
				}
			}
			else
			{
				address &= FLASH_SECTOR_MASK;
				id = (address - FLASH_ADDRESS_START) / FLASH_SECTOR_SIZE;

				if (prophylactic && address < FLASH_ADDRESS_START_768)
				{
					return 1;
				}
				if (ModbusController.is_new_address_space && address < FLASH_ADDRESS_START_768)
				{
					MainWindow.erase_return = -1;
					MainWindow.erase_error = 0;
					return -8;
				}
			}

			if (control_erase_flags[id] == 0)
			{
				byte[] cmd = new byte[9];
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x04;
				cmd[3] = (byte)((address >> 24) & 0xff);
				cmd[4] = (byte)((address >> 16) & 0xff);
				cmd[5] = (byte)((address >> 8) & 0xff);
				cmd[6] = (byte)((address >> 0) & 0xff);

				bool ret;
				// The loop counts down 3, 2, 1, so at most three attempts; a non-zero status also
				// triggers a retry.
				int retry = 3;
				do
				{
					if (ModbusController.is_RHE4X)
					{
						// H7 sector erases need a long extra timeout; it is cleared after each
						// attempt.
						ModbusDriver.ExtraTimeout = 9000;
					}
					ret = sendCommand(cmd, 6);
					ModbusDriver.ExtraTimeout = 0;
					if (ret && bRxBuf[3] == 0)
						break;
				} while (--retry > 0);
				if (!ret)
				{
					MainWindow.erase_return = -1;
					MainWindow.erase_error = 0;
					return -1;
				}
				if (bRxBuf[3] != 0)
				{
					MainWindow.erase_return = -2;
					MainWindow.erase_error = bRxBuf[3];
					return -2;
				}
				control_erase_flags[id] = 1;
			}
			return 1;
		}

		/// <summary>
		/// Writes the parsed image to flash. It first erases a fixed set of sectors, the
		/// reset-vector sector among them. It then walks the whole range in 128-byte records,
		/// erasing each sector on first use and skipping records that are all 0xFF. The
		/// reset-vector record is held back and written last. It returns 1 on success, -1 on a
		/// failed erase or transfer and -2 when the device status byte exceeds 0xF0.
		/// </summary>
		public static int control_download_code()
		{
			uint address, address_tmp;
			uint j;
			bool hit;

			// 8 header bytes, 128 data bytes and the usual two spare bytes.
			byte[] cmd = new byte[8 + 128 + 2];
			bool ret;

			control_download_erase_init();

			uint flash_address_start, flash_address_end, flash_record, reset_vector, flash_sector_size;
			if (ModbusController.is_RHE4X)
			{
				if (control_download_erase(H7_FLASH_ADDRESS_RESET_VECTOR, false) < 0
					|| control_download_erase(0x08040000, false) < 0
					|| control_download_erase(0x08060000, false) < 0
					|| control_download_erase(0x08080000, false) < 0)
				{
					return -1;
				}

				flash_address_start = H7_FLASH_ADDRESS_START;
				flash_address_end = H7_FLASH_ADDRESS_END;
				flash_record = 128;
				reset_vector = H7_FLASH_ADDRESS_RESET_VECTOR;
				flash_sector_size = H7_FLASH_SECTOR_SIZE; // 128 kB
			}
			else
			{
				if (control_download_erase(FLASH_ADDRESS_RESET_VECTOR, false) < 0
					|| control_download_erase(0x00780000, false) < 0
					|| control_download_erase(0x00784000, false) < 0
					|| control_download_erase(0x00788000, false) < 0
					|| control_download_erase(0x0078C000, false) < 0
					|| control_download_erase(0x007E0000, false) < 0
					|| control_download_erase(0x007F0000, false) < 0
					|| control_download_erase(0x007F4000, false) < 0)
				{
					return -1;
				}

				flash_address_start = FLASH_ADDRESS_START;
				flash_address_end = FLASH_ADDRESS_END;
				flash_record = 128;
				reset_vector = FLASH_ADDRESS_RESET_VECTOR;
				flash_sector_size = FLASH_SECTOR_SIZE; // 16 kB
			}

			for (address = flash_address_start; address < flash_address_end; address += flash_record)
			{
				// The reset-vector record is skipped here and sent only after every other record
				// has been accepted.
				if (address != reset_vector)
				{
					// At each sector start, try a prophylactic erase; its result is ignored, and
					// sectors outside the permitted region are just skipped.
					if ((address & (flash_sector_size - 1)) == 0)
					{
						control_download_erase(address, true);
					}

					// Offset into srecord_space, e.g. non-H7 0x007F4080 - 0x00700000 = 0xF4080.
					address_tmp = address - flash_address_start;
					hit = false;
					for (j = 0; j < flash_record; j++)
					{
						if (srecord_space[address_tmp + j] != 0xff)
						{
							hit = true;
							break;
						}
					}
					// Blank records cost no traffic, because the sector is already erased to 0xFF.
					if (hit)
					{
						if (control_download_erase(address, false) < 0)
						{
							return -1;
						}
						cmd[0] = 1;
						cmd[1] = 0x48;
						cmd[2] = 0x05;
						cmd[3] = (byte)((address >> 24) & 0xff);
						cmd[4] = (byte)((address >> 16) & 0xff);
						cmd[5] = (byte)((address >> 8) & 0xff);
						cmd[6] = (byte)((address >> 0) & 0xff);
						cmd[7] = 0x80;

						for (j = 0; j < flash_record; j++)
						{
							cmd[8 + j] = srecord_space[address_tmp + j];
						}
						ret = sendCommand(cmd, 6);
						if (!ret)
						{
							return -1;
						}
						if (bRxBuf[3] > 0xf0)
						{
							return -2;
						}
					}
				}
			}
			address = reset_vector;
			address_tmp = address - flash_address_start;
			cmd[0] = 1;
			cmd[1] = 0x48;
			cmd[2] = 0x05;
			cmd[3] = (byte)((address >> 24) & 0xff);
			cmd[4] = (byte)((address >> 16) & 0xff);
			cmd[5] = (byte)((address >> 8) & 0xff);
			cmd[6] = (byte)((address >> 0) & 0xff);
			// FLASH_RECORD is used for both families; it equals H7_FLASH_RECORD (0x80), so the
			// record length is the same.
			cmd[7] = (byte)FLASH_RECORD;
			for (j = 0; j < FLASH_RECORD; j++)
			{
				cmd[8 + j] = srecord_space[address_tmp + j];
			}
			int old_timeout = ModbusDriver.myComTimeout;
			// The final write gets a 2000 ms timeout and then restores the previous value.
			ModbusDriver.myComTimeout = 2000;
			ret = sendCommand(cmd, 6);
			ModbusDriver.myComTimeout = old_timeout;
			if (!ret)
			{
				return -1;
			}
			if (bRxBuf[3] > 0xf0)
			{
				return -2;
			}
			return 1;
		}

		/// <summary>
		/// Parses filename into an image of the device's full flash range and downloads it; the
		/// image is released on every path after a successful parse. Negative results come
		/// unchanged from srecord_read (-5, -6, -7) or control_download_code (-1, -2).
		/// </summary>
		public static int control_download(string filename)
		{
			int load;
			uint start, end;
			if (ModbusController.is_RHE4X)
			{
				start = H7_FLASH_ADDRESS_START;
				end = H7_FLASH_ADDRESS_END;
			}
			else
			{
				start = FLASH_ADDRESS_START;
				end = FLASH_ADDRESS_END;
			}
			// srecord_read releases the image itself when it fails, so nothing needs releasing
			// here.
			if ((load = srecord_read(filename, start, end, true)) < 0)
			{
				return load;
			}
			if ((load = control_download_code()) < 0)
			{
				srecord_space_release();
				return load;
			}
			srecord_space_release();
			return 1;
		}

		/// <summary>
		/// Indexed by a 4-bit value in srecord_dump_byte to produce one output character per
		/// nibble.
		/// </summary>
		private static byte[] hex = { 0x30, 0x31, 0x32, 0x33, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x41, 0x42, 0x43, 0x44, 0x45, 0x46 };

		/// <summary>
		/// Parses digits hex characters big-endian into val, accepting either letter case; e.g.
		/// "1A2B" gives 0x1A2B. On a non-hex character it returns -1, leaving val holding the
		/// digits read so far.
		/// </summary>
		static int srecord_getHexVal(byte[] buffer, int offset, int digits, out uint val)
		{
			val = 0;
			for (int i = 0; i < digits; i++)
			{
				val <<= 4;
				if (buffer[offset + i] >= '0' && buffer[offset + i] <= '9')
				{
					val |= (uint)(buffer[offset + i] - '0');
				}
				else if (buffer[offset + i] >= 'a' && buffer[offset + i] <= 'f')
				{
					val |= (uint)(buffer[offset + i] - 'a' + 10);
				}
				else if (buffer[offset + i] >= 'A' && buffer[offset + i] <= 'F')
				{
					val |= (uint)(buffer[offset + i] - 'A' + 10);
				}
				else
				{
					return -1;
				}
			}
			return 1;
		}

		/// <summary>
		/// Two-digit form of srecord_getHexVal for a single byte, e.g. "7f" gives 0x7F; on failure
		/// b_out is 0 and the result is -1.
		/// </summary>
		static int srecord_getHexByte(byte[] buffer, int offset, out byte b_out)
		{
			byte b = 0;
			for (int i = 0; i < 2; i++)
			{
				b <<= 4;
				if (buffer[offset + i] >= '0' && buffer[offset + i] <= '9')
				{
					b |= (byte)(buffer[offset + i] - '0');
				}
				else if (buffer[offset + i] >= 'a' && buffer[offset + i] <= 'f')
				{
					b |= (byte)(buffer[offset + i] - 'a' + 10);
				}
				else if (buffer[offset + i] >= 'A' && buffer[offset + i] <= 'F')
				{
					b |= (byte)(buffer[offset + i] - 'A' + 10);
				}
				else
				{
					b_out = 0;
					return -1;
				}
			}
			b_out = b;
			return 1;
		}

		/// <summary>
		/// Allocates one byte per address in [startaddress, endaddress) and sets every byte to
		/// 0xFF, the erased-flash value that download and dump treat as empty. Main flash needs
		/// 0x100000 bytes, H7 flash 0x200000. Any previous image is replaced.
		/// </summary>
		static void srecord_space_setup(uint startaddress, uint endaddress)
		{
			srecord_start_address = startaddress;
			srecord_end_address = endaddress;

			uint space_size = endaddress - startaddress;
			srecord_space = new byte[space_size];

			for (uint i = 0; i < space_size; i++)
			{
				srecord_space[i] = 0xff;
			}

			srecord_warning = 0;
		}

		static void srecord_space_release()
		{
			srecord_space = null;
		}

		/// <summary>
		/// Decodes bytecount hex pairs from buffer at offset and stores them from address on. It
		/// returns -1 if the start address lies outside the image or a character is not hex; bytes
		/// already stored stay in place.
		/// </summary>
		static int srecord_add(uint address, byte[] buffer, int offset, int bytecount)
		{
			byte b;
			int i;

			if (address >= srecord_end_address || address < srecord_start_address)
			{
				return -1;
			}
			for (i = 0; i < bytecount; i++)
			{
				// Each data byte takes two characters, so byte i starts at offset + 2i.
				if (srecord_getHexByte(buffer, (offset + i * 2), out b) < 0)
				{
					return -1;
				}
				if (srecord_space[address + i - srecord_start_address] != 0xff)
				{
					srecord_warning++;
				}
				srecord_space[address + i - srecord_start_address] = b;
			}
			return 1;
		}

		/// <summary>
		/// Loads an S-record file into a fresh image covering [startaddress, endaddress). With
		/// is_code set, the file size is checked against the device family first. Up to nine
		/// malformed lines are skipped, and the tenth error aborts. It returns 1 on success, -5 on
		/// an exception, -6 for format errors, a bad record or a file without data records, and -7
		/// for a wrong file size or repeated line-length errors. The image is released on every
		/// failure path that returns inside the try.
		/// </summary>
		public static int srecord_read(string filename, uint startaddress, uint endaddress, bool is_code)
		{
			try
			{
				byte[] buffer;
				int linecount;
				int linenumber;
				int counter;
				byte b, sum;
				uint v, bytecount;
				int ret, j;

				srecord_space_setup(startaddress, endaddress);
				srecord_errorcount = 0;
				// Code page 1252 is used for reading; the ASCII conversion below then yields one
				// byte per character, so buffer and linecount stay aligned.
				using (StreamReader fp = new StreamReader(filename, System.Text.Encoding.GetEncoding(1252)))
				{
					var fileLength = fp.BaseStream.Length;
					if (is_code)
					{
						// Firmware files must hold at least 300000 bytes. RHE2X and RHE4X files
						// must hold at least 400000; for all other devices, files above 400000 are
						// rejected.
						if (fileLength < 300000)
						{
							fp.Close(); srecord_space_release(); return -7;
						}
						if ((ModbusController.is_RHE2X || ModbusController.is_RHE4X) && fileLength < 400000 || !ModbusController.is_RHE2X && !ModbusController.is_RHE4X && fileLength > 400000)
						{
							fp.Close(); srecord_space_release(); return -7;
						}
					}
					linenumber = 0;
					counter = 0;
					string afp;
					while ((afp = fp.ReadLine()) != null)
					{
						linenumber++;
						buffer = System.Text.Encoding.ASCII.GetBytes(afp);
						linecount = afp.Length;
						// remove trailing space
						while (linecount > 0 && buffer[linecount - 1] <= 32)
						{
							linecount--;
						}
						if (linecount != 0)
						{
							// A line needs an 'S' in either case plus a type character and two
							// count digits.
							if ((buffer[0] != 'S' && buffer[0] != 's') || linecount < 4)
							{
								srecord_errorcount++;
								if (srecord_errorcount >= 10)
								{
									srecord_space_release();
									return -6;
								}
								continue;
							}
							if (srecord_getHexByte(buffer, 2, out b) < 1)
							{
								srecord_errorcount++;
								if (srecord_errorcount >= 10) { srecord_space_release(); return -6; }
								continue;
							}
							// The count must fit the line: S1 with count 0x13 (19) needs 4 + 38 =
							// 42 characters. An odd length is rejected because everything after
							// "S" and the type character comes in pairs.
							bytecount = b;
							// sum-check total line
							if ((bytecount * 2 + 4) > linecount || ((linecount & 1) != 0))
							{
								srecord_errorcount++;
								if (srecord_errorcount >= 10)
								{
									srecord_space_release();
									return -7;
								}
								continue;
							}
							// sum-check data
							sum = 0;
							// Adds the count byte, address, data and checksum (j = 0 through
							// bytecount). A valid record sums to 0xFF, because its checksum is the
							// ones' complement of the other bytes, e.g. count 0x03, address 0x00
							// 0x00 and checksum 0xFC sum to 0xFF.
							for (j = 0; j <= bytecount; j++)
							{
								if (srecord_getHexByte(buffer, 2 + j * 2, out b) < 1)
								{
									srecord_errorcount++;
									if (srecord_errorcount >= 10) { srecord_space_release(); return -6; }
								}
								sum += b;
							}
							if (sum != 0xff)
							{
								srecord_errorcount++;
								if (srecord_errorcount >= 10)
								{
									srecord_space_release();
									return -6;
								}
								continue;
							}
							ret = 1;
							// buffer[1] is the record type character.
							switch ((char)buffer[1])
							{
								case '0':
									break;
								case '1':
									// address 2 bytes
									srecord_getHexVal(buffer, 4, 4, out v);
									// S1: the address takes 4 digits after the count, so data
									// starts at offset 8, and the data length is count minus 2
									// address bytes and 1 checksum byte.
									ret = srecord_add(v, buffer, 8, (int)bytecount - 2 - 1);
									counter++;
									break;

								case '2':
									// address 3 bytes
									srecord_getHexVal(buffer, 4, 6, out v);
									// S2: 6 address digits, data at offset 10, length count - 4.
									ret = srecord_add(v, buffer, 10, (int)bytecount - 3 - 1);
									counter++;
									break;

								case '3':
									// address 4 bytes
									srecord_getHexVal(buffer, 4, 8, out v);
									// S3: 8 address digits, data at offset 12, length count - 5.
									ret = srecord_add(v, buffer, 12, (int)bytecount - 4 - 1);
									counter++;
									break;

								// Header, count and termination records pass the checks above but
								// add no data.
								case '5':
								case '7':
								case '8':
								case '9':
									// final line or other diagnostics
									break;

								default:
									srecord_errorcount++;
									if (srecord_errorcount >= 10) { srecord_space_release(); return -6; }
									continue;
							}
							// A record outside the image or with bad data aborts the whole read at
							// once, unlike the line-level errors above.
							if (ret < 1)
							{
								fp.Close(); // close the file.
								srecord_space_release();
								return -6;
							}
						}
					}
					// A file that passes every check but holds no S1, S2 or S3 record is treated
					// as invalid.
					if (counter == 0)
					{
						fp.Close();
						srecord_space_release();
						return -6;
					}
					fp.Close();  // close the file.
				}
				return 1;
			}
			catch
			{
				return -5;
			}
		}

		/// <summary>
		/// Copies size raw bytes from buffer into the image at address; the whole block must fit
		/// inside the image, or -1 is returned and nothing is copied.
		/// </summary>
		static int srecord_add_dump(uint address, uint size, byte[] buffer, uint buffer_offset)
		{
			if (address + size > srecord_end_address || address < srecord_start_address)
			{
				return -1;
			}
			for (uint i = 0; i < size; i++)
			{
				srecord_space[address - srecord_start_address + i] = buffer[buffer_offset + i];
			}
			return 1;
		}

		/// <summary>
		/// Writes each character as a single byte, with no hex encoding.
		/// </summary>
		static void srecord_dump_string(ref BinaryWriter fp, String str)
		{
			for (int i = 0; i < str.Length; i++)
			{
				byte c = (byte)str[i];
				fp.Write(c);
			}
		}

		/// <summary>
		/// Same output as the plain overload, but each character is also subtracted from the
		/// running checksum.
		/// </summary>
		static void srecord_dump_string(ref BinaryWriter fp, String str, ref byte checksum)
		{
			for (int i = 0; i < str.Length; i++)
			{
				byte c = (byte)str[i];
				// Starting at 0xFF and subtracting each byte leaves the ones' complement of the
				// byte sum, which is the S-record checksum.
				checksum -= c; // initial value is FF
				fp.Write(c);
			}
		}

		/// <summary>
		/// Writes the byte as two hex characters, high nibble first.
		/// </summary>
		static void srecord_dump_byte(ref BinaryWriter fp, byte b)
		{
			fp.Write(hex[(b >> 4) & 15]);
			fp.Write(hex[b & 15]);
		}

		static void srecord_addbyte(ref BinaryWriter fp, byte b, ref byte checksum)
		{
			srecord_dump_byte(ref fp, b);
			checksum -= b; // initial value is FF
		}

		/// <summary>
		/// Writes the current image as an S-record file: a header record, then one record per
		/// 32-byte block, then a termination record except for RHE4X. With all == 0, blocks that
		/// are entirely 0xFF are left out. It returns 1, -2 if the file cannot be created, or -1 on
		/// a write error.
		/// </summary>
		static int srecord_dump(string filename, int all)
		{
			BinaryWriter fp = null;
			try
			{
				try
				{
					fp = new BinaryWriter(File.Open(filename, FileMode.Create));
				}
				catch
				{
					return -2;
				}
				srecord_dump_string(ref fp, "S0");
				byte checksum = 255;
				// Header count 25 = 2 address bytes + 20 text characters + 2 trailing bytes + 1
				// checksum.
				srecord_addbyte(ref fp, 25, ref checksum);
				srecord_addbyte(ref fp, 0, ref checksum);
				srecord_addbyte(ref fp, 0, ref checksum);
				srecord_dump_string(ref fp, "DUMP                ", ref checksum);
				srecord_addbyte(ref fp, 1, ref checksum);
				srecord_addbyte(ref fp, 1, ref checksum);
				srecord_dump_byte(ref fp, checksum);
				srecord_dump_string(ref fp, Environment.NewLine);
				uint i;
				uint space_size = (srecord_end_address - srecord_start_address);
				for (i = 0; i < space_size; i += SRECORD_SIZE)
				{
					if (all == 0)
					{
						bool hit = false;
						for (uint j = 0; j < SRECORD_SIZE; j++)
						{
							if (srecord_space[i + j] != 0xff)
							{
								hit = true;
								break;
							}
						}
						if (!hit) continue;
					}
					checksum = 255;
					// RHE4X addresses need 4 bytes (S3, count 4 + 32 + 1 = 37); other devices use
					// 3-byte S2 records with count 36.
					if (ModbusController.is_RHE4X)
					{
						srecord_dump_string(ref fp, "S3");
						srecord_addbyte(ref fp, (byte)(4 + SRECORD_SIZE + 1), ref checksum);
						srecord_addbyte(ref fp, (byte)(((srecord_start_address + i) >> 24) & 255), ref checksum);
					}
					else
					{
						srecord_dump_string(ref fp, "S2");
						srecord_addbyte(ref fp, (byte)(3 + SRECORD_SIZE + 1), ref checksum);
					}
					srecord_addbyte(ref fp, (byte)(((srecord_start_address + i) >> 16) & 255), ref checksum);
					srecord_addbyte(ref fp, (byte)(((srecord_start_address + i) >> 8) & 255), ref checksum);
					srecord_addbyte(ref fp, (byte)(((srecord_start_address + i) >> 0) & 255), ref checksum);
					for (uint j = 0; j < SRECORD_SIZE; j++)
					{
						srecord_addbyte(ref fp, srecord_space[i + j], ref checksum);
					}
					// The checksum itself is not subtracted; it closes the record.
					srecord_dump_byte(ref fp, checksum);
					srecord_dump_string(ref fp, Environment.NewLine);
				}
				if (!ModbusController.is_RHE4X)
				{
					srecord_dump_string(ref fp, "S9030000FC");
					srecord_dump_string(ref fp, Environment.NewLine);
				}
				fp.Close();
				return 1;
			}
			catch
			{
				// The writer is closed on failure as well, so the file is not left open.
				try { if (fp != null) fp.Close(); }
				catch { }
			}
			return -1;
		}

		/// <summary>
		/// Reads [flash_address_start, flash_address_end) in 128-byte records with sub-command 0x06
		/// into the image. It returns -3 when there is no valid reply, -4 when the reply echoes a
		/// different address or length, and -5 when the block does not fit the image.
		/// </summary>
		static int control_upload_code(uint flash_address_start, uint flash_address_end)
		{
			uint address;
			bool ret;
			byte[] cmd = new byte[10];
			for (address = flash_address_start; address < flash_address_end; address += FLASH_RECORD)
			{
				cmd[0] = 1;
				cmd[1] = (byte)0x48;
				cmd[2] = (byte)0x06;
				cmd[3] = (byte)((address >> 24) & 0xff);
				cmd[4] = (byte)((address >> 16) & 0xff);
				cmd[5] = (byte)((address >> 8) & 0xff);
				cmd[6] = (byte)((address >> 0) & 0xff);
				cmd[7] = (byte)FLASH_RECORD;

				// The reply is expected to hold 8 header bytes, 128 data bytes and 2 trailing
				// bytes.
				ret = sendCommand(cmd, 8 + 128 + 2);
				if (!ret)
				{
					return -3;
				}
				if (bRxBuf[3] != cmd[3] || bRxBuf[4] != cmd[4] || bRxBuf[5] != cmd[5] || bRxBuf[6] != cmd[6] || bRxBuf[7] != cmd[7])
					return -4;
				// The data follows the echoed header at offset 8.
				if (srecord_add_dump(address, FLASH_RECORD, bRxBuf, 8) < 0)
					return -5;
			}
			return 1;
		}

		/// <summary>
		/// Reads flash into a fresh image and writes it to filename. all_flag is forced on for
		/// RHE4X and RHE2X. Otherwise only selected ranges are read, and the untouched areas stay
		/// 0xFF, so srecord_dump(…, 0) leaves them out of the file.
		/// </summary>
		public static int control_upload(string filename, bool all_flag)
		{
			int ret;
			try
			{
				uint start, end;
				if (ModbusController.is_RHE4X)
				{
					start = H7_FLASH_ADDRESS_START;
					end = H7_FLASH_ADDRESS_END;
					all_flag = true; // upload always the whole flash
				}
				else
				{
					start = FLASH_ADDRESS_START;
					end = FLASH_ADDRESS_END;
					if (ModbusController.is_RHE2X)
					{
						all_flag = true; // upload always the whole flash
					}
				}
				srecord_space_setup(start, end);
				if (all_flag)
				{
					if ((ret = control_upload_code(start, end)) < 0)
					{
						srecord_space_release();
						return ret;
					}
				}
				else
				{
					// The last range starts at 0x007FC000 (the value of FLASH_SECTOR_MASK) and
					// runs to the end of flash.
					if ((ret = control_upload_code(0x00780000, 0x007C0000)) < 0
							|| (ret = control_upload_code(0x007E0000, 0x007E4000)) < 0
							|| (ret = control_upload_code(0x007F0000, 0x007F8000)) < 0
							|| (ret = control_upload_code(FLASH_SECTOR_MASK, FLASH_ADDRESS_END)) < 0)
					{
						srecord_space_release();
						return ret;
					}
				}
				ret = srecord_dump(filename, 0);
				srecord_space_release();
			}
			catch
			{
				ret = -1;
			}
			return ret;
		}

		/// <summary>
		/// Sends sub-command 0x08 with the fixed pattern; it returns -1 if not connected and -4 if
		/// there is no valid reply or the status is 0xFF.
		/// </summary>
		public static int control_eee_init()
		{
			try
			{
				if (!bootloaderConnected) return -1;

				byte[] cmd = new byte[9];
				cmd[0] = 1;
				cmd[1] = (byte)0x48;
				cmd[2] = (byte)0x08;
				cmd[3] = (byte)0xCC;
				cmd[4] = (byte)0x33;
				cmd[5] = (byte)0xAA;
				cmd[6] = (byte)0x55;

				bool ret = sendCommand(cmd, 6);
				if (!ret || bRxBuf[3] == 255) return -4;

				return 1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Reads the EEE area record by record with sub-command 0x09. The image uses absolute
		/// addresses, but the request carries a 16-bit offset from the area start.
		/// </summary>
		static int control_eee_upload_data()
		{
			int ret;
			uint address;
			bool retc;
			uint start_address, end_address;
			if (ModbusController.is_RHE4X)
			{
				start_address = 0;
				end_address = 0x00002000;
			}
			else
			{
				start_address = EEE_ADDRESS_START;
				end_address = EEE_ADDRESS_END;
			}
			byte[] cmd = new byte[8];
			for (address = start_address; address < end_address; address += FLASH_RECORD)
			{
				// e.g. non-H7 address 0x0013F080 gives offset 0x80. The 0x1000-byte area needs 32
				// records, and the RHE4X area (0x2000) needs 64.
				uint eee_address = address - start_address;
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x09;
				cmd[3] = (byte)((eee_address >> 8) & 0xff);
				cmd[4] = (byte)((eee_address >> 0) & 0xff);
				cmd[5] = (byte)FLASH_RECORD;

				// 6 header bytes, 128 data bytes and 2 trailing bytes; the three echoed header
				// bytes must match the request.
				retc = sendCommand(cmd, 8 + 128);
				if (!retc)
				{
					return -3;
				}
				if (bRxBuf[3] != cmd[3] || bRxBuf[4] != cmd[4] || bRxBuf[5] != cmd[5])
					return -4;
				if ((ret = srecord_add_dump(address, FLASH_RECORD, bRxBuf, 6)) < 0)
					return -5;
			}
			return 1;
		}
		/// <summary>
		/// Prepares the device with control_eee_init, reads the whole EEE area and writes every
		/// block to filename (all = 1), blank ones included. The dump result is returned as is.
		/// </summary>
		public static int control_eee_upload(string filename)
		{
			try
			{
				int ret;
				if ((ret = control_eee_init()) < 0)
				{
					return ret;
				}
				if (ModbusController.is_RHE4X)
				{
					srecord_space_setup(0, 0x00002000);
				}
				else
				{
					srecord_space_setup(EEE_ADDRESS_START, EEE_ADDRESS_END);
				}
				if ((ret = control_eee_upload_data()) < 0)
				{
					srecord_space_release();
					return ret;
				}
				// The return value of the dump is passed on, so a failed file write is
				// reported.
				ret = srecord_dump(filename, 1);
				srecord_space_release();
				return ret;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Writes the image back to the EEE area in 128-byte records with sub-command 0x0A; any
		/// non-zero status byte stops the transfer with -6.
		/// </summary>
		static int control_eee_download_data()
		{
			try
			{
				int ret;
				uint address, eee_address;
				bool retc;
				uint start_address, end_address;
				if (ModbusController.is_RHE4X)
				{
					start_address = 0;
					end_address = 0x00002000;
				}
				else
				{
					start_address = EEE_ADDRESS_START;
					end_address = EEE_ADDRESS_END;
				}
				byte[] cmd = new byte[FLASH_RECORD + 8];
				for (address = start_address; address < end_address; address += FLASH_RECORD)
				{
					eee_address = address - start_address;
					cmd[0] = 1;
					cmd[1] = 0x48;
					cmd[2] = 0x0A;
					cmd[3] = (byte)((eee_address >> 8) & 0xff);
					cmd[4] = (byte)((eee_address >> 0) & 0xff);
					cmd[5] = (byte)FLASH_RECORD;
					for (uint j = 0; j < FLASH_RECORD; j++)
					{
						// The image starts at start_address, so the relative offset doubles as the
						// image index.
						cmd[6 + j] = srecord_space[eee_address + j];
					}

					retc = sendCommand(cmd, 6);
					if (!retc)
					{
						return -3;
					}
					if (bRxBuf[3] != 0)
					{
						return -6;
					}
				}
				return 1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Prepares the device, parses filename for the EEE range without the firmware size checks,
		/// then downloads the image. Errors from init, parsing or transfer are returned as negative
		/// values.
		/// </summary>
		public static int control_eee_download(string filename)
		{
			try
			{
				int ret;
				if ((ret = control_eee_init()) < 0)
				{
					return ret;
				}
				if (ModbusController.is_RHE4X)
				{
					if ((ret = srecord_read(filename, 0, 0x00002000, false)) < 0)
					{
						return ret;
					}
				}
				else
				{
					if ((ret = srecord_read(filename, EEE_ADDRESS_START, EEE_ADDRESS_END, false)) < 0)
					{
						return ret;
					}
				}
				if ((ret = control_eee_download_data()) < 0)
				{
					srecord_space_release();
					return ret;
				}
				srecord_space_release();
				return 1;
			}
			catch
			{
				return 1;
			}
		}

		/// <summary>
		/// Sends a block of len bytes of the given type to the CPLD sub-command 0x07 in chunks of
		/// up to 128 bytes. Each chunk carries the total length and its own offset as 16-bit
		/// big-endian values. buffer must point to at least len readable bytes. It returns 0, -1
		/// with no valid reply, or -2 if the type is not echoed.
		/// </summary>
		unsafe public static int control_cpld_lenval(byte type, int len, byte* buffer)
		{
			bool ret;
			byte[] cmd;
			int n, p;

			// An empty block is still announced, with all length and offset fields zero.
			if (len == 0)
			{
				cmd = new byte[8 + 2 + 1];
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x07;
				cmd[3] = type;
				cmd[4] = 0;
				cmd[5] = 0;
				cmd[6] = 0;
				cmd[7] = 0;
				cmd[8] = 0;
				ret = sendCommand(cmd, 6);
				if (!ret) return -1;
				if (bRxBuf[3] != cmd[3]) return -2;
				return 0;
			}

			// e.g. len 300 gives chunks at offsets 0 (128 bytes), 128 (128) and 256 (44).
			for (n = 0; n < len; n += 128)
			{
				p = len - n;
				if (p > 128) p = 128;
				cmd = new byte[9 + p + 2];
				cmd[0] = 1;
				cmd[1] = 0x48;
				cmd[2] = 0x07;
				cmd[3] = type;
				cmd[4] = (byte)((len >> 8) & 0xff);
				cmd[5] = (byte)((len >> 0) & 0xff);
				cmd[6] = (byte)((n >> 8) & 0xff);
				cmd[7] = (byte)((n >> 0) & 0xff);
				cmd[8] = (byte)p;
				for (int i = 0; i < p; i++)
				{
					cmd[9 + i] = buffer[n + i];
				}

				ret = sendCommand(cmd, 6);
				if (!ret) return -1;
				if (bRxBuf[3] != cmd[3]) return -2;
			}
			return 0;
		}

		/// <summary>
		/// Packs the shift parameters into a type-3 CPLD request, with 32-bit values big-endian.
		/// The call returns the device's result byte (0 to 255) from reply byte 4, or -1 or -2 on a
		/// protocol error, so callers can tell the two apart by sign.
		/// </summary>
		public static int control_cpld_shift(byte startstate, uint bitshifts, byte tdocpatured_used, byte tdoexpected_used, byte tdomask_used, byte endstate, uint runtime, byte maxretries)
		{
			bool ret;
			byte[] cmd = new byte[18 + 2];
			cmd[0] = 1;
			cmd[1] = 0x48;
			cmd[2] = 0x07;
			cmd[3] = 3;
			cmd[4] = startstate;
			cmd[5] = (byte)((bitshifts >> 24) & 0xff);
			cmd[6] = (byte)((bitshifts >> 16) & 0xff);
			cmd[7] = (byte)((bitshifts >> 8) & 0xff);
			cmd[8] = (byte)((bitshifts >> 0) & 0xff);
			cmd[9] = tdocpatured_used;
			cmd[10] = tdoexpected_used;
			cmd[11] = tdomask_used;
			cmd[12] = endstate;
			cmd[13] = (byte)((runtime >> 24) & 0xff);
			cmd[14] = (byte)((runtime >> 16) & 0xff);
			cmd[15] = (byte)((runtime >> 8) & 0xff);
			cmd[16] = (byte)((runtime >> 0) & 0xff);
			cmd[17] = maxretries;
			ret = sendCommand(cmd, 7);
			if (!ret) return -1;
			if (bRxBuf[3] != cmd[3]) return -2;
			return bRxBuf[4];
		}

		/// <summary>
		/// Type-5 request with a 32-bit big-endian timespan and start and end states; only the
		/// echoed type is checked.
		/// </summary>
		public static int control_cpld_waittime(uint timespan, byte startstate, byte endstate)
		{
			bool ret;
			byte[] cmd = new byte[10 + 2];
			cmd[0] = 1;
			cmd[1] = 0x48;
			cmd[2] = 0x07;
			cmd[3] = 5;
			cmd[4] = (byte)((timespan >> 24) & 0xff);
			cmd[5] = (byte)((timespan >> 16) & 0xff);
			cmd[6] = (byte)((timespan >> 8) & 0xff);
			cmd[7] = (byte)((timespan >> 0) & 0xff);
			cmd[8] = startstate;
			cmd[9] = endstate;
			ret = sendCommand(cmd, 6);
			if (!ret) return -1;
			if (bRxBuf[3] != cmd[3]) return -2;
			return 0;
		}

		/// <summary>
		/// Type-4 request; besides the echoed type, reply byte 4 must be 0 for success.
		/// </summary>
		public static int control_cpld_tapstate(byte state)
		{
			bool ret;
			byte[] cmd = new byte[5 + 2];
			cmd[0] = 1;
			cmd[1] = 0x48;
			cmd[2] = 0x07;
			cmd[3] = 4;
			cmd[4] = (byte)state;
			ret = sendCommand(cmd, 7);
			if (!ret) return -1;
			if ((bRxBuf[3] != cmd[3]) || bRxBuf[4] != 0)
			{
				return -2;
			}
			return 0;
		}

		/// <summary>
		/// Type-6 request with no parameters; it succeeds only with the echoed type and a zero
		/// status in reply byte 4.
		/// </summary>
		public static int control_cpld_init()
		{
			bool ret;
			byte[] cmd = new byte[4 + 2];
			cmd[0] = 1;
			cmd[1] = 0x48;
			cmd[2] = 0x07;
			cmd[3] = 6;
			ret = sendCommand(cmd, 7);
			if (!ret) return -1;
			if ((bRxBuf[3] != cmd[3]) || bRxBuf[4] != 0)
			{
				return -2;
			}
			return 0;
		}
	}
}
