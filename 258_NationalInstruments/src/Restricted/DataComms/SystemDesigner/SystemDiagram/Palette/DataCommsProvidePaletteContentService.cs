using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ContextualHelp;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Palette
{
    /// <summary>
    /// Base class for services that gather palette items from attached Envoys.
    /// </summary>
    internal abstract class DataCommsProvidePaletteContentService : ProcessBackedPaletteAggregatingServiceBase, IProvideProcessBackedPaletteContent
    {
        public abstract string GetIconPath(ISystemModelContent content);

        /// <summary>
        /// Gets the collection of palette elements to aggregate across all attached envoys.
        /// </summary>
        /// <param name="content">The ISystemModelContent.</param>
        /// <param name="paletteName">The name of the palette that should be used to get th paletteElementLeaf.</param>
        /// <param name="paletteManager">The facade backed palette manager for the correspoinding element.</param>
        /// <returns>An enumerable of PaletteElements.</returns>
        protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            var paletteElements = new List<PaletteElement>();
            var systemDocument = content.FindSystemModelFacade();

            // Get the attached envoy for the given content that will provide the merge scripts
            var envoy = content.GetAssociatedEnvoy();
            // Content with no associated envoy has nothing to merge, so no palette items are
            // produced.
            if (envoy == null)
            {
                return Task.FromResult(Enumerable.Empty<PaletteElement>());
            }

            // Every merge script provider on the envoy contributes, and each matching script
            // becomes its own palette item.
            QueryResult<IProvideMergeScriptData> queryResults = envoy.QueryService<IProvideMergeScriptData>();

            foreach (var item in queryResults)
            {
                //Get all the merge scripts applicable to the Catalog Palette.
                var paletteItems = item.MergeScriptData.Where(x => x.PaletteIdentifier == paletteName);
                foreach (var script in paletteItems)
                {
                    // Using first service here because the property mapper service is not used as it applies user-facing property mappings/handling.
                    var propertyMapperService = content.QueryService<IPropertyMapperService>().FirstOrDefault();
                    var element = new SystemDocumentProcessPaletteElementLeaf(
                        GetPaletteItemDisplayName(content),
                        GetTooltip(content),
                        script.MergeText,     // This will be the script added to the root for this element
                        GetPaletteItemUniqueId(paletteManager, content),
                        0.5,    // The priority
                        content,// The model content that this element contains
                        propertyMapperService,
                        paletteManager)
                    {
                        ImagePath = GetIconPath(content)
                    };

                    // Adding synonyms for palette search
                    element.AddSynonyms(GetSynonyms(content));

                    // Get the context help id for the element
                    string moreSynonyms = string.Empty;
                    // When no help info is found, the element keeps its default ElementId.
                    IContextHelpInfoService helpContextInfo = ContextHelpHelper.GetContextHelpIdInfo(ContextHelpHelper.DomainId, moreSynonyms, content);
                    if (helpContextInfo != null)
                    {
                        element.ElementId = helpContextInfo.GetHelpId();
                    }

                    paletteElements.Add(element);
                }
            }
            // The result is an empty sequence, not null, when no provider or script matches.
            return Task.FromResult(paletteElements.AsEnumerable());
        }

        public virtual string GetTooltip(ISystemModelContent content)
        {
            return content.AliasName;
        }

        public virtual string GetPaletteItemDisplayName(ISystemModelContent content)
        {
            return content.AliasName;
        }

        public virtual IEnumerable<string> GetSynonyms(ISystemModelContent content)
        {
            // By default an item has no search synonyms; subclasses add their own.
            return Enumerable.Empty<string>().ToList();
        }
    }
}
