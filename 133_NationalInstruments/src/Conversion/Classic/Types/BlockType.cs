using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Block class that creates an exactly sized block of memory. No grow no shrink.
    /// If it appears in the heap it should appear in a java or json file as pretty print
    /// information. If it appears as a type the functionality is not exposed in VSWEII.
    /// Multi-element type, not implemented in VSWEII
    /// R & P
    /// C: (2){Block ...} pretty print
    /// P: (Block ...) Appears in Heaps.
    /// </summary>
    public class BlockType : SizedBlockType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Sized blocks have their own visit method, distinct from AlignedBlockType's, even
            // though both share SizedBlockType.
            visitor.VisitBlockType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitBlockType(this);
        }
    }
}
#pragma warning restore 618
