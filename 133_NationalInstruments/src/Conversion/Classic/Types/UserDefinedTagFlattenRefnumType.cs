using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// User defined tag flatten refnum type
    /// </summary>
    public class UserDefinedTagFlattenRefnumType : UserDefinedBaseRefnumType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Tag flatten refnums dispatch to their own callback.
            visitor.VisitUserDefinedTagFlattenRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's tag flatten refnum result.
            return visitor.VisitUserDefinedTagFlattenRefnumType(this);
        }

        /// <summary>
        /// Returns the namespace of a qualified name identifier referring to this type reference.
        /// </summary>
        protected override string RefnumKindNamespace
        {
            // This must differ from the other RefnumKindNamespace values so that names do not
            // collide.
            get { return "UDTagFlattenRefnum"; }
        }
    }
}
