using System;
using System.Diagnostics;
using System.Threading;
using Xunit;

namespace VeldeTro.Tests
{
    public class StartTests
    {
        /// <summary>The program starts, its main window comes up, and closing it ends the process with 0.</summary>
        [Fact]
        public void MainWindowComesUpAndClosingEndsWith0()
        {
            using (var p = Harness.Start(""))
            {
                string id = null;
                for (int i = 0; i < 60 && id == null; i++)
                {
                    Thread.Sleep(500);
                    id = Harness.WindowNamed("VeldeTro");
                }
                Assert.NotNull(id);
                // the close label at the main window's top right, clicked until the window has loaded
                for (int i = 0; i < 10 && !p.HasExited; i++)
                {
                    Harness.Xdotool("mousemove --window " + id + " 1180 14 click 1");
                    p.WaitForExit(3000);
                }
                Assert.True(p.HasExited);
                Assert.Equal(0, p.ExitCode);
            }
        }
    }
}
