using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.Restricted.DataComms.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
    /// <summary>
    /// Command used to change the IsCustomExportName of the Tag
    /// </summary>
    internal static class IsCustomExportNameCommand
    {
        /// <summary>
        /// The command for setting the Tag IsCustomExportName property.
        /// </summary>
        public static readonly ICommandEx Command = new ShellSelectionRelayCommand(HandleTagIsCustomName, CanHandleTagIsCustomName)
        {
            LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_IsCustomNameDisplayName,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("IsCustomExportNameCommand"),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Command handler for updating Tag IsCustomExportName property.
        /// </summary>
        /// <param name="parameter">The <see cref="ICommandParameter"/>.</param>
        /// <param name="selection">The selection this command is being executued on.</param>
        /// <param name="host">An <see cref="ICompositionHost"/>.</param>
        /// <param name="site">An <see cref="DocumentEditSite"/>.</param>
        private static void HandleTagIsCustomName(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The checkbox state from the parameter is written to the IsCustomExportName symbol.
            // This flag decides whether the export name command is enabled and what it shows.
            DataCommsResourceCommands.HandleCheckbox(parameter, selection,
                content => DataCommsResourceSymbols.IsCustomExportName, "Update IsCustomExportName");
        }

        /// <summary>
        /// Command handler for updating Tag IsCustomExportName property.
        /// </summary>
        /// <param name="parameter">The <see cref="ICommandParameter"/>.</param>
        /// <param name="selection">The selection this command is being executued on.</param>
        /// <param name="host">An <see cref="ICompositionHost"/>.</param>
        /// <param name="site">An <see cref="DocumentEditSite"/>.</param>
        private static bool CanHandleTagIsCustomName(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var content = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (content != null)
            {
                // Check the visiblity of the commands
                bool isExported;
                // The checkbox is hidden when the tag is not exported. Visibility is left
                // unchanged when IsExported is not present.
                if (content.TryGetValue(DataCommsResourceSymbols.IsExported, out isExported))
                {
                    parameter.Visible = isExported;
                }
                // The provided default is used when the flag has not been set on the content.
                ((ICheckableCommandParameter)parameter).IsChecked = content.GetValueOrProvidedSymbolDefault(DataCommsResourceSymbols.IsCustomExportName);
                // The command stays enabled even while it is hidden.
                return true;
            }
            return false;
        }
    }
}
