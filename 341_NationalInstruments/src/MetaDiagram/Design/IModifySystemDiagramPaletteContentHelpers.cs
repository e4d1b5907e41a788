using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Helper methods to make it easier to implement and consume <see cref="IModifySystemDiagramPaletteContent"/>.
    /// </summary>
    public static class IModifySystemDiagramPaletteContentHelpers
    {
        /// <summary>
        /// Gets the modified palette
        /// </summary>
        /// <param name="envoy">The owning scope of the palette.</param>
        /// <param name="content">The <see cref="ISystemModelContent"/> for which the palette contents are being fetched for.</param>
        /// <param name="paletteName">The name/path of the palette being fetched.</param>
        /// <param name="paletteManager">The <see cref="IFacadeBackedPaletteManager"/> that is consuming the modifications.</param>
        /// <returns>The modified palette elements.</returns>
        public static async Task<IEnumerable<PaletteElement>> GetPaletteContent(this Envoy envoy, ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            // Modifiers are taken from the owning true target scope rather than from the content.
            // When that scope has no envoy, the empty fallback leaves elements unchanged.
            var scope = envoy.GetOwningTrueTargetScope();
            var modifiers = scope.Envoy?.QueryService<IModifySystemDocumentPaletteContent>() ?? Enumerable.Empty<IModifySystemDocumentPaletteContent>();

            var finalPalette = new List<PaletteElement>();
            // Only the first provider is used. With no provider the result is an empty list, not
            // null.
            var processBackedProvider = content.QueryService<IProvideProcessBackedPaletteContent>().FirstOrDefault();
            if (processBackedProvider != null)
            {
                var paletteElements = await processBackedProvider.GetPaletteElementsAsync(content, paletteName, paletteManager);
                // Elements fetched for content that is not rooted are dropped, and an empty
                // palette is returned even though the provider was already called.
                if (content.IsRooted())
                {
                    foreach (var element in paletteElements)
                    {
                        // Modifiers are chained in query order, each receiving the previous one's
                        // output. With modifiers A then B, the result is B(A(element)), so their
                        // order matters.
                        var mutatedElement = element;
                        foreach (var modifier in modifiers)
                        {
                            mutatedElement = modifier.Modify(mutatedElement, paletteManager.PaletteKey.Envoy, envoy, paletteName);
                            if (mutatedElement == null)
                            {
                                break;
                            }
                        }

                        if (mutatedElement != null)
                        {
                            finalPalette.Add(mutatedElement);
                        }
                    }
                }
            }

            return finalPalette;
        }
    }
}
