using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// Defines a DFIR transform.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
    public interface IDFIRTransform
    {
        /// <summary>
        /// Executes the transform on the specified VI.
        /// </summary>
        /// <param name="dfirVI">The DFIR VI.</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "dfir", Justification = "TODO")]
        void Execute(VirtualInstrument dfirVI);
    }
}
