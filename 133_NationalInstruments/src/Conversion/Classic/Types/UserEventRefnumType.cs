using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.DataValues;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// User event refnum type.
    /// </summary>
    public class UserEventRefnumType : ContainerRefnumType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // User event refnums are container refnums with their own callback.
            visitor.VisitUserEventRefnumType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form returns the visitor's user event refnum result.
            return visitor.VisitUserEventRefnumType(this);
        }
    }
}
