/*
 * Tests the command-line host in two ways: by starting its exe as a child process and reading its
 * exit code and both output streams, and by parsing arguments in-process through a small CopyTool
 * subclass. CopyTool declares a required option that takes a value and a flag, and its option
 * callbacks store what they receive in its properties. Its RunAsync returns 0, and neither test
 * calls it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommandLineInterface.Example;
using Xunit;

namespace NationalInstruments.CommandLineInterface.Tests
{
    /// <summary>
    /// The command-line host's exe, run as a process, and the option rules its commands parse their arguments by.
    /// </summary>
    public class CommandLineHostTests
    {
        private sealed class CopyTool : CommandLineTool
        {
            public CopyTool()
                : base("copy")
            {
                // The = in o|output= makes the option take a value, and the final true marks it as
                // required, which the missing-option check below relies on.
                AddOption("o|output=", "The output folder", value => Output = value, true);
                // Force is set from whether the callback's value is non-null.
                AddOption("f|force", "Overwrite", value => Force = value != null);
            }

            public string Output { get; private set; }

            public bool Force { get; private set; }

            protected override Task<int> RunAsync(IEnumerable<string> extraArguments, ProjectAndHostCreator projectAndHostCreator) => Task.FromResult(0);
        }

        [Fact]
        public void WithoutALicenceTheExeRunsNoCommandAndExitsWithOne()
        {
            // No licensing provider is an authorized caller in this unsigned build, so activation refuses before any
            // argument is read or any component is composed.
            foreach (var args in new[] { new[] { "help" }, new[] { "copy", "--bogus" } })
            {
                string output, error;
                Assert.Equal(1, Run(out output, out error, args));
                Assert.Contains("SecurityException: This function can only be called by an authorized caller.", error);
                Assert.DoesNotContain("Loading", output);
            }
        }

        [Fact]
        public void ACommandsOptionsAreParsedAndBadOnesAreRefusedWithItsHelp()
        {
            var tool = new CopyTool();
            // The parser returns the arguments it did not consume: -o takes out, so only extra
            // remains, and Force stays false.
            Assert.Equal(new[] { "extra" }, tool.ParseAndThrowIfOptionNotSupported(new[] { "-o", "out", "extra" }));
            Assert.Equal("out", tool.Output);
            Assert.False(tool.Force);

            // Giving only -f leaves the required option o unset; the exception also asks for the
            // tool's help to be shown.
            var missing = Assert.Throws<CommandLineOperationException>(() => new CopyTool().ParseAndThrowIfOptionNotSupported(new[] { "-f" }));
            Assert.Equal("Missing required option 'o'.", missing.Message);
            Assert.True(missing.ShowToolHelp);
            // Here -o is the last argument, so there is no value for it to take.
            var noValue = Assert.Throws<CommandLineOperationException>(() => new CopyTool().ParseAndThrowIfOptionNotSupported(new[] { "-o" }));
            Assert.Contains("Missing required value for option '-o'", noValue.Message);

            // The helper that reads one parameter answers false on a malformed one instead of throwing.
            Assert.False(CommandLineHelpers.TryParseParameterValue(new[] { "--ini" }, "ini=", out string value, out List<string> rest));
            Assert.Empty(rest);
            // With a value present, the value is returned and the rest holds the remaining
            // arguments in order.
            Assert.True(CommandLineHelpers.TryParseParameterValue(new[] { "--ini", "a.ini", "b" }, "ini=", out value, out rest));
            Assert.Equal("a.ini", value);
            Assert.Equal(new[] { "b" }, rest);
        }

        private static int Run(out string output, out string error, params string[] args)
        {
            // The exe path is the host assembly's code base URI converted to a local path.
            var exe = new Uri(typeof(CommandLineHost).Assembly.CodeBase).LocalPath;
            // Each argument is wrapped in quotes, so one that contains spaces stays a single
            // argument.
            string arguments = string.Join(" ", args.Select(a => "\"" + a + "\""));
            bool onMono = Type.GetType("Mono.Runtime") != null;
            // On Mono, the running runtime's executable is started with the quoted exe path put in
            // front of the arguments.
            var start = new ProcessStartInfo(
                onMono ? Process.GetCurrentProcess().MainModule.FileName : exe,
                onMono ? "\"" + exe + "\" " + arguments : arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (var process = Process.Start(start))
            {
                // Standard error is read asynchronously while standard output is read to the end,
                // so a child that fills its error pipe cannot block while this thread waits on
                // output.
                var errorRead = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                // The wait allows 60 seconds at most, and the error text is collected only after
                // the process has exited.
                Assert.True(process.WaitForExit(60000), "the exe did not exit");
                error = errorRead.Result;
                return process.ExitCode;
            }
        }
    }
}
