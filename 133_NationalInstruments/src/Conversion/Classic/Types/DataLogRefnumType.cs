using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a data log refnum type.
    /// </summary>
    public class DataLogRefnumType : ContainerRefnumType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overrides the container refnum dispatch so data log refnums are visited as their own
            // kind.
            visitor.VisitDataLogRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitDataLogRefnumType(this);
        }
    }
}
#pragma warning restore 618
