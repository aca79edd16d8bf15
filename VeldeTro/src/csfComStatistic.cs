/*
 * Shows two sets of communication counters in a dialog. The local driver counters for timeouts and
 * CRC errors are read straight from static fields on ModbusDriver. The remote counters are fetched
 * one by one with Modbus function 8 diagnostic requests to the device at ModbusController.Address.
 * Loading the form fills both groups, and the RHE text boxes stay at "-" wherever a value could
 * not be read. The two clear buttons either zero the local fields or send a clear request to the
 * device, then refresh the display through the same display methods.
 */
using System;
using System.Windows.Forms;

namespace VeldeTro
{
    public partial class csfComStatistic : Form
    {
        /// <summary>
        /// Konstruktor des Formulars
        /// </summary>
        public csfComStatistic()
        {
            InitializeComponent();
        }

        /// <summary>
        /// wird aufgerufen beim Laden des Formulars
        /// </summary>
        private void csfComStatistic_Load(object sender, EventArgs e)
        {
            displayNorveFenStatistic();
            displayRHEStatistic();
        }

        /// <summary>
        /// diplay NorveFen communication statistic
        /// </summary>
        private void displayNorveFenStatistic()
        {
            // The form keeps no copy of these counters, so the text boxes show a snapshot taken at
            // the moment of the call and are not updated afterwards.
            tbNorveFenTimeout.Text = ModbusDriver.Statistic_Timeout.ToString();
            tbNorveFenCRC.Text = ModbusDriver.Statistic_CRC.ToString();
        }

        /// <summary>
        /// diplay "-" for RHE communication Statistic
        /// </summary>
        private void displayRHEStatistic_NoResponse()
        {
            // Every RHE read or clear starts here, so numbers from an earlier read never stay next
            // to new ones; a box still showing "-" afterwards means its counter was not read this
            // time.
            tbBusMessageCount.Text = "-";
            tbBusCommunicationErrorCount.Text = "-";
            tbSlaveExceptionErrorCount.Text = "-";
            tbSlaveMessageCount.Text = "-";
            tbSlaveNoResponseCount.Text = "-";
            tbSlaveNAKCount.Text = "-";
            tbSlaveBusyCount.Text = "-";
            tbBusCharacterOverrunCount.Text = "-";
        }

        /// <summary>
        /// display RHE communication statistic
        /// </summary>
        private void displayRHEStatistic()
        {
         
            int i;
            // The loop runs from 0x0B to 0x12 inclusive, which is eight requests, one for each
            // text box in the switch below.
            const byte SUBFCT_RETURN_BUS_MESSAGE_COUNT = 0x0B;
            const byte SUBFCT_RETURN_BUS_CHARACTER_OVERRUN_COUNT = 0x12;

            // Any exception is dropped by the empty catch, so the boxes keep whatever was written
            // before the exception was thrown.
            try
            {
                // Only the first six bytes are filled here; bytes 6 and 7 are left at zero, and
                // Send is always given a length of 8.
                byte[] txSend = new byte[8];

                // This reset runs before the connection check, so an unconnected device shows "-"
                // and not values from an older session.
                displayRHEStatistic_NoResponse();
                if (!Settings.Connected)                                // noch keine Verbindung 
                {
                    return;
                }

                // Any failed request ends the whole method at once. For example, if subfunction
                // 0x0E fails, the boxes for 0x0B to 0x0D show numbers and those for 0x0E to 0x12
                // stay "-".
                for (i = SUBFCT_RETURN_BUS_MESSAGE_COUNT;
                     i <= SUBFCT_RETURN_BUS_CHARACTER_OVERRUN_COUNT;
                     ++i)
                {
                    txSend[0] = ModbusController.Address;               // SlaveAddr
                    txSend[1] = 0x08;                                   // FctCode 8
                    txSend[2] = 0x00;                                   // SubFctCode Hi
                    txSend[3] = (byte)i;                                // SubFctCode Lo
                    txSend[4] = 0x00;                                   // DataHi
                    txSend[5] = 0x00;                                   // DataLo
                    enComState retVal = ModbusDriver.Send(txSend, 8, true);  // Modbus-Telegramm abschicken und Antwort entgegen nehmen
                    if (retVal != enComState.COM_STATE_OK)              // Fehler ist aufgetreten
                    {
                        return;                                         //   RHE antwortet nicht
                    }

                    // This is driver state filled by the Send call just above, so it has to be
                    // read before any other request overwrites it.
                    byte[] rx = ModbusDriver.com_rx_buf;
                    // The reply must pass the CRC check and echo the first four request bytes
                    // (address, function code, subfunction); otherwise its data bytes are not
                    // used.
                    if (!ModbusDriver.com_crc_ok                        // CRC-Fehler im RX-Telegramm (CRC-Testung erfolgte im Hintergrund ...)
                     || (rx[0] != txSend[0])                            // internen Test:       falsche Slave-Addr im RX-Telegramm
                     || (rx[1] != txSend[1])                            //                      falscher FctCode
                     || (rx[2] != txSend[2])                            //                      falscher SubFctCode
                     || (rx[3] != txSend[3]))                           //                      falscher SubFctCode
                    {
                        return;                                         //   Fehlerrückmeldung
                    }

                    // The counter is big-endian: rx[4] = 0x01 and rx[5] = 0x2C give 256 + 44 =
                    // 300.
                    uint u = (((uint)rx[4]) << 8) | (uint)rx[5];        // Lesewert für Counter

                    switch (i)
                    {
                        case 0x0B: tbBusMessageCount.Text = u.ToString(); break;
                        case 0x0C: tbBusCommunicationErrorCount.Text = u.ToString(); break;
                        case 0x0D: tbSlaveExceptionErrorCount.Text = u.ToString(); break;
                        case 0x0E: tbSlaveMessageCount.Text = u.ToString(); break;
                        case 0x0F: tbSlaveNoResponseCount.Text = u.ToString(); break;
                        case 0x10: tbSlaveNAKCount.Text = u.ToString(); break;
                        case 0x11: tbSlaveBusyCount.Text = u.ToString(); break;
                        case 0x12: tbBusCharacterOverrunCount.Text = u.ToString(); break;
                    }
                } //for (i = SUBFCT_RETURN_BUS_MESSAGE_COUNT; ...
            } //try {...}
            catch { }
        }

        /// <summary>
        /// Button "clear NorveFen communication statistic" gedrueckt
        /// </summary>
        private void btClearNorveFenStatistic_Click(object sender, EventArgs e)
        {
            // These are static fields, so zeroing them resets the counters for every user of
            // ModbusDriver and not just for this dialog.
            ModbusDriver.Statistic_CRC = 0;                     
            ModbusDriver.Statistic_Timeout = 0;

            displayNorveFenStatistic();
        }

        /// <summary>
        /// Button "clear RHE communication statistic" gedrueckt
        /// </summary>
        private void btClearRHEStatistic_Click(object sender, EventArgs e)
        {
            try
            {
                byte[] txSend = new byte[8];

                displayRHEStatistic_NoResponse();
                // On load a missing connection is silent, but here it is reported to the user.
                if (Settings.Connected == false)                        // noch keine Verbindung 
                {
                    MessageBox.Show(Language.errTextNoConnection,
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;
                }

                txSend[0] = ModbusController.Address;                   // SlaveAddr
                txSend[1] = 0x08;                                       // FctCode 8
                txSend[2] = 0x00;                                       // SubFctCode Hi
                // Subfunction 0x0A of Modbus function 8 asks the device to clear its diagnostic
                // counters.
                txSend[3] = 0x0A;                                       // SubFctCode Lo = HOLDING_REGISTER_CLEAR_COMMUNICATION_EVENT_COUNTER
                txSend[4] = 0x00;                                       // DataHi
                txSend[5] = 0x00;                                       // DataLo

                enComState retVal = ModbusDriver.Send(txSend, 8, true); // Modbus-Telegramm abschicken und Antwort entgegen nehmen
                if (retVal != enComState.COM_STATE_OK)                  // Fehler ist aufgetreten
                {
                    MessageBox.Show("Communication occured during clear of communication statistic!",
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;                                             //   RHE antwortet nicht
                }

                byte[] rx = ModbusDriver.com_rx_buf;
                // This is the same echo check as in displayRHEStatistic, written in positive form.
                if (ModbusDriver.com_crc_ok                             // CRC-Fehler im RX-Telegramm (CRC-Testung erfolgte im Hintergrund ...)
                 && (rx[0] == txSend[0])                                // internen Test:       falsche Slave-Addr im RX-Telegramm
                 && (rx[1] == txSend[1])                                //                      falscher FctCode
                 && (rx[2] == txSend[2])                                //                      falscher SubFctCode
                 && (rx[3] == txSend[3]))                               //                      falscher SubFctCode
                {
                    // The clear reply carries no counter values, so all eight counters are read
                    // again with eight more requests to show their state after the clear.
                    displayRHEStatistic();
                }
                else
                { 
                    MessageBox.Show("Communication occured during clear of communication statistic!",
                                    this.Text,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return;                                             //   Fehlerrückmeldung
                }      
            } //try {...}
            catch {}
        }
    }//partial class csfComStatistic
}
