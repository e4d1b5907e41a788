/*
 * Registers each soft front panel with the system-model catalog in two steps. Metadata is added
 * straight away, but the catalog item itself is built only when the helper later invokes the
 * registered callback. Both steps use the panel's unique name as the key, which is the same key
 * the display info builder uses.
 */
using NationalInstruments.Core;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SoftFrontPanel.SystemModel
{
    [CatalogBuilder("http://www.ni.com/SoftFrontPanel/SystemModel")]
    internal class SoftFrontPanelCatalogBuilder : ICatalogBuilder
    {
        private readonly ISoftFrontPanelProvider _softFrontPanelProvider;

        [ImportingConstructor]
        public SoftFrontPanelCatalogBuilder(ISoftFrontPanelProvider softFrontPanelProvider)
        {
            _softFrontPanelProvider = softFrontPanelProvider;
        }

        public void RegisterCallbacksAndMetadata(IRegisterCallbacksAndMetadataHelper helper)
        {
            foreach (var sfp in _softFrontPanelProvider.OrderedSoftFrontPanels.Select(s => s.Value))
            {
                // Only one panel is associated per control, so use the name as the unique string in the catalog
                var itemName = sfp.UniqueName();
                var definition = sfp.ModelDefinitionType;
                helper.AddMetadata(itemName, new SoftwareMetadataBuilder(definition, SoftFrontPanelKind.Name, sfp.DefaultFileName, true, CatalogAccessModifier.Unpublished));
                // The callback captures itemName and definition, which are declared inside the
                // loop, so each callback keeps its own panel's values.
                helper.RegisterBuildItemCallback(itemName, (h) =>
                {
                    var sysTreeCat = h.CreateCatalogItem(itemName);
                    // The root process is named after the newly created catalog item and is then
                    // tagged with the panel's model definition type as its document type.
                    var rootProcess = h.CreateRootProcess<SoftFrontPanelKind>(sysTreeCat, sysTreeCat.Name);
                    h.SetValue(rootProcess, Symbols.DocumentType, definition);
                });
            }
        }
    }
}
