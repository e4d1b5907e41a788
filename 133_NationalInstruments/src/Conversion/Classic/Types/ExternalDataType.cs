using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Describes the type of various cryptic internal LabVIEW data types.
    /// </summary>
    public class ExternalDataType : BaseType
    {
        /// <summary>
        /// Type representing whether this external data type is a Handle, private structure, or other object.
        /// </summary>
        public ExternalDataTypeCode TypeCode { get; set; }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Overriding here makes the visitor see this class. TypeCode is left for the visitor
            // to inspect.
            visitor.VisitExternalDataType(this);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            // This is the value-returning form of the same dispatch.
            return visitor.VisitExternalDataType(this);
        }
    }
}
