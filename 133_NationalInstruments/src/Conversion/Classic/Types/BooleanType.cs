using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Boolean type with LabVIEW visibility.
    /// </summary>
    public class BooleanType : BaseType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Dispatches booleans to their own visit method; IsErrorClusterType also tests for
            // this type by class.
            visitor.VisitBooleanType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitBooleanType(this);
        }
    }
}
#pragma warning restore 618
