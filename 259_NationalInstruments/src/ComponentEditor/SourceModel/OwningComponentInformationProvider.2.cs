using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Provides the owning component information for a given envoy, cached per model
    /// </summary>
    [Export(typeof(IOwningComponentInformationProvider))]
    internal sealed class OwningComponentInformationProvider : IOwningComponentInformationProvider
    {
        /// <summary>
        /// Returns the <see cref="OwningComponentInformation" /> for the given envoy.
        /// </summary>
        /// <remarks>
        /// <para>For referenced component libraries, this will return
        /// <see cref="OwningComponentInformation.ReferencedComponent" />.</para>
        /// <para>For source libraries, this will return
        /// <see cref="OwningComponentInformation.IsSourceLibraryComponent" /> set to <see langword="true" />,
        /// along with information about that library.</para>
        /// <para>For top-level components, this information will return
        /// <see cref="OwningComponentInformation.IsSourceLibraryComponent" /> set to <see langword="false" />,
        /// along with information about the top level component.</para>
        /// </remarks>
        /// <param name="envoy">Envoy requesting owning component information.</param>
        /// <returns>Owning component information.</returns>
        public OwningComponentInformation GetOwningComponentInformation(Envoy envoy)
        {
            // Throws for a null envoy.
            Verifier.VerifyArgumentIsNotNull(envoy, nameof(envoy));

            // Anything under a repository manager definition is a referenced component, and this
            // is checked before any configuration lookup.
            if (envoy.IsUnderRepositoryManagerDefinition())
            {
                return OwningComponentInformation.ReferencedComponent;
            }

            var owningComponent = envoy.GetSelfOrOwningComponentDefinitionEnvoy();
            var owningComponentConfiguration = envoy.GetActiveComponentConfiguration();

            // Missing configuration or owning component gives Invalid. Because this comes first, a
            // referenced component without an active configuration also reports Invalid.
            if (owningComponentConfiguration == null || owningComponent == null)
            {
                return OwningComponentInformation.Invalid;
            }

            if (owningComponent.IsReferencedComponentEnvoy())
            {
                return OwningComponentInformation.ReferencedComponent;
            }

            // A source library is detected here by its subtype class, not by the "Source"
            // identifier string.
            var sourceLibrarySubType = owningComponentConfiguration.ComponentSubtype as SourceLibraryComponentSubtype;
            var isSourceLibraryComponent = sourceLibrarySubType != null;

            // The compile specification names the owning component envoy and carries its build spec.
            var compileSpecification = ComponentBuildSpecHelpers.CreateCompileSpecificationForComponent(owningComponent, true);

            return new OwningComponentInformation(isSourceLibraryComponent, compileSpecification, OwningComponentInformation.TypeOfComponent.InEdit);
        }
    }
}
