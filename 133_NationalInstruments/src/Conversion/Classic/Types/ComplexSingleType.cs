using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Cx64, 32 bits per component
    /// </summary>
    public class ComplexSingleType : NumberType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitComplexSingleType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitComplexSingleType(this);
        }

        /// <summary>
        /// Gets the qualified name identifier.
        /// </summary>
        /// <value>
        /// The qualified name identifier.
        /// </value>
        internal override string QualifiedNameIdentifier
        {
            get
            {
                // Identifier code for the single complex type; must stay distinct from CDB and
                // CXT.
                return "CSG";
            }
        }
    }
}
#pragma warning restore 618
