using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SoftFrontPanel.Design
{
    /// <summary>
    /// Helper class for extending command functionality.
    /// </summary>
    public static class SoftFrontPanelUtilities
    {
        /// <summary>
        /// Indicates that <see cref="CreateSoftFrontPanelCommand"/> should appear in context above the configuration pane.
        /// </summary>
        public const double CommandWeightForConfigurationPane = 0.6; // lower value has higher priority

        /// <summary>
        /// Shared by every single-command layout added to a context.
        /// </summary>
        private static readonly ICommandVisualFactory _buttonFactory = new ButtonFactory();

        /// <summary>
        /// The execute delegate is null because this command only heads the dropdown; the panel
        /// items carry the actions.
        /// </summary>
        internal static readonly ICommandEx CreateSoftFrontPanelCommand = new Controls.Shell.ShellSelectionRelayCommand(null, CanCreateSoftFrontPanelCommand)
        {
            UniqueId = "NI.SoftFrontPanel:CreateSoftFrontPanelCommand",
            LabelTitle = LocalizedStrings.SoftFrontPanelCommand_CreateMeasurementPanel,
            Weight = SoftFrontPanelUtilities.CommandWeightForConfigurationPane,
        };

        /// <summary>
        /// Adds SFP commands to the command presentation context.
        /// </summary>
        /// <param name="context"><see cref="ICommandPresentationContext"/> to add command groups.</param>
        /// <param name="commands">Commands to add to context.</param>
        public static void CreateSoftFrontPanelCommandContent(ICommandPresentationContext context, params ICommandEx[] commands)
        {
            // Only show the configure measurement panels command in the system diagram editor, not in load specs or elsewhere
            if (context.Selection.OfType<IProvideSystemDocumentContent>().All(x => x is ISystemDocumentContentViewModel))
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddTopPanelGroup())
                {
                    AddCommandsToContext(context, commands);
                }
            }
        }

        /// <summary>
        /// Adds SFP commands to a context menu when <paramref name="forContextMenu"/> is set (each command as a menu item);
        /// else to the configuration pane, as the form above.
        /// </summary>
        public static void CreateSoftFrontPanelCommandContent(ICommandPresentationContext context, ICommandEx[] commands, bool forContextMenu)
        {
            if (!forContextMenu)
            {
                CreateSoftFrontPanelCommandContent(context, commands);
                return;
            }
            foreach (var command in commands)
            {
                context.Add(command);
            }
        }

        /// <summary>
        /// Adds commands to the context in the following format
        /// If <paramref name="commands"/> has exactly one
        /// command, just adds that command to the context at the specified weight. If there is more than one command,
        /// adds commands as dropdown items and dropdown command appears at the specified weight of <see cref="CreateSoftFrontPanelCommand"/>.
        /// </summary>
        /// <param name="context"> The command presentation context that will hold the commands.</param>
        /// <param name="commands">The commands to be added.</param>
        private static void AddCommandsToContext(ICommandPresentationContext context, ICommandEx[] commands)
        {
            if (!commands.Any())
            {
                return;
            }

            var command = commands[0];
            if (commands.Length == 1)
            {
                // A lone command is shown directly as a button and takes the dropdown's weight.
                context.Add(command.SetWeight(CommandWeightForConfigurationPane), _buttonFactory);
            }
            else
            {
                // Create the relay command as the top-level DropDown command
                var sfpCommand = ShellCommandInstance.FromCommand(CreateSoftFrontPanelCommand);

                // We are enforcing a grouping where SFP commands will appear in a dropdown command with no default command.
                using (context.AddGroup(sfpCommand, DropDownButtonLayoutFactory.ForConfigurationPaneWithoutIcon))
                {
                    foreach (var sfpCmd in commands)
                    {
                        // Each panel command is parented to this shared instance, so the menu
                        // relationship is changed on command objects that are cached and reused.
                        sfpCmd.PopupMenuParent = sfpCommand;
                        context.Add(sfpCmd);
                    }
                }
            }
        }

        private static bool CanCreateSoftFrontPanelCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (selection.HasBlockingEditPending())
            {
                return false;
            }

            var systemModelContents = selection.GetSelectedSystemModelContents().ToArray();
            // The dropdown is enabled by the chassis check alone; whether each panel is supported
            // is decided by its own command.
            return SoftFrontPanelProvider.SelectionHasCommonChassisAncestor(systemModelContents);
        }
    }
}
