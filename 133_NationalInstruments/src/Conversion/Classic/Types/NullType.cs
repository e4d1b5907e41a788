using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents the null type.
    /// </summary>
    public class NullType : BaseType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // The null type still takes part in visiting, so visitors must handle it.
            visitor.VisitNullType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitNullType(this);
        }
    }
}
#pragma warning restore 618
