using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// User defined tag refnum types
    /// </summary>
    public class UserDefinedTagRefnumType : UserDefinedBaseRefnumType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // User-defined tag refnums dispatch to their own callback.
            visitor.VisitUserDefinedTagRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's tag refnum result.
            return visitor.VisitUserDefinedTagRefnumType(this);
        }

        /// <summary>
        /// Returns the namespace of a qualified name identifier referring to this type reference.
        /// </summary>
        protected override string RefnumKindNamespace
        {
            // This must differ from "UDRefnum" and "UDTagFlattenRefnum" so that qualified names
            // stay distinct.
            get { return "UDTagRefnum"; }
        }
    }
}
