/*
 * Provides the model name and vendor name commands for generic PXI hardware, which differ only in
 * symbol, label, help id and weight. UpdateCommandText copies a symbol's stored string from the
 * first selected content into the text parameter. EditValueOnContentAsync writes the edited text
 * back to that content asynchronously. The model command uses Symbols.ModelName and the vendor
 * command uses DiscoverySymbols.VendorName.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Defines the commands available for this plug-in.
    /// </summary>
    public static class PxiResourceCommands
    {
        /// <summary>
        /// Gets the command to show and edit the model name for generic PXI platform and the PXI modules.
        /// </summary>
        public static readonly ICommandEx PxiGenericModelName = new ShellSelectionRelayCommand(OnEditPxiGenericModelName, CanEditPxiGenericModelName)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Model,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", "GenericModuleModel"),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = 0.3,
        };

        /// <summary>
        /// Gets the command to show and edit the vendor name for generic PXI platform and the PXI modules.
        /// </summary>
        public static readonly ICommandEx PxiGenericVendorName = new ShellSelectionRelayCommand(OnEditPxiGenericVendorName, CanEditPxiGenericVendorName)
        {
            LabelTitle = LocalizedStrings.SystemDiagramCommands_Vendor,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", "GenericModuleVendor"),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
            Weight = 0.2,
        };

        private static void OnEditPxiGenericModelName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The returned task is not awaited, so the handler returns before the value is set.
            EditValueOnContentAsync(parameter, selection, Symbols.ModelName, site).IgnoreAwait();
        }

        /// <summary>
        /// Does nothing when the selection is empty; otherwise passes the parameter's text,
        /// unchanged, to the first selected content through SetValueOnContentAsync.
        /// </summary>
        private static Task EditValueOnContentAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, DynamicPropertySymbol<string> symbol, DocumentEditSite site)
        {
            var selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();

            if (selectedContent is null)
            {
                return Task.CompletedTask;
            }

            var text = TextCommandParameter.GetText(parameter);
            return selectedContent.SetValueOnContentAsync(symbol, text, site);
        }

        private static bool CanEditPxiGenericModelName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateCommandText(parameter, selection, Symbols.ModelName);
        }

        /// <summary>
        /// Disables the command only when nothing is selected. Content without a value for the
        /// symbol shows an empty text box and the command stays enabled.
        /// </summary>
        internal static bool UpdateCommandText(ICommandParameter parameter, IEnumerable<IViewModel> selection, DynamicPropertySymbol<string> symbol)
        {
            var selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();

            if (selectedContent is null)
            {
                return false;
            }

            var text = selectedContent.TryGetValue(symbol, out string value) ? value : string.Empty;
            TextCommandParameter.SetText(parameter, text);

            return true;
        }

        /// <summary>
        /// Same flow as the model name command, with DiscoverySymbols.VendorName as the target
        /// symbol.
        /// </summary>
        private static void OnEditPxiGenericVendorName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            EditValueOnContentAsync(parameter, selection, DiscoverySymbols.VendorName, site).IgnoreAwait();
        }

        private static bool CanEditPxiGenericVendorName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return UpdateCommandText(parameter, selection, DiscoverySymbols.VendorName);
        }
    }
}
