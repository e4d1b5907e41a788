using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ContextMenu Command constructions shared across Common Diagram tools.
    /// </summary>
    public static class ContextMenuCommandsHelper
    {
        /// <summary>
        /// Creates control ContextMenu Commands
        /// </summary>
        /// <param name="uiModel">control model on which to create these menu items</param>
        /// <returns>list of Command instances</returns>
        public static IEnumerable<ShellCommandInstance> CreateControlIndicatorContextMenuCommands(UIModel uiModel)
        {
            // A null model yields an empty list rather than null, so callers can enumerate the
            // result directly.
            if (uiModel != null)
            {
                // Array viewer models get the relaxed panel command set.
                bool relaxedFp = uiModel is ArrayViewerModel;
                return ControlIndicatorCommands.GetContextMenuCommands(uiModel, relaxedFp);
            }

            return new List<ShellCommandInstance>();
        }

        /// <summary>
        /// Add commands that are shared for control/indicator view models.
        /// </summary>
        /// <param name="args">The event args for the context menu ViewModel fragment.</param>
        /// <param name="contextMenuSource">The context menu source view model.</param>
        public static void AddPanelContextMenuCommands(CreateContextMenuRoutedEventArgs args, IViewElementViewModel contextMenuSource)
        {
            List<ShellCommandInstance> commands = new List<ShellCommandInstance>();

            // Any control that can become a follower (via the Bind to Parent context menu item) should show the selection properties Context Menu item.
            if (((IViewModel)contextMenuSource).Model is IFollowerControl)
            {
                args.AllowMultipleSelectionContextMenu = true;
                commands.Add(new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand));
                args.AddCommands(commands);
                return;
            }
            
            // Disabled for read-only case 1627360
            if (((UIModel)((IViewModel)contextMenuSource).Model).ToBindable().DefaultBindableProperty != null
                    // disable for arrayviewer control
                    && !(((IViewModel)contextMenuSource).ParentViewModel is ArrayViewerViewModel)
                    // Disabled toggling of parts in the MCP
                    && !DesignerEditControl.GetDesigner((IViewModel)contextMenuSource).EditControl.IsReadOnly)
            {
                commands.Add(new ShellCommandInstance(LabelCommands.ShowLabelCommand)
                {
                    LabelTitle = LocalizedStrings.ContextMenuCommands_VisibleParts_Label,
                    PopupMenuParent = ContextMenuCommands.VisiblePartsMenuCommand
                });

                commands.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = .15 });
            }

            // Save and Restore as Default commands shouldn't be enabled if there is no default value.
            if (((UIModel)((IViewModel)contextMenuSource).Model).ToBindable().GetDefaultPropertyDataItem() != null)
            {
                commands.Add(new ShellCommandInstance(DefaultValueCommands.RevertToDefaultCommand)
                {
                    Weight = .30,
                    LabelTitle = LocalizedStrings.DefaultValueCommands_RevertToDefaultCommand_LabelTitle,
                    SmallImageSource = null,
                });

                commands.Add(new ShellCommandInstance(DefaultValueCommands.SaveAsDefaultCommand)
                {
                    Weight = .40,
                    LabelTitle = LocalizedStrings.DefaultValueCommands_SaveAsDefaultCommand_LabelTitle,
                    SmallImageSource = null,
                });
            }

            commands.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem.SetWeight(.45)));

            // Shapes and images skip the control, indicator and type definition commands, since
            // they are cast to a UI model there.
            if (!(contextMenuSource is ShapeViewModel) && !(contextMenuSource is ImageViewModel))
            {
                commands.AddRange(ContextMenuCommandsHelper.CreateControlIndicatorContextMenuCommands((UIModel)((IViewModel)contextMenuSource).Model));                
                commands.AddRange(TypeDefinitionCommands.GetContextMenuCommands(((IViewModel)contextMenuSource).Model as Element));
            }

            GTypeDefinition typeDefinition = TypeDefinitionDocument.GetTypeDefinitionFromEditSite(contextMenuSource.EditSite);
            if (typeDefinition != null)
            {
                // Cluster members inside a type definition can be renamed.
                if (contextMenuSource.Element.Owner is ClusterModel)
                {
                    AddTypeDefinitionMemberRenameCommand(commands, contextMenuSource);
                }

                // Class type definitions also allow renaming unless their default control is a
                // single root cluster; the rename command is added only once.
                else if (typeDefinition.IsClass
                    && typeDefinition.DefaultControl != null
                    && !HasOneRootControlWhichIsCluster(typeDefinition.DefaultControl))
                {
                    AddTypeDefinitionMemberRenameCommand(commands, contextMenuSource);
                }
            }

            // disabled for read-only case 1627360
            if (!DesignerEditControl.GetDesigner((IViewModel)contextMenuSource).EditControl.IsReadOnly)
            {
                commands.Add(CommandHelpers.SeparatorItem.SetWeight(.85));
                commands.Add(new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand));
            }

            args.AddCommands(commands);
        }

        /// <summary>
        /// Holds only when there is exactly one root control and it is a cluster; zero or several
        /// roots give false.
        /// </summary>
        private static bool HasOneRootControlWhichIsCluster(GTypeControlDefinition controlDefinition)
        {
            var controls = new List<UIModel>(controlDefinition.GetRootControls());
            if (controls.Count == 1) 
            { 
                return controls.First() is ClusterModel;
            }

            return false;
        }

        private static void AddTypeDefinitionMemberRenameCommand(List<ShellCommandInstance> commands, IViewElementViewModel contextMenuSource)
        {
            // Each call adds its own separator at weight .85 before the rename command.
            commands.Add(CommandHelpers.SeparatorItem.SetWeight(.85));

            commands.Add(new ShellCommandInstance(TypeDefinitionCommands.RenameTypeDefinitionDataMemberCommand));
        }

        /// <summary>
        /// Check if control view model meets all the conditions to show configuration commands in its context menu.
        /// </summary>
        /// <param name="controlViewModel"> viewmodel of the control's to be checked for configuration commands </param>
        /// <param name="args"> instance of create context menu routed event arg for the specified viewmodel </param>
        /// <returns> return true if all the config commands conditions are satisfied and should be shown in the context menu of the control, false otherwise </returns>
        public static bool CanShowControlConfigurationCommands(this VisualViewModel controlViewModel, CreateContextMenuRoutedEventArgs args)
        {
            // Config commands are shown only when the menu was opened on this very control, the
            // panel allows a context menu, and the control isn't tied to a type definition.
            if (args.ViewModelSource != controlViewModel || !PanelContextMenuHelper.CanShowContextMenu(controlViewModel) || TypeDefinitionHelpers.IsConnectedToTypeDefinition(controlViewModel.Model))
            {
                return false;
            }

            return true;
        }
    }
}
