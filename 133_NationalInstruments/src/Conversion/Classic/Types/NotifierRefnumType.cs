using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Type of notifier refnum
    /// </summary>
    public class NotifierRefnumType : ContainerRefnumType
    {
        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">Classic flavor visitor that will visit this type.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see NotifierRefnumType rather than
            // ContainerRefnumType.
            visitor.VisitNotifierRefnumType(this);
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
            return visitor.VisitNotifierRefnumType(this);
        }
    }
}
