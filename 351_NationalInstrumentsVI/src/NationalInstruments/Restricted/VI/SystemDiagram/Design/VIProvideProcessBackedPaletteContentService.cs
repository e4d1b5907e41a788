/*
 * Builds palette entries for a VI's system model content. DoGetPaletteElementsAsync finds the
 * envoy associated with the content and queries it for every merge-script data service. From each
 * service it takes the first merge script that belongs to the requested palette and whose text
 * contains "MethodCall". CreatePaletteItem turns each such script into one leaf that carries the
 * script, a unique id, the envoy's element id and search synonyms. All work runs synchronously,
 * and the results are returned as already completed tasks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SystemModel;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Provide association for ProcessBackedPaletteService
    /// </summary>
    public class VIProvideProcessBackedPaletteContentService : ProcessBackedPaletteAggregatingServiceBase
    {
        /// <summary>
        /// Build the PaletteElement list
        /// </summary>
        protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var list = new List<PaletteElement>();
            content.FindSystemModelFacade();
            var associatedEnvoy = EnvoyManagementUtilities.GetAssociatedEnvoy(content);

            // With no associated envoy there is nothing to query, so an empty, already completed
            // task is returned instead of an empty list.
            if (associatedEnvoy == null)
                return Task.FromResult(Enumerable.Empty<PaletteElement>());

            // Create Palette Items for each MergeScript in each script cache
            var scriptCaches = associatedEnvoy.QueryService<IProvideMergeScriptData>();
            // Each cache adds at most one item, because only the first matching script is used. A
            // cache with no match adds nothing.
            foreach (var cache in scriptCaches)
            {
                var mergeScriptData = this.GetMergeScriptDataForMethodCall(paletteName, cache);
                if(mergeScriptData != null)
                {
                    // Create palette item
                    var paletteItem = this.CreatePaletteItem(content, paletteName, paletteManager, associatedEnvoy, mergeScriptData);
       
                    list.Add(paletteItem);
                }
            }

            return Task.FromResult<IEnumerable<PaletteElement>>(list);
        }

        private SystemDocumentSoftwareProcessPaletteElementLeaf CreatePaletteItem(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager, Envoy associatedEnvoy, MergeScriptData mergeScriptData)
        {
            var propertyMapperService = content.QueryService<IPropertyMapperService>().FirstOrDefault();
            // The display name is the content's alias without its extension, so "Main.gvi" becomes
            // "Main". The description is passed as an empty string.
            var leaf = new SystemDocumentSoftwareProcessPaletteElementLeaf(LongPath.GetFileNameWithoutExtension(content.AliasName), string.Empty, mergeScriptData, this.GetPaletteItemUniqueId(paletteManager, content), 0.5, content, propertyMapperService, paletteManager);

            // Only the "SystemDiagram" palette gets the rectangle background image. Other palettes
            // keep whatever background the leaf has by default.
            if (paletteName == "SystemDiagram")
            {
                leaf.BackgroundImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GsdItemRectangle_40x40.xml";
            }

            leaf.ElementId = SystemDiagramProjectItemsPaletteUtilities.GetSoftwareElementId(associatedEnvoy);

            if (content.IsKind<VIKind>())
            {
                //Exclude Item from SCL Palette
                leaf.AddExcludeIfKeywords(BindingKeyword.ToBindingKeywords("SCL".ToEnumerable()));
            }

            // These localized strings let palette search find the item under its alternative
            // names.
            leaf.AddSynonyms(new List<string> {LocalizedStrings.PaletteSearch_SWVI, LocalizedStrings.PaletteSearch_SWGVI, LocalizedStrings.PaletteSearch_SWShortString, LocalizedStrings.PaletteSearch_SoftwareString});
            return leaf;
        }

        private MergeScriptData GetMergeScriptDataForMethodCall(string paletteName, IProvideMergeScriptData mergeScriptDataService)
        {
            // Returns null when no script in the service matches, and the caller skips that case.
            return mergeScriptDataService.MergeScriptData.FirstOrDefault(x => IsMergeScriptForMethodCall(x, paletteName));
        }

        private bool IsMergeScriptForMethodCall(MergeScriptData mergeScriptData, string paletteName)
        {
            // The palette identifier must match exactly, and the "MethodCall" test is an ordinal,
            // case-sensitive substring check.
            return mergeScriptData.PaletteIdentifier == paletteName && mergeScriptData.MergeText.Contains("MethodCall");
        }
    }
}
