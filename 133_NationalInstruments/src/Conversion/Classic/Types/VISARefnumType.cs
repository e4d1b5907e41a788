using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// VISA Refnum
    /// </summary>
    public class VISARefnumType : IORefnumType
    {
        /// <summary>
        /// Gets the namespace of this type reference
        /// </summary>
        public override string TypeNamespace
        {
            // VISA overrides the type namespace with "Visa", which is separate from the
            // "VISARefnum" kind namespace below.
            get { return "Visa"; }
        }

        #region Implement Visitor Pattern

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // VISA refnums dispatch to their own callback.
            visitor.VisitVISARefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's VISA refnum result.
            return visitor.VisitVISARefnumType(this);
        }

        /// <summary>
        /// Returns the namespace of a qualified name identifier referring to this type reference.
        /// </summary>
        protected override string RefnumKindNamespace
        {
            // This must stay distinct from "IVIRefnum" so the two I/O refnum kinds do not share
            // names.
            get { return "VISARefnum"; }
        }
        #endregion
    }
}
