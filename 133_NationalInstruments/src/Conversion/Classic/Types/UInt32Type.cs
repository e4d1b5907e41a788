using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// UInt 32
    /// </summary>
    public class UInt32Type : NumberType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Unsigned 32-bit numbers dispatch to their own callback.
            visitor.VisitUInt32Type(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's unsigned 32-bit result.
            return visitor.VisitUInt32Type(this);
        }

        /// <summary>
        /// Gets the qualified name identifier string
        /// </summary>
        internal override string QualifiedNameIdentifier
        {
            // "U32" is the short name used when a qualified name is built for this number type.
            get { return "U32"; }
        }
    }
}
