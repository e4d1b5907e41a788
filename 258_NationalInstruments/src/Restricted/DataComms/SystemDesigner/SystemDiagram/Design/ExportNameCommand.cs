using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    /// <summary>
    /// Command used to change the custom name of a Tag
    /// </summary>
    internal static class ExportNameCommand
    {
        /// <summary>
        /// The command for setting the Tag Export Name property.
        /// </summary>
        public static readonly ICommandEx Command = new ShellSelectionRelayCommand(HandleExportName, CanHandleExportName)
        {
            LabelTitle = LocalizedStrings.DataCommsCatalogConstants_ExportNameDisplayName,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("ExportNameCommand"),
            UIType = "textBox",
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Command handler for updating Tag Export Name property.
        /// </summary>
        /// <param name="parameter">The <see cref="ICommandParameter"/>.</param>
        /// <param name="selection">The selection this command is being executued on.</param>
        /// <param name="host">An <see cref="ICompositionHost"/>.</param>
        /// <param name="site">An <see cref="DocumentEditSite"/>.</param>
        private static void HandleExportName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var content = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (content != null)
            {
                var facade = content.FindSystemModelFacade();
                // This assumes the text box delivers an IValueCommandParameter whose value is a
                // string.
                var sharedResourceName = (string)((IValueCommandParameter)parameter).Value;
                // If SetValue throws, the transaction is disposed without being committed.
                using (var transaction = facade.TransactionManager.BeginTransaction("Update Export Name"))
                {
                    // The export name is stored in the Url symbol, which is also read back below
                    // when a custom name is set.
                    facade.SetValue(content, DataCommsResourceSymbols.Url,sharedResourceName);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Command handler for updating Tag Export Name property.
        /// </summary>
        /// <param name="parameter">The <see cref="ICommandParameter"/>.</param>
        /// <param name="selection">The selection this command is being executued on.</param>
        /// <param name="host">An <see cref="ICompositionHost"/>.</param>
        /// <param name="site">An <see cref="DocumentEditSite"/>.</param>
        private static bool CanHandleExportName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var content = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (content != null)
            {
                bool isExported;
                if (content.TryGetValue(DataCommsResourceSymbols.IsExported, out isExported))
                {
                    // Visibility follows IsExported only when that value is present; otherwise it
                    // is left as it was.
                    parameter.Visible = isExported;
                }
                // A custom name shows the stored Url. Otherwise the text box shows the default
                // publish name built from the content.
                var isCustomExportName = content.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.IsCustomExportName);
                object sharedResourceName;
                if (isCustomExportName)
                {
                    sharedResourceName = content.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.Url);
                }
                else
                {
                    sharedResourceName = DfirBuilderHelper.CreateDefaultPublishName(content);
                }
                ((IValueCommandParameter)parameter).Value = sharedResourceName;
                // The text box is enabled only for custom names. The handler itself does not check
                // IsCustomExportName, so this is what stops the default name from being edited.
                return isCustomExportName;
            }
            return false;
        }
    }
}
