using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes a menu reference.
    /// </summary>
    public class MenuRefnumType : SimpleRefnumType
    {
        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">Classic flavor visitor that will visit this type.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see MenuRefnumType rather than its base.
            visitor.VisitMenuRefnumType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <typeparam name="T">Extra double dispatch argument for the visitor</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns>Extra single dispatch result for the visitor</returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitMenuRefnumType(this);
        }
    }
}
