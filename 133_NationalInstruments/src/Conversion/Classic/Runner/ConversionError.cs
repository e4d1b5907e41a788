/*
 * Lists the results a conversion can report; NoError is zero, so a default value means no error.
 */
namespace NationalInstruments.Conversion.Classic.Runner
{
    public enum ConversionError
    {
        NoError = 0,
        CorruptFile,
        FileNotFound,
        FileNotFoundInLLB,
        UnsupportedVersion,
        NonconvertibleFile,
        PasswordProtected,
        UnexpectedError,
        MD5SupportRequired
    }
}
