using System.Xml.Linq;

namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Represents a component that can be built into an executable or a dynamic-link library.
    /// </summary>
    public abstract class BuildableComponentRoot : ComponentRoot
    {
        /// <summary>
        /// Gets or sets the file version information.
        /// </summary>
        public FileVersionInformation FileVersionInformation { get; set; }

        /// <summary>
        /// Gets or sets the component output directory.
        /// </summary>
        public string ComponentOutputDirectory { get; set; }

        /// <summary>
        /// Gets or sets the component file name.
        /// </summary>
        public string ComponentFileName { get; set; }

        /// <summary>
        /// Gets or sets the relative path to the icon file.
        /// </summary>
        public string IconFileRelativePath { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to enable debugging.
        /// </summary>
        public bool EnableDebugging { get; set; }

        /// <summary>
        /// Create a new instance of the BuildableComponentRoot class.
        /// </summary>
        /// <param name="dfirRoot">The DfirRoot instance that owns this instance.</param>
        /// <param name="targetedPlatform">The component's targeted platform name.</param>
        protected BuildableComponentRoot(DfirRoot dfirRoot, XName targetedPlatform) : base(dfirRoot, targetedPlatform)
        {
            // Output directory and file name stay null until set; the icon path starts empty, not
            // null.
            FileVersionInformation = new FileVersionInformation();
            IconFileRelativePath = string.Empty;
        }
        
        /// <summary>
        /// Constructs an instance from an existing node.
        /// </summary>
        /// <param name="buildableComponentRoot">The node instance to copy.</param>
        /// <param name="copyInfo">The node copy info.</param>
        protected BuildableComponentRoot(BuildableComponentRoot buildableComponentRoot, NodeCopyInfo copyInfo) : base(buildableComponentRoot, copyInfo)
        {
            ComponentOutputDirectory = buildableComponentRoot.ComponentOutputDirectory;
            ComponentFileName = buildableComponentRoot.ComponentFileName;
            // The copy shares the same version information object with the source, so a change to
            // it shows in both.
            FileVersionInformation = buildableComponentRoot.FileVersionInformation;
            IconFileRelativePath = buildableComponentRoot.IconFileRelativePath;
            EnableDebugging = buildableComponentRoot.EnableDebugging;
        }
    }
}
