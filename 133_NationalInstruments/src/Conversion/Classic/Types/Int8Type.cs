using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of a 8-bit integer (I8)
    /// </summary>
    public class Int8Type : NumberType
    {
        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see Int8Type rather than the NumberType base.
            visitor.VisitInt8Type(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch, targeting the same visitor
            // member.
            return visitor.VisitInt8Type(this);
        }

        /// <summary>
        /// Identifier for Classic Command Generation Type Qualified Name
        /// </summary>
        internal override string QualifiedNameIdentifier => "I8";
    }
}
