using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of an extended precision floating point (EXT)
    /// </summary>
    public class ExtendedType : NumberType
    {
        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see ExtendedType rather than the NumberType base.
            visitor.VisitExtendedType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitExtendedType(this);
        }

        /// <summary>
        /// Identifier for Classic Command Generation Type Qualified Name
        /// </summary>
        internal override string QualifiedNameIdentifier => "EXT";
    }
}
