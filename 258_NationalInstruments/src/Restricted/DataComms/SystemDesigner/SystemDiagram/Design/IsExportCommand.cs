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
    /// Command used to change the Is Exported state of Tag
    /// </summary>
    internal static class IsExportCommand
    {
        /// <summary>
        /// The command for setting the Tag Is Exported property.
        /// </summary>
        public static readonly ICommandEx Command = new ShellSelectionRelayCommand(HandleTagIsExported, CanHandleTagIsExported)
        {
            LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_ExportDisplayName,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("IsExportedCommand"),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// Command handler for updating Tag Is Exported property.
        /// </summary>
        /// <param name="parameter">The <see cref="ICommandParameter"/>.</param>
        /// <param name="selection">The selection this command is being executued on.</param>
        /// <param name="host">An <see cref="ICompositionHost"/>.</param>
        /// <param name="site">An <see cref="DocumentEditSite"/>.</param>
        private static void HandleTagIsExported(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The checkbox state from the parameter is written to the IsExported symbol of the
            // selected content.
            DataCommsResourceCommands.HandleCheckbox(parameter, selection,
                content => DataCommsResourceSymbols.IsExported, "Update Is Exported");
        }

        /// <summary>
        /// Command handler for updating Tag Is Exported property.
        /// </summary>
        /// <param name="parameter">The <see cref="ICommandParameter"/>.</param>
        /// <param name="selection">The selection this command is being executued on.</param>
        /// <param name="host">An <see cref="ICompositionHost"/>.</param>
        /// <param name="site">An <see cref="DocumentEditSite"/>.</param>
        private static bool CanHandleTagIsExported(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            // With no single model content behind the selection, the command is disabled.
            var content = DataCommsResourceCommands.GetSelectionModelContent(selection);
            if (content != null)
            {
                // The checkbox is synced to the current IsExported value each time availability is
                // checked.
                ((ICheckableCommandParameter)parameter).IsChecked = content.GetValue(DataCommsResourceSymbols.IsExported);
                return true;
            }
            return false;
        }
    }
}
