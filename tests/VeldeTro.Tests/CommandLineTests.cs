/*
 * Runs the program through Harness.Run with bad command lines and checks its exit code: 1 for a
 * rejected option value or a wrong operand count, and 2 for an unknown command.
 */
using System.Diagnostics;
using Xunit;

namespace VeldeTro.Tests
{
    public class CommandLineTests
    {
        [Theory]
        [InlineData("/parity 3 save COM1 x.csv")]
        [InlineData("/baud 1200 save COM1 x.csv")]
        [InlineData("/slave 248 load COM1 x.csv")]
        [InlineData("/stop")]
        [InlineData("save COM1")]
        public void BadOptionOrOperandCountEndsWith1(string args)
        {
            Assert.Equal(1, Harness.Run(args));
        }

        [Fact]
        public void UnknownCommandEndsWith2()
        {
            Assert.Equal(2, Harness.Run("/baud 9600 frobnicate COM1"));
        }
    }
}
