using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.DataValues;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Occurrence Refnum
    /// </summary>
    public class OccurrenceRefnumType : SimpleRefnumType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // The non-generic visitor gets the occurrence-specific callback rather than
            // VisitSimpleRefnumType, so a visitor can tell occurrences apart from other simple
            // refnums.
            visitor.VisitOccurrenceRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This returns the visitor's result for the occurrence case and never falls back to
            // the base simple-refnum handler.
            return visitor.VisitOccurrenceRefnumType(this);
        }
    }
}
