namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// CStrings are null terminated character buffers allowing interop with VIs that
    /// interact with null terminated CStrings. There is no underlying array type
    /// representation, these character buffers are expected to contain a single
    /// null character at the end and will not contain any nulls before that.
    /// </summary>
    public class CStringType : BaseType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(Restricted.LabVIEW.Conversion.Classic.Types.IBaseTypeVisitor visitor)
        {
            // C strings visit their own method and are not handled as arrays.
            visitor.VisitCStringType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(Restricted.LabVIEW.Conversion.Classic.Types.IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitCStringType(this);
        }
    }
}
