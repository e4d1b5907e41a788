using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// If it appears in the heap it should appear in a java or json file as pretty print
    /// information. If it appears as a type the functionality is not exposed in VSWEII.
    /// Patch used (2) with /Block as a way of declaring (2){Block ...}
    /// </summary>
    public class BlockContainerType : SingleContainerType
    {
        /// <inheritdoc />
        public override void AcceptVisitor(IBaseTypeVisitor visitor)
        {
            // Dispatches to the block-container visit method, separate from the visit methods for
            // other SingleContainerType subclasses.
            visitor.VisitBlockContainerType(this);
        }

        /// <inheritdoc />
        public override T AcceptVisitor<T>(IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitBlockContainerType(this);
        }
    }
}
#pragma warning restore 618
