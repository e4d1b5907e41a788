using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// ComponentRoot for source libraries. There is a one-to-one with the top level dfir root (the source).
    /// </summary>
    public sealed class SourceLibraryComponentRoot : ComponentRoot
    {
        /// <summary>
        /// All state is inherited, and construction goes only through Create or Copy.
        /// </summary>
        private SourceLibraryComponentRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, targetedPlatform)
        {

        }

        /// <summary>
        /// The base copy constructor carries the tables, namespaces and support files for the copy.
        /// </summary>
        private SourceLibraryComponentRoot(SourceLibraryComponentRoot sourceLibraryComponentRootToCopy, NodeCopyInfo copyInfo) : base(sourceLibraryComponentRootToCopy, copyInfo)
        {

        }

        /// <summary>
        /// Create an instance of the SourceLibraryComponentRoot
        /// </summary>
        /// <param name="dfirRoot">top level dfir root</param>
        /// <param name="targetedPlatform">the targeted platform</param>
        /// <returns>an instance of SourceLibraryComponentRoot</returns>
        public static SourceLibraryComponentRoot Create(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // Each source-library document gets its own root through this factory.
            return new SourceLibraryComponentRoot(dfirRoot, targetedPlatform);
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            // Copy must return the same concrete type, or the roots would no longer match by type
            // after copying.
            return new SourceLibraryComponentRoot(this, copyInfo);
        }
    }
}
