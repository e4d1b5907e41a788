using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Class IMAQRefnumType
    /// </summary>
    public class IMAQRefnumType : IORefnumType
    {
        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see IMAQRefnumType rather than IORefnumType.
            visitor.VisitIMAQRefnumType(this);
        }

        /// <summary>
        /// Accepts the specified classic type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitIMAQRefnumType(this);
        }

        /// <inheritdoc/>
        protected override string RefnumKindNamespace => "IMAQRefnum";
    }
}
