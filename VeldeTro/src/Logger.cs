/*
 * Writes a timestamped CSV log through one shared static StreamWriter. Open builds a file name
 * from the configured log path plus the current date and time, and writes a date header. Write,
 * WriteStr, WriteLine and WriteDebug append only while that writer is open, and Close releases it.
 * Exceptions are passed to LorsaTro with the calling form instead of being rethrown.
 */
using System;
using System.Text;
using VeldeTro;
using System.IO;
using System.Windows.Forms;

namespace VeldeTro
{
	/// <summary>
	/// This class is used for CSV logging 
	/// </summary>
	static class Logger
	{
        static StreamWriter myStreamWriter = null;
        static string myLogFile = Constants.FILE_NORVEFEN_DEFAULT_LOG_FILE;
        static System.Diagnostics.Stopwatch myStopwatch = new System.Diagnostics.Stopwatch();

		/// <summary>
		/// Open log file 
		/// </summary>
		public static NorveFenError Open(Form frmCallingForm)
		{
			NorveFenError retVal = NorveFenError.ErrorFail;
			try
			{
				myLogFile = VeldeTro.Settings.LogFile;
				// An empty setting leaves the writer null, so Open returns ErrorFail and every
				// later write call does nothing.
				if (myLogFile.Equals("") == false)
				{
					DateTime dateTime = DateTime.Now;
					// Splitting on '.' and rejoining all parts but the last drops only the final
					// extension, so "run.v2.txt" becomes "run.v2". A name with no dot is kept
					// whole.
					string[] splitStr = myLogFile.Split('.');
					string fname = splitStr[0];
					for (int i = 1; i < splitStr.Length - 1; i++) { fname += "." + splitStr[i]; }
					string dt =
						fname + "_" +
						dateTime.Day.ToString("00") +
						dateTime.Month.ToString("00") +
						dateTime.Year.ToString("0000");
					// For "run.txt" the result has the form "run_DDMMYYYY_HHMMSS.CSV", so each
					// Open call made in a different second gets its own file.
					myLogFile = dt + "_" + 
						dateTime.Hour.ToString("00") + 
						dateTime.Minute.ToString("00") + 
						dateTime.Second.ToString("00");
					myLogFile += ".CSV";

					// Passing false overwrites any existing file of the same name, and the text is
					// encoded with code page 1252.
					myStreamWriter = new StreamWriter(myLogFile, false, System.Text.Encoding.GetEncoding(1252));

                    string myDt = "Date: " + Utils.DateISO(false);
					myStreamWriter.WriteLine(myDt);

					retVal = NorveFenError.ErrorOK;
				}
			}
			catch (System.Exception exception)
			{
				new LorsaTro(exception, frmCallingForm);
				retVal = NorveFenError.ErrorFail;
			}
			return retVal;
		}

		/// <summary>
		/// Write one line to log file 
		/// </summary>
		public static void Write(string strLine, Form frmCallingForm = null)
		{
			try
			{
				if (myStreamWriter != null)
				{
					// timestamp 
					string TimeStamp = Settings.LogTimeFormat.Equals("milliseconds")
						? Utils.DateISO(true)
						: Utils.DateISO(false);
					// The timestamp and configured delimiter form the first CSV column of each
					// line.
					string strDataLine = TimeStamp + Settings.csv_delimiter + strLine;
					myStreamWriter.WriteLine(strDataLine);
				}
			}
			catch (System.Exception exception)
			{
				new LorsaTro(exception, frmCallingForm);
			}
		}

		/// <summary>
		/// Write string 
		/// </summary>
		public static void WriteStr(string strLine, Form frmCallingForm = null)
		{
			try
			{
				if (myStreamWriter != null)
				{
					// No newline is added, so successive WriteStr calls build one line until
					// WriteLine ends it.
					myStreamWriter.Write(strLine);
				}
			}
			catch (System.Exception exception)
			{
				new LorsaTro(exception, frmCallingForm);
			}
		}

		/// <summary>
		/// Write line without timestamp
		/// </summary>
		public static void WriteLine(string strLine, Form frmCallingForm = null)
		{
			try
			{
				if (myStreamWriter != null)
				{
					myStreamWriter.WriteLine(strLine);
				}
			}
			catch (System.Exception exception)
			{
				new LorsaTro(exception, frmCallingForm);
			}
		}

		/// <summary>
		/// Write to debug
		/// </summary>
		public static void WriteDebug(string strLine, Form frmCallingForm = null)
		{
			try
			{
				if (Settings.LogDebug)
				{
					// Routing through Write gives debug lines the same timestamp column and skips
					// them while no file is open.
					Write(strLine, null);
				}
			}
			catch (System.Exception exception)
			{
				new LorsaTro(exception, frmCallingForm);
			}
		}

		/// <summary>
		/// Close log file 
		/// </summary>
		public static void Close(Form frmCallingForm = null)
		{
			try
			{
                if (myStreamWriter != null)
                {
                    myStreamWriter.Close();
                    // Nulling the writer turns later writes into no-ops until Open is called
                    // again.
                    myStreamWriter = null;
                }

                myLogFile = ""; // invalidate log file name
				myStopwatch.Stop();
			}
			catch (System.Exception exception)
			{
				new LorsaTro(exception, frmCallingForm);
			}
		}
	}
}
