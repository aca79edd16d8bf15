/*
 * Parses the command line into static fields that other code reads, and shows the main window only
 * if parsing succeeded. Options come first, each as a slash word followed by its value. Next comes
 * a command word, then a COM port, and for save and load a path. Any failure is recorded in
 * result, which also becomes the process exit code.
 */
using System;
using System.Windows.Forms;

namespace VeldeTro
{
    static class Program
    {
      /// <summary>
      /// 0 means success, 1 means a missing or out-of-range option value or a wrong argument count,
      /// and 2 means an unknown command word.
      /// </summary>
      public static int result = 0;
      /// <summary>
      /// 0 means no command, 1 save, 2 load, 3 drive_offset and 4 drive_phase.
      /// </summary>
      public static int command = 0;
      public static string comPort = null;
      public static string pathname = null;

      public static int slave_id = 1;
      public static int baudrate = 57600;
      public static int stop_bits = 1;
      public static int parity = 0;

      /// <summary>
      /// Der Haupteinstiegspunkt für die Anwendung.
      /// </summary>
      [STAThread]
      static int Main(string[] args)
      {
        int i = 0;
        for (; args.Length > i; i++)
        {
          // Stops at the first argument without a leading slash, which is taken as the command
          // word, or as soon as an error is recorded. Unrecognised slash words are skipped without
          // error.
          if (args[i][0] != '/' || result != 0)
            break;
          if (args[i].ToLower().Equals("/parity"))
          {
            // Advancing i here consumes the option's value, so the loop's own increment moves on
            // to the next option.
            i++;
            if (args.Length <= i)
              result = 1;
            else
            {
              try
              {
                parity = Int32.Parse(args[i]);
                if (parity < 0 || parity > 2)
                {
                  result = 1;
                }
              }
              catch
              {
                result = 1;
              }
            }
          }
          else if (args[i].ToLower().Equals("/stop"))
          {
            i++;
            if (args.Length <= i)
              result = 1;
            else
            {
              try
              {
                stop_bits = Int32.Parse(args[i]);
                if (stop_bits < 1 || stop_bits > 2)
                {
                  result = 1;
                }
              }
              catch
              {
                result = 1;
              }
            }
          }
          else if (args[i].ToLower().Equals("/slave"))
          {
            i++;
            if (args.Length <= i)
              result = 1;
            else
            {
              try
              {
                slave_id = Int32.Parse(args[i]);
                // Only slave addresses from 0 to 247 are accepted.
                if (slave_id < 0 || slave_id >247)
                {
                  result = 1;
                }
              }
              catch
              {
                result = 1;
              }
            }
          }
          else if (args[i].ToLower().Equals("/baudrate") || args[i].ToLower().Equals("/baud"))
          {
            i++;
            if (args.Length <= i)
              result = 1;
            else
            {
              try
              {
                baudrate = Int32.Parse(args[i]);
                if (baudrate <= 1200 || baudrate > 115200)
                {
                  result = 1;
                }
              }
              catch
              {
                result = 1;
              }
            }
          }
        }

        if (args.Length > i && result == 0)
        {
          if (args[i].ToLower().Equals("save"))
          {
            // Needs exactly the command, port and path. For "/baud 9600 save COM3 f.bin", i is 2
            // and the length is 5, so 5 - 2 = 3 passes, comPort becomes COM3 and pathname becomes
            // f.bin.
            if (args.Length - i != 3)
              result = 1;
            else
            {
              command = 1;
              pathname = args[i + 2];
            }
          }
          else if (args[i].ToLower().Equals("load"))
          {
            if (args.Length - i != 3)
              result = 1;
            else
            {
              command = 2;
              pathname = args[i + 2];
            }
          }
          else if (args[i].ToLower().Equals("drive_offset"))
          {
            if (args.Length < 2)
              result = 1;
            else
            {
              command = 3;
              pathname = null;
            }
          }
          else if (args[i].ToLower().Equals("drive_phase"))
          {
            if (args.Length < 2)
              result = 1;
            else
            {
              command = 4;
              pathname = null;
            }
          }
          else 
            result = 2;
          
          // The port is taken from the argument after the command word whenever one is present.
          if (args.Length > i + 1)
          {
            comPort = args[i+1];
          }
        }

        // An executable name containing "oem", in any case, switches the main window to its OEM
        // mode.
        if (System.AppDomain.CurrentDomain.FriendlyName.ToLower().Contains("oem"))
        {
          MainWindow.oem_version = true;
        }


        if (result == 0)
        {
          Application.EnableVisualStyles();
          Application.SetCompatibleTextRenderingDefault(false);
          Application.Run(new MainWindow());
        }
        // Environment.Exit ends the process with result as the exit code, so the return below is
        // never reached.
        Environment.Exit(result);
        return result;
      }
    }
}
