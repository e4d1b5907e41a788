namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Completion and error codes of the native VISA library (the VISA specification's values). Negative
    /// codes are errors; any code the library returns converts to this type by cast.
    /// </summary>
    public enum VisaStatusCode
    {
        Success = 0,
        SuccessMaxCountRead = 0x3FFF0006
    }
}
