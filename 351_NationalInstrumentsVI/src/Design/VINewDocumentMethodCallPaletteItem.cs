/*
 * Adds a "create new sub-VI" entry to the Diagram palette whose placement produces a method-call
 * element built by MocCommonMethodCall.Create from the supplied creation info. The class
 * attributes bind the entry to the VirtualInstrument keyword and exclude it in the SCL, Replace,
 * InsertOnWire and CreateFromTerminal contexts. The overridden properties supply the item's
 * identity, icon, display name and model definition types to the NewDocumentMethodCallPaletteItem
 * base.
 */
#pragma warning disable 1591

namespace NationalInstruments.VI.Design
{
    using System.ComponentModel.Composition;
    using System.Threading.Tasks;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel;
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.VI.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using NationalInstruments.VI.Resources;
    
    #region VINewDocumentMethodCallPaletteItem
    /// <summary>
    /// New VI Document Palette Item for use in the Diagram Palette
    /// </summary>
    [ExportPaletteLoader("Diagram")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "ProductLevel:Elemental")]
    [PartMetadata("RootContainer", "")]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ExcludedIfKeyword("SCL")]
    [ExcludedIfKeyword("Replace")]
    [ExcludedIfKeyword("InsertOnWire")]
    [ExcludedIfKeyword("CreateFromTerminal")]
    public class VINewDocumentMethodCallPaletteItem : NewDocumentMethodCallPaletteItem
    {
        /// <summary>
        /// The id joins the "NI.MocCommon:" prefix to the inherited
        /// NewDocumentItemTargetPlaceholder; being public and static, other code can match it
        /// without an instance.
        /// </summary>
        public static readonly string CreateNewSubVIUniqueId = "NI.MocCommon:" + NewDocumentItemTargetPlaceholder;

        /// <summary>
        /// Returns the shared static id, so every instance reports the same identifier.
        /// </summary>
        protected override string UniqueId
        {
            get
            {
                return CreateNewSubVIUniqueId;
            }
        }

        protected override string Icon
        {
            get
            {
                // Pack URI resolving the 40x40 icon resource inside the NationalInstruments.VI
                // assembly.
                return "/NationalInstruments.VI;component/Design/Presentation/Resources/VI_40x40.xml";
            }
        }

        protected override string Name
        {
            get
            {
                // Localized caption taken from the resource strings.
                return LocalizedStrings.VIDiagramPalette_CreateNewSubVIDisplayName;
            }
        }

        protected override BindingKeyword ModelDefinitionType
        {
            get
            {
                return VirtualInstrument.ModelDefinitionTypeKeyword;
            }
        }

        /// <summary>
        /// Returns the same keyword as ModelDefinitionType, so the override leaves the model type
        /// unchanged.
        /// </summary>
        protected override BindingKeyword OverridingModelDefinitionType
        {
            get
            {
                return VirtualInstrument.ModelDefinitionTypeKeyword;
            }
        }

        /// <summary>
        /// Creation is synchronous; Task.FromResult wraps the new element in an already completed
        /// task.
        /// </summary>
        protected override Task<Element> CreateElementAsync(ElementCreateInfo createInfo)
        {
            return Task.FromResult<Element>(MocCommonMethodCall.Create(createInfo));
        }
    }
    #endregion
}
