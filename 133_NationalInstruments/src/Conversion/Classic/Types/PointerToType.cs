using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Pointer To
    /// </summary>
    public class PointerToType : SingleContainerType
    {
        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // The callback is named VisitPointerToCodeType, not VisitPointerToType; a visitor must
            // implement that name for this class.
            visitor.VisitPointerToCodeType(this);
        }

        /// <summary>
        /// Pattern to implement type visitors
        /// </summary>
        /// <typeparam name="T">Visitor return type</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>result of visiting this object type</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // The generic form uses the same differently named callback as the void form.
            return visitor.VisitPointerToCodeType(this);
        }
    }
}
