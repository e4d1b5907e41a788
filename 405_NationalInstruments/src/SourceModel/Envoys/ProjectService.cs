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
    /// <remarks>
    /// A project service is an envoy service: its factory is exported as an envoy service factory (the generated
    /// composition cache of this assembly exports them so) and the envoy binds it with its other services.
    /// </remarks>
    public class ProjectService : EnvoyService, IProjectService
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
        public Envoy AssociatedItem => AssociatedEnvoy;

        /// <summary>
        /// Called when a project service is instantiated and the <see cref="Envoy"/>
        /// as passed as the <paramref name="associatedItem"/>.
        /// </summary>
        /// <param name="associatedItem">The <see cref="Envoy"/> the service was created for.</param>
        public override void Attach(Envoy associatedItem)
        {
            // Set before any other callback, and subclasses that override this must call it.
            base.Attach(associatedItem);
        }

        /// <summary>
        /// Called with sufficient notification that the Project Services should release
        /// any resource handles held and become disposable via <see cref="EnvoyService.Detach"/> if possible.
        /// </summary>
        public virtual void OnProjectClose()
        { }
    }
}
