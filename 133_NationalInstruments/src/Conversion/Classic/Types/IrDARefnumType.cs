using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of a reference to IrDA class.
    /// </summary>
    public class IrDARefnumType : SimpleRefnumType 
    {
        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see IrDARefnumType rather than its base.
            visitor.VisitIrDARefnumType(this);
        }

        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor"></param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitIrDARefnumType(this);
        }
    }
}
