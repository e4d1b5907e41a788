/*
 * Supplies the project-explorer item info for items whose model definition type is
 * "SharedResourceCollection". The factory creates a service that keeps the default
 * source-file-reference behavior and replaces only the icon, a 16-pixel image loaded from this
 * assembly's resources.
 */
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("SharedResourceCollection")]
    internal class SharedResourceCollectionProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SharedResourceCollectionProjectItemInfoService();
        }

        private class SharedResourceCollectionProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
        {
            public override PlatformImage Icon
            {
                get
                {
                    // The bitmap is loaded on every read of Icon, because nothing here caches it.
                    return ResourceHelpers.LoadBitmapImage(typeof(SharedResourceCollectionProjectItemInfoService),
                        "SharedResourceCollections/Design/Images/ResourceDocument_16.png");
                }
            }
        }
    }
}
