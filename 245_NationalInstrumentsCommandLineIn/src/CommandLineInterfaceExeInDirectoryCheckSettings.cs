/*
 * Holds the regex and error message that CheckForExeInSameDirectory uses to require a matching
 * executable beside the application. The constructor checks that both are non-null and non-empty,
 * so an empty pattern cannot match every file.
 */
using NationalInstruments;

namespace NationalInstruments.CommandLineInterface
{
    public class CommandLineInterfaceExeInDirectoryCheckSettings
    {
        public string RegexForExeThatMustBeInSameDirectory { get; }

        public string ErrorString { get; }

        public CommandLineInterfaceExeInDirectoryCheckSettings(string regexForExeThatMustBeInSameDirectory, string errorString)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(regexForExeThatMustBeInSameDirectory, nameof(regexForExeThatMustBeInSameDirectory));
            Verifier.VerifyArgumentIsNotNullOrEmpty(errorString, nameof(errorString));

            RegexForExeThatMustBeInSameDirectory = regexForExeThatMustBeInSameDirectory;
            ErrorString = errorString;
        }
    }
}
