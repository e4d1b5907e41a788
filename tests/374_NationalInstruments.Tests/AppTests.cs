using System;
using System.IO;
using System.Security;
using NationalInstruments.UserAccount;
using Xunit;

// Main reads the console and keeps its state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Installers.UAUWrapper.Tests
{
    /// <summary>
    /// The helper from its start: the arguments, the client code on standard input, the sign-in, and the exit code
    /// and report of each way it ends.
    /// </summary>
    public class AppTests
    {
        private static int Run(string input, out string output, out string unread, params string[] args)
        {
            var oldIn = Console.In;
            var oldOut = Console.Out;
            var stdin = new StringReader(input);
            var stdout = new StringWriter();
            try
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
                // The program's entry point, App.Main (App is a WPF Application, which the tests don't compile against).
                return (int)typeof(CommandLineHandler).Assembly.EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetIn(oldIn);
                Console.SetOut(oldOut);
                output = stdout.ToString();
                unread = stdin.ReadToEnd();
            }
        }

        [Fact]
        public void TheSignInIsRefusedAtTheAccountManagersCallerCheck()
        {
            string output, unread;
            Assert.Equal(4, Run("client-code\n", out output, out unread, "--verbose", "--locale", "2052"));
            Assert.Equal(
                "Command line input: --verbose --locale 2052" + Environment.NewLine +
                "Error code: (4) UAU binaries could not be found or loaded." + Environment.NewLine, output);

            // What refused it: no assembly here carries a key that the account manager accepts.
            Assert.Throws<SecurityException>(() => new AccountService());
        }

        [Fact]
        public void EachFailureEndsWithItsOwnExitCode()
        {
            string output, unread;

            // The arguments are checked before the client code is read.
            Assert.Equal(2, Run("client-code\n", out output, out unread, "--verbose", "--silent"));
            Assert.Equal("client-code\n", unread);
            Assert.Equal(3, Run("client-code\n", out output, out unread, "--locale", "1033"));
            Assert.Equal("client-code\n", unread);

            Assert.Equal(6, Run(" \n", out output, out unread));
            Assert.Equal(6, Run(string.Empty, out output, out unread));
        }
    }
}
