namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// Error codes that the compiled code hands to <see cref="Error.CreateErrorFromCode"/>. The value
    /// becomes the error's code, so each keeps the number of the same error in the native runtime's
    /// codes.
    /// </summary>
    public enum RuntimeErrorCode
    {
        None = 0,
        ArgumentError = 1,
        FormatTypeMismatch = 81,
        FormatUnknownConversion = 82,
        FormatTooFewSpecifiers = 83,
        FormatTooManySpecifiers = 84,
        FormatScanError = 85,
        FormatInvalidSpecifier = 86,
        BadClassCast = 1448
    }
}
