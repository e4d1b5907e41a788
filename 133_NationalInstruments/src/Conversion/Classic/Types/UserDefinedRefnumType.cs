using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// A user-defined refnum type
    /// </summary>
    public class UserDefinedRefnumType : UserDefinedBaseRefnumType
    {
        #region Implement Visitor Pattern

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // User-defined refnums dispatch to their own callback, separate from the tag and
            // tag-flatten variants.
            visitor.VisitUserDefinedRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's user-defined refnum result.
            return visitor.VisitUserDefinedRefnumType(this);
        }

        /// <summary>
        /// Returns the namespace of a qualified name identifier referring to this type reference.
        /// </summary>
        protected override string RefnumKindNamespace
        {
            // This prefix tells user-defined refnums apart from the tag variants ("UDTagRefnum"
            // and "UDTagFlattenRefnum") in qualified names, so each must stay unique.
            get { return "UDRefnum"; }
        }
        #endregion
    }
}
