using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a ContainerRefnum identifier
    /// </summary>
    public class ContainerRefnumID : ContainerBaseRefnumId
    {
    }
}
#pragma warning restore 618
