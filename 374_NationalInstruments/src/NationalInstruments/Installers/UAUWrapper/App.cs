/*
 * Runs the tool once from the command line. It parses the arguments, reads the client code as a
 * single line from standard input, and has the wrapper print the user's profile id and access
 * token. Any exception becomes the process exit code: wrapper exceptions supply their own code,
 * and other exceptions supply their HResult. When the verbose flag was parsed, the final code and
 * message are also printed.
 */
using System;

using NationalInstruments.Installers.UAUWrapper.Exceptions;

namespace NationalInstruments.Installers.UAUWrapper
{
    public class App : System.Windows.Application
    {
        private static App _appInstance = new App();
        private static int _exitCode = 0;
        private static string _exitCodeMessage = "Success";

        private CommandLineHandler _commandLineHandler = null;
        private UAUWrapper _uauWrapper = null;
        public string ClientCode { get; private set; }

        [STAThread]
        public static int Main(string[] args)
        {

            try
            {
                _appInstance._commandLineHandler = new CommandLineHandler(args);

                // Read client code from standard input
                _appInstance.ClientCode = Console.In.ReadLine();

                if (String.IsNullOrWhiteSpace(_appInstance.ClientCode))
                {
                    throw new MissingClientCode();
                }

                _appInstance._uauWrapper = new UAUWrapper(_appInstance._commandLineHandler, _appInstance.ClientCode);

                _appInstance._uauWrapper.OutputUserProfileId();
            }
            catch (UAUWrapperException e)
            {
                _exitCode = e.ExitCode;
                _exitCodeMessage = e.Message;
            }
            catch (Exception e)
            {
                // A zero HResult is replaced by -1 so that a failure is never reported as exit
                // code 0, which means success.
                _exitCode = e.HResult == 0 ? -1 : e.HResult;
                _exitCodeMessage = e.Message;
            }

            // If argument parsing threw, the handler was never assigned, so no summary is printed
            // even when verbose was requested.
            if (_appInstance?._commandLineHandler?.Verbose == true)
            {
                Console.WriteLine($"Error code: ({_exitCode}) {_exitCodeMessage}");
            }

            return _exitCode;
        }
    }
}
