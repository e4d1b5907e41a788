namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// How to sign extend an integer value
    /// </summary>
    public enum SignExtension
    {
        /// <summary>Never</summary>
        Never,
        /// <summary>IfOutputSigned</summary>
        IfOutputSigned,
        /// <summary>Always</summary>
        Always
    }
}
