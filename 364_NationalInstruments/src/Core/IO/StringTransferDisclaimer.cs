namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// How strings cross a native call.
    /// </summary>
    public enum StringTransferDisclaimer
    {
        NotUnicodeCompliant = 0,
    }
}
