using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Envoy service factory for image management.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ImageManagementEnvoyService))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindOnLoaded]
    internal sealed class ImageManagementEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Factory function to create this service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new ImageManagementEnvoyService();
        }

        /// <summary>
        /// Envoy service for image management.
        /// </summary>
        private sealed class ImageManagementEnvoyService : EnvoyService
        {
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                base.OnAttached(associatedEnvoy);

                // Create the whole media folder for changes to images in run/debug mode
                ImagePersistenceManager.TryCreateImageMediaFolder(AssociatedEnvoy.Project, out _);
            }

            protected override Task OnProjectSaveAsync(Envoy associatedEnvoy)
            {
                // Image persistence information is refreshed on each project save, and the save
                // awaits this task.
                return ImagePersistenceManager.UpdateImagePersistenceInformationAsync(AssociatedEnvoy.Project);
            }

            protected override Task OnProjectCloseAsync(Envoy associatedEnvoy)
            {
                // Unused images are pruned when the project closes, before the base close logic
                // runs; this happens synchronously and its outcome is ignored.
                ImagePersistenceManager.TryDeleteUnusedImages(AssociatedEnvoy.Project);

                return base.OnProjectCloseAsync(associatedEnvoy);
            }
        }
    }
}
