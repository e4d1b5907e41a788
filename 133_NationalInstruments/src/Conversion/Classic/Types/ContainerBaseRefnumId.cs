using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Base class for data log refnums and waveform chart refnums.
    /// </summary>
    public class ContainerBaseRefnumId : RefnumID
    {
        private BaseType subType;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ContainerBaseRefnumId()
        {
        }

        /// <summary>
        /// The sub item type of the refnum. For example a refnum to a waveform chart
        /// contains the type of the elements.
        /// </summary>
        public BaseType SubType
        {
            get
            {
                // Null until set; the container refnum type returns whatever is stored here.
                return this.subType;
            }

            set
            {
                this.subType = value;
            }
        }
    }
}
#pragma warning restore 618
