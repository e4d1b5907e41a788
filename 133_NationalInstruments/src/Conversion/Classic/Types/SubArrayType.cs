using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// SubArray
    /// </summary>
    public class SubArrayType : ArrayType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Sub-arrays dispatch to their own callback and never to the array callback.
            visitor.VisitSubArrayType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's sub-array result.
            return visitor.VisitSubArrayType(this);
        }
    }
}
