#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Cx128 (and older like Cx80), 64 bits per component
    /// </summary>
    public class ComplexDoubleType : NumberType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            visitor.VisitComplexDoubleType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitComplexDoubleType(this);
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
                // Short code used to identify this numeric type in qualified names; changing it
                // changes every name derived from it.
                return "CDB";
            }
        }
    }
}
#pragma warning restore 618
