using System.ComponentModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Static card image resources for the System Diagram plugin.
    /// </summary>
    internal static class SystemDiagramSourceModelCardImages
    {
        /// <summary>
        /// Local clock Target card image resource uri.
        /// </summary>
        public static readonly string TargetCardClockLocal = ResourceInfo.Prefix + ("/TargetCardClockLocal_96.xml");

        /// <summary>
        /// Provides names of the public symbols contained in this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            /// <summary>
            /// The location in the Source Model document tree for the image resources, including the assembly name. 
            /// </summary>
            // CodeQualityRules: BadConstantSuffixName
            public const string Prefix = "SystemDiagram/Design/Images/Cards";
        }
    }
}
