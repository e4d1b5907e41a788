using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Defines the Identifier for a BasicRefnumType. This class is empty as BasicRefnumType
    /// are consed and there is no data.
    /// </summary>
    public class BasicRefnumId : RefnumID
    {
        /// <summary>
        ///  Default constructor.
        /// </summary>
        public BasicRefnumId()
        {
        }
    }
}
#pragma warning restore 618
