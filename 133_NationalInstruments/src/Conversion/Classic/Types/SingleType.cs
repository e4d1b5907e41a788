using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Single (floating point)
    /// </summary>
    public class SingleType : NumberType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Single-precision floats dispatch to their own callback.
            visitor.VisitSingleType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's single-precision result.
            return visitor.VisitSingleType(this);
        }

        /// <summary>
        /// Gets the qualified name identifier string
        /// </summary>
        internal override string QualifiedNameIdentifier
        {
            // "SGL" is the short name this type contributes when a qualified name is built for a
            // number type.
            get { return "SGL"; }
        }
    }
}
