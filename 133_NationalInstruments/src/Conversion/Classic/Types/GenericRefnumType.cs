using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents the type of a reference, but one where we don't know the source of the data.
    /// 
    /// This also corresponds to null refnums.
    /// </summary>
    public class GenericRefnumType : SimpleRefnumType
    {
        /// <summary>
        /// Double dispatch.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see the generic refnum class rather than its base.
            visitor.VisitGenericRefnumType(this);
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
            return visitor.VisitGenericRefnumType(this);
        }
    }
}
