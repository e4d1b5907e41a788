/*
 * Changes palette content for envoys bound to the default compiled target keyword. The factory
 * creates a stateless service. Its Modify method adds an exclude-if keyword for the component
 * definition model type to palette items that count as loose software. It changes the element in
 * place and returns that same instance, so every other element passes through unchanged.
 */
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Service factory to modify the contents of the component palettes to exclude some dev system items.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IModifyPaletteContent))]
    [BindsToKeyword("DefaultCompiledTarget", "http://www.ni.com/MocCommon")]
    internal class DevSystemModifyPaletteDataEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new DevSystemModifyPaletteDataEnvoyService();
        }

        private class DevSystemModifyPaletteDataEnvoyService : EnvoyService, IModifyPaletteContent
        {
            /// <inheritdoc />
            public PaletteElement Modify(PaletteElement paletteElement, Envoy paletteEnvoy, Envoy paletteItemEnvoy, string paletteName)
            {
                if (IsLooseSoftware(paletteItemEnvoy))
                {
                    paletteElement.AddExcludeIfKeywords(new[] {ComponentDefinition.ModelDefinitionTypeKeyword});
                }

                return paletteElement;
            }

            private bool IsLooseSoftware(Envoy envoy)
            {
                // An item counts as loose only when all three checks hold. It is a source file
                // reference. It is not itself a component definition. Its owning component
                // definition envoy is not a source file reference.
                return envoy.IsSourceFileReference() && !envoy.IsComponentDefinitionEnvoy() &&
                       !envoy.GetOwningComponentDefinitionEnvoy().IsSourceFileReference();
            }
        }
    }
}
