/*
 * Builds DSP diagram palette entries for one system model content. It finds the content's envoy
 * and asks each merge script data provider on that envoy for rules whose palette identifier
 * matches the requested palette. Each match is wrapped in a process palette leaf that carries
 * fixed synonyms, exclusion keywords and the envoy's software element id. The work is synchronous,
 * so the list is returned in an already completed task.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemDesigner.Dsp.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// DSP Diagram implementation of the process backed palette content service.
    /// </summary>
    internal class DspDiagramProcessBackedPaletteContentService : ProcessBackedPaletteAggregatingServiceBase
    {
        /// <inheritdoc />
        protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var paletteElements = new List<PaletteElement>();

            content.FindSystemModelFacade();

            var envoy = content.GetAssociatedEnvoy();
            // Content with no associated envoy yields an empty sequence rather than null, so
            // callers can still enumerate the result.
            if (envoy == null)
            {
                return Task.FromResult(Enumerable.Empty<PaletteElement>());
            }

            var resultMergeAggregators = envoy.QueryService<IProvideMergeScriptData>();
            foreach (var mergeService in resultMergeAggregators)
            {
                // Matching is exact, case-sensitive string equality, and a provider with no rule
                // for this palette contributes nothing. For example, two providers that each hold
                // one matching rule give two elements.
                var neededRules = mergeService.MergeScriptData.Where(x => x.PaletteIdentifier == paletteName);
                foreach (var rule in neededRules)
                {
                    // This is null when the content offers no property mapper service, and the
                    // leaf then receives null.
                    var modelIterator = content.QueryService<IPropertyMapperService>()
                            .FirstOrDefault();

                    var paletteElement = new SystemDocumentSoftwareProcessPaletteElementLeaf(
                            LongPath.GetFileNameWithoutExtension(content.AliasName),
                            string.Empty,
                            rule,
                            GetPaletteItemUniqueId(paletteManager, content),
                            0.5,
                            content,
                            modelIterator,
                            paletteManager);

                    // Every element built here gets the same six search synonyms, whichever rule
                    // produced it.
                    paletteElement.AddSynonyms(new List<string>()
                        {
                            "GMRD",
                            "MRD",
                            "SW",
                            "Software",
                            "DSPD",
                            "DSP Diagram"
                        });
                    paletteElement.AddExcludeIfKeywords(NationalInstruments.Core.BindingKeyword.ToBindingKeywords(new[]
                    {
                        "SCL",
                        "Hls"
                    }));

                    // The id comes from the envoy, not from the rule, so all elements built in one
                    // call share the same ElementId.
                    paletteElement.ElementId = NationalInstruments.SystemDiagram.SourceModel.SystemDiagramProjectItemsPaletteUtilities.GetSoftwareElementId(envoy);
                    paletteElements.Add(paletteElement);
                }
            }

            return Task.FromResult(paletteElements.AsEnumerable());

        }
    }
}
