namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a SpecifyFontFileAndPushIntoDllRequest.
    /// </summary>
    public class SpecifyFontFileAndPushIntoDllResponse : FontPushedIntoDllResponse
    {
    }
}
