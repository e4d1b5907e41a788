using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Represents a byte stream refnum type.
    /// </summary>
    public class ByteStreamRefnumType : SimpleRefnumType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Byte stream refnums are told apart only by class and this visit method.
            visitor.VisitByteStreamRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitByteStreamRefnumType(this);
        }
    }
}
#pragma warning restore 618
