using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Poly VI
    /// </summary>
    public class PolyVIType : BaseType
    {
        /// <summary>
        /// The last modified time stamp of the polyVI.
        /// </summary>
        public uint TimeStamp { get; set; }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // TimeStamp is carried on the node itself, and visitors read it from the instance
            // passed here.
            visitor.VisitPolyVIType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's poly VI result.
            return visitor.VisitPolyVIType(this);
        }
    }
}
