using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace VeldeTro.Tests
{
    /// <summary>
    /// The transmitter stand-in DordeLin.exe (from Harness.ExeDir) on free 127.0.0.1 ports; with
    /// serial, socat also bridges a pseudo-terminal (Pty) to its RTU port. Dispose stops both.
    /// </summary>
    sealed class Device : IDisposable
    {
        public readonly int TcpPort, RtuPort, HartPort;
        /// <summary>The pty link the program opens as its serial port (null without serial).</summary>
        public readonly string Pty;
        /// <summary>The pty link the program opens as its HART modem port, bridged to HartPort (null without hart).</summary>
        public readonly string HartPty;
        /// <summary>The shim Mono's SerialPort needs on a pty: LD_PRELOAD for the process that opens it.</summary>
        public static readonly string PtyShim = Path.Combine(Harness.ExeDir, "ptyshim.so");
        readonly string dir;
        Process dordeLin;
        Process socat, socatHart;
        string[] saved;
        readonly StringWriterSync output = new StringWriterSync();

        /// <summary>What the stand-in printed so far (with /log: every frame).</summary>
        public string Output => output.ToString();

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public Device(bool serial = false, string args = "", bool hart = false)
        {
            dir = Path.Combine(Path.GetTempPath(), "veldetro-dev-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            // a port found free can be taken by another connection before the stand-in listens on it: pick again
            for (int attempt = 1; ; attempt++)
            {
                TcpPort = FreePort();
                RtuPort = FreePort();
                HartPort = FreePort();
                var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(Harness.ExeDir, "DordeLin.exe") + "\" /tcp " + TcpPort + " /rtu " + RtuPort + " /hart " + HartPort + " " + args)
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    WorkingDirectory = Harness.ExeDir,
                };
                var listening = new ManualResetEvent(false);
                bool refused = false;
                dordeLin = Process.Start(psi);
                dordeLin.OutputDataReceived += (s, e) => { if (e.Data == null) return; output.WriteLine(e.Data); if (e.Data.Contains("listening")) listening.Set(); };
                dordeLin.ErrorDataReceived += (s, e) => { if (e.Data == null) return; output.WriteLine(e.Data); if (e.Data.Contains("cannot listen")) { refused = true; listening.Set(); } };
                dordeLin.BeginOutputReadLine();
                dordeLin.BeginErrorReadLine();
                if (listening.WaitOne(20000) && !refused)
                    break;
                if (refused && attempt < 3 && dordeLin.WaitForExit(5000))
                    continue;
                Dispose();
                throw new InvalidOperationException("DordeLin did not start: " + Output);
            }
            if (serial)
            {
                Pty = Path.Combine(dir, "tty");
                socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Pty + " tcp:127.0.0.1:" + RtuPort) { UseShellExecute = false });
                for (int i = 0; i < 100 && !File.Exists(Pty); i++) Thread.Sleep(50);
                if (!File.Exists(Pty))
                {
                    Dispose();
                    throw new InvalidOperationException("socat made no pty");
                }
            }
            if (hart)
            {
                HartPty = Path.Combine(dir, "hart");
                socatHart = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + HartPty + " tcp:127.0.0.1:" + HartPort) { UseShellExecute = false });
                for (int i = 0; i < 100 && !File.Exists(HartPty); i++) Thread.Sleep(50);
                if (!File.Exists(HartPty))
                {
                    Dispose();
                    throw new InvalidOperationException("socat made no HART pty");
                }
            }
        }

        public void Dispose()
        {
            Stop(socat);
            socat = null;
            Stop(socatHart);
            socatHart = null;
            Stop(dordeLin);
            dordeLin = null;
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        static void Stop(Process p)
        {
            if (p == null) return;
            try { if (!p.HasExited) { p.Kill(); p.WaitForExit(5000); } } catch (InvalidOperationException) { }
            p.Dispose();
        }

        /// <summary>
        /// Connects the program in-process over the network to this stand-in, the way the
        /// connection form does (127.0.0.1, never the settings' default address).
        /// </summary>
        public ResultCode ConnectNetwork(string unit = "1", string timeoutMs = "2000")
        {
            saved = new[] { Settings.ipaddr, Settings.portno, Settings.commTimo, Settings.networkModbusAddress };
            Settings.ipaddr = "127.0.0.1";
            Settings.portno = TcpPort.ToString();
            Settings.commTimo = timeoutMs;
            Settings.networkModbusAddress = unit;
            frmConnection.useNetwork = 1;
            return frmConnection.doConnect();
        }

        /// <summary>Closes the link again and puts the connection statics back as a test found them.</summary>
        public void Disconnect()
        {
            frmConnection.Disconnect();
            frmConnection.useNetwork = 0;
            if (saved == null) return;
            Settings.ipaddr = saved[0];
            Settings.portno = saved[1];
            Settings.commTimo = saved[2];
            Settings.networkModbusAddress = saved[3];
            saved = null;
        }

        /// <summary>A thread-safe text sink for the stand-in's output.</summary>
        sealed class StringWriterSync
        {
            readonly System.Text.StringBuilder sb = new System.Text.StringBuilder();
            public void WriteLine(string s) { lock (sb) sb.AppendLine(s); }
            public override string ToString() { lock (sb) return sb.ToString(); }
        }
    }
}
