namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores a .NET refnum ID.
    /// </summary>
    public class DotNetRefnumID : RefnumID
    {
        /// <summary>
        /// Fully qualified name of the .NET type.
        /// </summary>
        public string FullyQualifiedName { get; set; }
    }
}
