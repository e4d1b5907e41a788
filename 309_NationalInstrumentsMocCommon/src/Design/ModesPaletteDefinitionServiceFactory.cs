/*
 * Registers, for the modes palette model definition type, a palette definition service whose
 * converter turns palette source-model content into palette elements. A
 * ModesPaletteContentCategory becomes a PaletteElementModeCategory in CreateItem, and
 * CopyProperties then fills in its mode display name before the base copies the shared properties.
 * Registration metadata is checked for the "Modes" binding keyword that ModesPaletteDocumentType
 * adds when it creates envoys.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// The factory is skipped when the "NullTarget" keyword applies, and MEF's Shared creation
    /// policy keeps one factory instance per container.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPaletteDefinitionService))]
    [BindsToModelDefinitionType("ModesPaletteDocumentType", "http://www.ni.com/MocCommon")]
    [ExcludedIfKeyword("NullTarget")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ImmediateBind]
    public class ModesPaletteDefinitionServiceFactory : LinkedEnvoysSingletonServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ModesPaletteDefinitionService();
        }

        private sealed class ModesPaletteDefinitionService : PaletteDefinitionService
        {
            /// <inheritdoc />
            public override IPaletteDefinitionToPaletteConverter CreateConverter()
            {
                return new ModePaletteDefinitionToPaletteConverter();
            }

            /// <inheritdoc />
            protected override Dictionary<string, object> CreateRegistrationMetadata(
                IEnumerable<BindingKeyword> bindsToKeywords, IEnumerable<BindingKeyword> excludedIfKeywords,
                IEnumerable<BindingKeyword> requiredKeywords)
            {
                // A null keyword list or a missing "Modes" keyword is only logged, and
                // registration still goes on through the base call.
                if (bindsToKeywords == null || !bindsToKeywords.Contains((BindingKeyword)"Modes"))
                {
                    Log.ReportError(433009354u, "The AddNewEnvoy should have added Modes keyword to BindingKeywords.");
                }
                return base.CreateRegistrationMetadata(bindsToKeywords, excludedIfKeywords, requiredKeywords);
            }
        }

        private sealed class ModePaletteDefinitionToPaletteConverter : PaletteDefinitionToPaletteConverter
        {
            /// <inheritdoc />
            protected override PaletteElement CreateItem(PaletteContent sourceModelItem)
            {
                // Modes categories need their own element type so that CopyProperties can cast to
                // it; all other content uses the base element.
                if(sourceModelItem is ModesPaletteContentCategory)
                {
                    return new PaletteElementModeCategory();
                }

                return base.CreateItem(sourceModelItem);
            }

            /// <inheritdoc />
            protected override bool FallbackToMethodCallTargetIcon =>
                false;

            /// <inheritdoc />
            protected override void CopyProperties(PaletteContent sourceModelItem, PaletteElement item)
            {
                // The cast relies on CreateItem having made a PaletteElementModeCategory for this
                // same content type, so changing one method without the other would throw
                // InvalidCastException here.
                if (sourceModelItem is ModesPaletteContentCategory modesCategory)
                {
                    ((PaletteElementModeCategory) item).ModeDisplayName = modesCategory.ModeDisplay;
                }

                base.CopyProperties(sourceModelItem, item);
            }
        }
    }
}
