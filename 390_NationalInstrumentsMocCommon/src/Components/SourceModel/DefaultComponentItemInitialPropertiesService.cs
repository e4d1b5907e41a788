using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// An <see cref="ComponentItemInitialPropertiesService"/> that Exports/TopLevels labview VIs
    /// that are direct kids of the Component.
    /// </summary>
    public class DefaultComponentItemInitialPropertiesService : ComponentItemInitialPropertiesService
    {
        /// <inheritdoc />
        public override bool ShouldSetExported(NationalInstruments.SourceModel.Envoys.Envoy envoy, IComponentSubtype componentSubtype)
        {
            // Only library subtypes mark items exported, and only for model types the subtype
            // allows to export.
            return CanSetItemPropertiesOnEnvoy(envoy) &&
                   componentSubtype.ComponentType == ComponentType.Library && // Default Component is a Library
                   componentSubtype.CanBeExported(envoy.OverridingModelDefinitionType);
        }

        /// <inheritdoc />
        public override bool ShouldSetTopLevel(NationalInstruments.SourceModel.Envoys.Envoy envoy, ComponentDefinition componentDefinition)
        {
            // Top level is set only in applications, and only when this envoy is the sole source
            // file there; All is also true when there are none.
            return CanSetItemPropertiesOnEnvoy(envoy) &&
                   componentDefinition.ComponentType == ComponentType.Application &&
                   componentDefinition.GetDescendantSourceFileEnvoys().All(e => e == envoy);
        }

        /// <summary>
        /// Shared gate for both properties: rejects non-file, palette, unowned and
        /// default-component envoys, and those outside the root namespace.
        /// </summary>
        private static bool CanSetItemPropertiesOnEnvoy(Envoy envoy)
        {
            // Only Referenced Files
            if (!envoy.IsReferencedFileEnvoy())
            {
                return false;
            }

            // Ignore palette documents
            if (envoy.OverridingModelDefinitionType ==
                (BindingKeyword)"NationalInstruments.SourceModel.PaletteDocument" ||
                // MMI Mode Palettes are not EXPORTED or Top Level
                envoy.OverridingModelDefinitionType == (BindingKeyword)ModesPaletteDocumentType.ModelDefinitionTypeString)
            {
                return false;
            }

            // Must have an owning Component Envoy
            var owningComponentEnvoy = envoy.GetOwningComponentDefinitionEnvoy();
            if (owningComponentEnvoy == null)
            {
                return false;
            }

            // No properties for the Default Component
            var componentDefinition = owningComponentEnvoy.GetAssociatedComponentDefinition();
            // The default component gets no initial properties.
            if (componentDefinition.Name == DefaultComponentHelpers.DefaultComponentName)
            {
                return false;
            }

            // Only usable if BDS is not Serialized (i.e. Only for top level files).
            if (componentDefinition.RootNamespace == null) return false;
            // Only envoys under the component's root namespace qualify, which limits this to top
            // level files.
            if (!((Element)componentDefinition.RootNamespace).IsAncestorOf(envoy)) return false;
            return true;
        }
    }
}
