using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Timestamp
    /// </summary>
    public class TimestampType : BaseType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // WaveformType places this type as the first cluster element.
            visitor.VisitTimestampType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's timestamp result.
            return visitor.VisitTimestampType(this);
        }
    }
}
