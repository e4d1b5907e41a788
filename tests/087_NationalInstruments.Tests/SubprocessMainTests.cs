/*
 * Starts the subprocess executable as a separate process with the given command line and returns
 * its exit code. Under Mono, it runs the assembly through the running runtime's own executable.
 * Each run may take up to a minute.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace NationalInstruments.ChromiumFX.Subprocess.Tests
{
    /// <summary>
    /// Runs the browser subprocess (ChromiumFxSubprocessMain.Main) as the browser engine starts it, and reads its exit
    /// code: the engine's answer, which Main passes to Environment.Exit.
    /// </summary>
    public class SubprocessMainTests
    {
        [Fact]
        public void WithoutAProcessTypeItIsNoSubprocessAndExitsWithTheEnginesMinusOne()
        {
            Assert.Equal(255, Run("--lang=en-US --no-sandbox"));
        }

        [Fact]
        public void AsARendererItRegistersItsSchemesAndHandlerAndExitsWithZero()
        {
            Assert.Equal(0, Run("--type=renderer --lang=en-US"));
        }

        private static int Run(string arguments)
        {
            // CodeBase is a file URI; LocalPath turns it into a file-system path.
            var exe = new Uri(typeof(ChromiumFxSubprocessMain).Assembly.CodeBase).LocalPath;
            // The type Mono.Runtime exists only under Mono. There the assembly path becomes the
            // first argument, quoted so that a path with spaces stays one argument.
            bool onMono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(
                onMono ? Process.GetCurrentProcess().MainModule.FileName : exe,
                onMono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = Path.GetDirectoryName(exe),
            };
            // Disposing releases the process handle but does not end the process.
            using (var process = Process.Start(start))
            {
                // WaitForExit returns false once 60 seconds pass, and the assert then fails with
                // this message.
                Assert.True(process.WaitForExit(60000), "the subprocess did not exit");
                return process.ExitCode;
            }
        }
    }
}
