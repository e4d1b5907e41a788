/*
 * Ties image files to a system diagram project's lifecycle by attaching an envoy service to each
 * loaded system diagram definition. When the service attaches, it makes sure a ProjectMedia folder
 * exists, under a temporary root if the project has not been saved yet. Each project save moves
 * and records the images, and closing the project deletes image files that were never persisted.
 */
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    ///    Envoy service factory that handles saving, opening, and deleting images.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ImageManagementEnvoyService))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindOnLoaded]
    internal class ImageManagementEnvoyServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ImageManagementEnvoyService();
        }

        /// <summary>
        /// Envoy service that handles saving, opening, and deleting images.
        /// </summary>
        private class ImageManagementEnvoyService : EnvoyService
        {
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);
                // The success flag and folder path are discarded, so a failure to create the
                // folder does not stop the attach.
                ImagePersistenceManager.TryCreateImageMediaFolder(AssociatedEnvoy.Project, out _);
            }

            protected override Task OnProjectSaveAsync(Envoy associatedEnvoy)
            {
                // The returned task is already complete, because UpdateImagePersistenceInformation
                // does its work synchronously.
                return ImagePersistenceManager.UpdateImagePersistenceInformation(AssociatedEnvoy.Project);
            }

            protected override void OnProjectClose(Envoy associatedEnvoy)
            {
                ImagePersistenceManager.TryDeleteUnusedImages(AssociatedEnvoy.Project);
            }
        }
    }
}
