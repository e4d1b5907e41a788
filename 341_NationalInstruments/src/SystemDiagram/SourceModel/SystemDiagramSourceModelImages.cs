/*
 * Holds resource paths for source-model images, each built from one shared diagram image prefix.
 */
using System.ComponentModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal static class SystemDiagramSourceModelImages
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            public const string Prefix = "SystemDiagram/Design/Images/Diagram";
        }

        /// <summary>
        /// Resolves to the prefix followed by "/PartsView_UnknownModules24x24.xml".
        /// </summary>
        public static readonly string UnknownModule = ResourceInfo.Prefix + "/PartsView_UnknownModules24x24.xml";
    }
}
