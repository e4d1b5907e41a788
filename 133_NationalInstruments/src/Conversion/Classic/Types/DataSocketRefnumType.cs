using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
#pragma warning disable 618
    // Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

    /// <summary>
    /// Data Socket Refnum type.
    /// </summary>
    public class DataSocketRefnumType : SimpleRefnumType
#pragma warning restore 618
    {
        /// <inheritdoc />
#pragma warning disable 618
        // Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Data socket refnums are told apart only by this visit method.
            visitor.VisitDataSocketRefnumType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitDataSocketRefnumType(this);
        }
    }
#pragma warning restore 618
}
#pragma warning restore 618
