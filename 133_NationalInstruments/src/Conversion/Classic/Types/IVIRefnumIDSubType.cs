namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores a subtype of an IVI extended error ID for an IVI refnum type
    /// </summary>
    public class IVIRefnumIDSubType
    {
        /// <summary>
        /// The LabVIEW code that this subtype is applicable for
        /// </summary>
        public short SubType { get; set; }
        /// <summary>
        /// The corresponding ID for the subtype
        /// </summary>
        public RefnumID RefnumID { get; set; }
    }
}
