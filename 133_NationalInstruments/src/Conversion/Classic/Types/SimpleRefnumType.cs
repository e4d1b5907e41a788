using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Simple Refnum types.
    /// </summary>
    public class SimpleRefnumType : RefnumType
    {
        #region Implement Visitor Pattern

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Subclasses override this, so the method is reached only for plain SimpleRefnumType
            // instances or for subclasses that do not override it.
            visitor.VisitSimpleRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form applies the same rule as the void form above.
            return visitor.VisitSimpleRefnumType(this);
        }
        #endregion
    }
}
