using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// ComponentRoot used for non-documenting component docs.
    /// </summary>
    public sealed class NullComponentRoot : ComponentRoot
    {
        /// <summary>
        /// No data is added beyond the base root; this type marks a document that does not document
        /// a component.
        /// </summary>
        private NullComponentRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, targetedPlatform)
        {

        }

        /// <summary>
        /// All state lives in the base class, so the base copy constructor is enough to copy it.
        /// </summary>
        private NullComponentRoot(NullComponentRoot nullComponentRootToCopy, NodeCopyInfo copyInfo) : base(nullComponentRootToCopy, copyInfo)
        {

        }

        /// <summary>
        /// Create an instance of the NullComponentRoot.
        /// </summary>
        /// <param name="dfirRoot">top level dfir root.</param>
        /// <param name="targetedPlatform">the targeted platform</param>
        /// <returns>an instance of NullComponentRoot</returns>
        public static NullComponentRoot Create(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // This factory gives non-documenting docs a root object, so callers can read component
            // fields without a null check.
            return new NullComponentRoot(dfirRoot, targetedPlatform);
        }

        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new NullComponentRoot(this, copyInfo);
        }
    }
}
