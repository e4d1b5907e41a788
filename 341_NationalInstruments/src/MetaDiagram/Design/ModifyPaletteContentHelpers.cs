/*
 * Builds the palette element list for a piece of content by asking the content's first
 * process-backed palette provider for elements. Each element is then passed through the palette
 * modifiers offered by the envoy of the owning true target scope.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.MetaDiagram.Design
{
    internal static class ModifyPaletteContentHelpers
    {
        public static async Task<IEnumerable<PaletteElement>> GetPaletteContentAsync(this Envoy envoy,
            ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var currentEnvoy = envoy.GetOwningTrueTargetScope()?.Envoy;
            // With no owning scope or envoy, an empty modifier set is used, so elements pass
            // through unchanged.
            IEnumerable<IModifyPaletteContent> modifyProviders = currentEnvoy?.QueryService<IModifyPaletteContent>() ?? Enumerable.Empty<IModifyPaletteContent>();
            var paletteElements = new List<PaletteElement>();
            var providers = content.QueryService<IProvideProcessBackedPaletteContent>();
            var processBackedPaletteService = providers.FirstOrDefault();
            // With no provider, or content that is not rooted, the result is an empty list rather
            // than null.
            if (processBackedPaletteService != null && content.IsRooted())
            {
                var processPaletteElements = await processBackedPaletteService.GetPaletteElementsAsync(content, paletteName, paletteManager);
                foreach (var processPaletteElement in processPaletteElements)
                {
                    var element = processPaletteElement;
                    // Modifiers are chained in query order, so each one receives the previous
                    // one's output.
                    foreach (var modifyProvider in modifyProviders)
                    {
                        element = modifyProvider.Modify(element, paletteManager.PaletteKey.Envoy, envoy, paletteName);
                    }
                    paletteElements.Add(element);
                }
            }
            return paletteElements;
        }
    }
}
