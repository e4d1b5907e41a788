#pragma warning disable 618
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Cx320, 160 bits per component
    /// </summary>
    public class ComplexExtendedType : NumberType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitComplexExtendedType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitComplexExtendedType(this);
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
                // Identifier code for the extended complex type; must stay distinct from the other
                // numeric codes.
                return "CXT";
            }
        }
    }
}
#pragma warning restore 618
