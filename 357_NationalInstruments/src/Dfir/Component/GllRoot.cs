using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// ComponentRoot for GLL file types. There is a one-to-one with the top level dfir root (the source).
    /// </summary>
    public sealed class GllRoot : BuildableComponentRoot
    {
        /// <summary>
        /// Construction goes through Create; the constructors are private so that every instance is
        /// made by Create or by Copy.
        /// </summary>
        private GllRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, targetedPlatform)
        {
        }

        /// <summary>
        /// IsPlugin is the only field GllRoot adds, so it must be copied here or a copied root
        /// would lose its plugin flag.
        /// </summary>
        private GllRoot(GllRoot gllRootToCopy, NodeCopyInfo copyInfo) : base(gllRootToCopy, copyInfo)
        {
            IsPlugin = gllRootToCopy.IsPlugin;
        }

        /// <summary>
        /// Create an instance of the GllRoot
        /// </summary>
        /// <param name="dfirRoot">top level dfir root</param>
        /// <param name="targetedPlatform">the targeted platform</param>
        /// <returns>an instance of GllRoot</returns>
        public static GllRoot Create(DfirRoot dfirRoot, XName targetedPlatform)
        {
            // This is a factory wrapper so every GLL root is created with the same base
            // initialization.
            return new GllRoot(dfirRoot, targetedPlatform);
        }

        /// <inheritdoc />
        public override NonDiagramNode Copy(NodeCopyInfo copyInfo)
        {
            return new GllRoot(this, copyInfo);
        }

        /// <summary>
        /// Whether or not this GLL is a plugin.
        /// </summary>
        public bool IsPlugin { get; set; }
    }
}
