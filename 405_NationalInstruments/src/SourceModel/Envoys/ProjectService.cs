using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Implementation of the <see cref="IProjectService" /> interface that will handle resilence to
    /// the IProjectService aspects of the IProjectServiceFactory.
    /// </summary>
    public class ProjectService : IProjectService
    {
        /// <summary>
        /// Helper routine for use with <see cref="IProjectServiceFactory.BindToEnvoy"/> or <see cref="IProjectService.VerifyBinding"/>
        /// </summary>
        /// <param name="exportMetadata">The metadata of the exported type (generally used by BindToEnvoy)</param>
        /// <param name="interfaceType">The interface type for which binding verification is required (generally used by VerifyBinding)</param>
        /// <returns>bool</returns>
        public static bool ProvidesInterface(
            IDictionary<string, object> exportMetadata,
            System.Type interfaceType)
        {
            // The key is the property name ProvidedInterface, matching the metadata name produced
            // by the export attribute.
            var metadataKey = LocalizationHelpers.NotLocalized(nameof(IProjectServiceMetadataView.ProvidedInterface));
            object unpackedInterfaceNames;
            if (exportMetadata.TryGetValue(metadataKey, out unpackedInterfaceNames))
            {
                // A missing key or a value that is not a collection of strings both give false.
                var value = unpackedInterfaceNames as IEnumerable<string>;
                // Matches on the full type name, which is case sensitive.
                if (value != null)
                { return value.Contains(interfaceType.FullName); }
            }

            return false;
        }

        /// <summary>
        /// The envoy that is associated with this ProjectService.
        /// </summary>
        public Envoy AssociatedItem { get; private set; }

        /// <summary>
        /// Called when a project service is instantiated and the <see cref="Envoy"/>
        /// as passed as the <paramref name="associatedItem"/>.
        /// </summary>
        /// <param name="associatedItem">The <see cref="Envoy"/> the service was created for.</param>
        public virtual void Attach(Envoy associatedItem)
        {
            // Set before any other callback, and subclasses that override this must call it.
            AssociatedItem = associatedItem;
        }

        /// <summary>
        /// Called when a request has been made to detach the project service from the owning Envoy.
        /// </summary>
        public virtual void Detaching()
        { }

        /// <summary>
        /// Called when an envoy is released and the service should release the links of the envoy and any 
        /// references the service is holding true.
        /// </summary>
        public virtual void Detach()
        {
            // AssociatedItem is null after this, so members that use it must not be called
            // afterwards.
            AssociatedItem = null;
        }

        /// <summary>
        /// Called when a project is going to be persisted within the container.
        /// </summary>
        public virtual Task OnProjectSaveAsync()
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Called with sufficient notification that the Project Services should release
        /// any resource handles held and become disposable via <see cref="Detach"/> if possible.
        /// </summary>
        public virtual void OnProjectClose()
        { }
    }
}
