using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of a 32-bit integer (I32)
    /// </summary>
    public class Int32Type : NumberType
    {
        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see Int32Type rather than the NumberType base.
            visitor.VisitInt32Type(this);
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
            return visitor.VisitInt32Type(this);
        }

        /// <summary>
        /// Identifier for Classic Command Generation Type Qualified Name
        /// </summary>
        internal override string QualifiedNameIdentifier => "I32";
    }
}
