using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// An IVI Refnum Type
    /// </summary>
    public class IVIRefnumType : IORefnumType
    {
        /// <summary>
        /// The refnum is for an implementation of several VISA/GPIB/VXI classes
        /// are are well-known.  The "subtype" field of the refnum type describes
        /// which of these classes are applicable.
        /// </summary>
        public List<IVIRefnumIDSubType> SubTypes => (Identifier as IVIRefnumID).SubTypes;

        #region Implement Visitor Pattern

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // IVI refnums dispatch to their own callback, not to VisitVISARefnumType, even though
            // both derive from IORefnumType.
            visitor.VisitIVIRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's IVI refnum result.
            return visitor.VisitIVIRefnumType(this);
        }

        /// <summary>
        /// Returns the namespace of a qualified name identifier referring to this type reference.
        /// </summary>
        protected override string RefnumKindNamespace
        {
            // SubTypes above casts Identifier with `as` and then dereferences it, so a null or
            // non-IVI identifier throws there; this prefix has no such dependency.
            get { return "IVIRefnum"; }
        }
        #endregion
    }
}
