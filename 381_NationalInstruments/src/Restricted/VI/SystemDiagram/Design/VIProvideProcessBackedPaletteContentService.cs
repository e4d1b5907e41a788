using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.SystemModel;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Service that provides source model elements to add to a system model content's process diagram
    /// palette.
    /// </summary>
    public class VIProvideProcessBackedPaletteContentService : ProcessBackedPaletteAggregatingServiceBase
    {
        /// <inheritdoc />
        protected override Task<IEnumerable<PaletteElement>> DoGetPaletteElementsAsync(ISystemModelContent content, string paletteName, IFacadeBackedPaletteManager paletteManager)
        {
            // Each matching merge script adds one element, so duplicates in the scripts produce
            // duplicate palette entries.
            List<PaletteElement> paletteElements = new List<PaletteElement>();

            SystemModelFacade systemModelFacade = content.FindSystemModelFacade();
            Envoy systemModelEnvoy = content.GetAssociatedEnvoy();
            // Without the associated envoy there is no source of merge scripts, so an empty set is
            // returned rather than a partial one.
            if (systemModelEnvoy is null)
            {
                // method call support cannot be grabbed anywhere else
                return Task.FromResult(Enumerable.Empty<PaletteElement>());
            }
            // Every provider on the envoy is consulted. Only scripts whose PaletteIdentifier
            // exactly equals paletteName (case-sensitive) are used.
            QueryResult<IProvideMergeScriptData> mergeScripts = systemModelEnvoy.QueryService<IProvideMergeScriptData>();
            foreach (IProvideMergeScriptData provideMergeScriptData in mergeScripts)
            {
                foreach (MergeScriptData mergeScriptData in provideMergeScriptData.MergeScriptData.Where(x => x.PaletteIdentifier == paletteName))
                {
                    // currently MethodCall is the only thing do that this should apply to
                    if (mergeScriptData.MergeText.Contains(LocalizationHelpers.NotLocalized("MethodCall")))
                    {
                        // This may be null when content offers no mapper. The palette element is
                        // created with it anyway.
                        IPropertyMapperService propertyMapperService =
                            content.QueryService<IPropertyMapperService>().FirstOrDefault();
                        // The paletteName is not guaranteeed to be the same as the name of the component that
                        // needs to get composited via a drag. e.g. in the case of instrument design palette, that is
                        // the case but not in the case of VIK or cRIO where the document name is RIODevice which is not
                        // stored in the palette.
                        SystemDocumentSoftwareProcessPaletteElementLeaf slideModeProcessPaletteElement = new SystemDocumentSoftwareProcessPaletteElementLeaf(content.AliasName, String.Empty, mergeScriptData.MergeText, GetPaletteItemUniqueId(paletteManager, content), 0.5, content, propertyMapperService, paletteManager);

                        // The comparison is exact and ordinal. Any other palette keeps the
                        // element's default thumbnail.
                        if (paletteName == "SystemDiagram")
                        { // We need to set the background image resource path for better default thumbnail when this
                          // specific palette element is dropped on SD.
                            slideModeProcessPaletteElement.BackgroundImagePath = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/GsdItemRectangle_40x40.xml";
                        }
                        // The palette element ids need to be set on the created palette elements so that implicit compositing can work.
                        slideModeProcessPaletteElement.ElementId = NationalInstruments.MetaDiagram.Design.SystemDocumentPaletteUtilities.GetSoftwareElementId(systemModelEnvoy);

                        // Elements for VIKind content are excluded from filtered results whose
                        // keywords include "SCL".
                        if (content.IsKind<VIKind>())
                        { // Show Virtual SubInstruments on SD palette when filtered by Software
                            slideModeProcessPaletteElement.AddExcludeIfKeywords(new[] { LocalizationHelpers.NotLocalized("SCL") });
                        }
                        // These synonyms let palette search find the element by VI, GVI and
                        // software terms.
                        slideModeProcessPaletteElement.AddSynonyms(new List<string>
                        {
                            LocalizedStrings.PaletteSearch_SWVI, LocalizedStrings.PaletteSearch_SWGVI,
                            LocalizedStrings.PaletteSearch_SWShortString, LocalizedStrings.PaletteSearch_SoftwareString});
                        paletteElements.Add(slideModeProcessPaletteElement);
                    }
                }
            }
            // All work is synchronous, so an already-completed task is returned.
            return Task.FromResult<IEnumerable<PaletteElement>>(paletteElements);
        }
    }
}
