using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SharedResourceCollections.SourceModel
{
    /// <summary>
    /// Service factory that allows for us to customize the project item. In this case, we are providing the icon for SRC in the project tree.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("SharedResourceCollection")]
    internal class SharedResourceCollectionProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // All other project-item behaviour is inherited from the source-file-reference default
            // service; only the icon differs.
            return new SharedResourceCollectionProjectItemInfoService();
        }

        /// <summary>
        /// IProjectItemInfo service.
        /// </summary>
        private class SharedResourceCollectionProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
        {
            /// <inheritdoc />
            public override PlatformImage Icon
            {
                get
                {
                    // The image is loaded on every get with no caching here, and the path is
                    // resolved relative to this type's assembly.
                    return ResourceHelpers.LoadImage(typeof(SharedResourceCollectionProjectItemInfoService), "SharedResourceCollections/Design/Images/ResourceDocument_16.png");
                }
            }
        }
    }
}
