/*
 * Defines the designer commands for a tab control: active and inactive fill and text colors, where
 * the tab strip sits, whether the tab selector shows, and a tab item's header text. Most commands
 * pair a can-execute handler with an execute handler. The can-execute handler reads the current
 * selection and writes back to the command parameter (checked state, images or text) so the UI
 * reflects the models. The execute handler changes the selected models inside a transaction. The
 * four placement commands share one handler pair and differ only in the Dock value attached with
 * SetParameter.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    // The tab placement is WPF's Dock; the namespace NationalInstruments.Controls.Dock (the docking windows) would hide it.
    using Dock = System.Windows.Controls.Dock;

    /// <summary>
    /// Static Tab Control Commands
    /// </summary>
    public static class TabControlCommands
    {
        #region Commands

        /// <summary>The tab control's edit tab items command</summary>
        public static readonly ICommandEx EditTabItemsCommand = new ShellRelayCommand { UniqueId = "NI.TabControlCommands.EditTabItemsCommand" };
    
        /// <summary>The tab control's active color command group</summary>
        public static readonly ShellRelayCommand ActiveColorCommandsGroup = new ShellRelayCommand
        {
            UniqueId = "NI.TabControlCommands:ActiveColorCommandsGroup",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_ActiveColorCommandsGroupName,
            Weight = 0.9
        };

        /// <summary>The tab control's inactive color command group</summary>
        public static readonly ShellRelayCommand InactiveColorCommandsGroup = new ShellRelayCommand
        {
            UniqueId = "NI.TabControlCommands:InactiveColorCommandsGroup",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_InactiveColorCommandsGroupName,
            Weight = 0.91
        };

        /// <summary>The tab control's active fill command</summary>
        public static readonly ThemeBrushOverrideCommand ActiveFillCommand = new ThemeBrushOverrideCommand(VisualModel.BackgroundSymbol, "brush04")
        {
            UniqueId = "NI.TabControlCommands:ActiveBackgroundCommand",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_ActiveFillCommandName,
        };

        /// <summary>The tab control's inactive fill command</summary>
        public static readonly ThemeBrushOverrideCommand InactiveFillCommand = new ThemeBrushOverrideCommand(LVTabControlModel.InactiveBackgroundSymbol, "background_dynamic")
        {
            UniqueId = "NI.TabControlCommands:InactiveBackgroundCommand",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_InactiveFillCommandName,
        };

        /// <summary>
        /// One converter instance serves both foreground commands. It must stay above them, because
        /// static field initializers run in textual order. If it were moved below,
        /// ActiveForegroundCommand and InactiveForegroundCommand would be built with a null
        /// converter.
        /// </summary>
        private static readonly SMColorToSolidColorBrushConverter _colorConverter = new SMColorToSolidColorBrushConverter();

        /// <summary>The tab control's active foreground command</summary>
        public static readonly PropertySymbolCommand ActiveForegroundCommand = new PropertySymbolCommand(VisualModel.ForegroundSymbol, UIModelPropertySymbolDataModel.GetCreator(), _colorConverter)
        {
            UniqueId = "NI.TabControlCommands:ActiveForegroundCommand",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_ActiveForegroundCommandName,

        };

        /// <summary>The tab control's inactive foreground command</summary>
        public static readonly PropertySymbolCommand InactiveForegroundCommand = new PropertySymbolCommand(LVTabControlModel.InactiveForegroundSymbol, UIModelPropertySymbolDataModel.GetCreator(), _colorConverter)
        {
            UniqueId = "NI.TabControlCommands:InactiveForegroundCommand",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_InactiveForegroundCommandName,
        };

        /// <summary>The tab control's select tab stripe placement command</summary>
        public static readonly ICommandEx SelectTabPlacementCommand = new ShellSelectionRelayCommand(null, CanChangeTabPlacementMain)
        {
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_SelectTabPlacementCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripTop_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripTop_16x16.png"),
            UniqueId = "NI.TabControlCommands:SelectTabPlacementCommand"
        };

        /// <summary>The tab control's tab stripe placement on Top command</summary>
        public static readonly ICommandEx SetTabPlacementTopCommand = new ShellSelectionRelayCommand(ChangeTabPlacement, CanChangeTabPlacement)
        {
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_SetTabPlacementTopCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripTop_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripTop_16x16.png"),
            UniqueId = "NI.TabControlCommands:SetTabPlacementTopCommand"
        }.SetParameter(Dock.Top);

        /// <summary>The tab control's tab stripe placement on Left command</summary>
        public static readonly ICommandEx SetTabPlacementLeftCommand = new ShellSelectionRelayCommand(ChangeTabPlacement, CanChangeTabPlacement)
        {
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_SetTabPlacementLeftCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripLeft_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripLeft_16x16.png"),
            UniqueId = "NI.TabControlCommands:SetTabPlacementLeftCommand"
        }.SetParameter(Dock.Left);

        /// <summary>The tab control's tab stripe placement on Bottom command</summary>
        public static readonly ICommandEx SetTabPlacementBottomCommand = new ShellSelectionRelayCommand(ChangeTabPlacement, CanChangeTabPlacement)
        {
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_SetTabPlacementBottomCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripBottom_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripBottom_16x16.png"),
            UniqueId = "NI.TabControlCommands:SetTabPlacementBottomCommand"
        }.SetParameter(Dock.Bottom);

        /// <summary>The tab control's tab stripe placement on Right command</summary>
        public static readonly ICommandEx SetTabPlacementRightCommand = new ShellSelectionRelayCommand(ChangeTabPlacement, CanChangeTabPlacement)
        {
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_SetTabPlacementRightCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripRight_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripRight_16x16.png"),
            UniqueId = "NI.TabControlCommands:SetTabPlacementRightCommand"
        }.SetParameter(Dock.Right);

        /// <summary>The tab control's tab selector visibility command</summary>
        public static readonly ICommandEx ShowTabSelectorCommand = new ShellSelectionRelayCommand(HandleShowTabSelectorCommand, HandleCanShowTabSelectorCommand)
        {
            UniqueId = "NI.NodeCommands:TabSelectorVisible",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_ShowTabSelectorCommandName,
            UIType = "checkBox"
        };

        /// <summary>The tab control header instance name command</summary>
        public static readonly ICommandEx HeaderInstanceNameCommand = new ShellSelectionRelayCommand(ExecuteHeaderInstanceName, CanExecuteHeaderInstanceName)
        {
            UniqueId = "NI.PanelCommonCommands.HeaderInstanceNameCommand",
            LabelTitle = Controls.LabVIEW.Design.Resources.LocalizedStrings.TabControlCommands_HeaderInstanceNameLabel
        };
        #endregion

        /// <summary>
        /// Main function behind the command's CanExecute to support placement
        /// button image change during UI automation.
        /// </summary>
        private static bool CanChangeTabPlacementMain(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // parameter.Parameter is NULL for this command
            var placement = ShellCommandHelpers.GetSelectedValue<LVTabControlModel, Dock>(selection, model => model.TabStripPlacement);

            // Swaps the menu button's images to match the placement shared by the selection. If
            // the value equals none of the four Dock values, the images stay as they were last
            // set, starting from the Top images given in the field initializer.
            if (placement == Dock.Bottom)
            {
                // These resource paths are the same ones used by the matching SetTabPlacement
                // command, so the menu button shows the icon of the placement currently in effect.
                parameter.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripBottom_32x32.png");
                parameter.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripBottom_16x16.png");
            }
            else if (placement == Dock.Left)
            {
                // The Left branch follows the same pattern as Bottom: the large 32x32 and small
                // 16x16 images are both replaced together.
                parameter.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripLeft_32x32.png");
                parameter.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripLeft_16x16.png");
            }
            else if (placement == Dock.Right)
            {
                // For Right placement, the same pattern applies with the Right images.
                parameter.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripRight_32x32.png");
                parameter.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripRight_16x16.png");
            }
            else if (placement == Dock.Top)
            {
                // The Top branch is needed even though Top is the initial image. Without it, the
                // button would keep a Bottom, Left or Right icon after the selection changed back
                // to Top.
                parameter.LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripTop_32x32.png");
                parameter.SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(TabControlCommands), "Resources/TabStripTop_16x16.png");
            }
            // Always enabled; this handler is only used to update the images, not to gate the
            // command.
            return true;
        }

        /// <summary>
        /// Handler for the command executability for setting tab strip placement
        /// </summary>
        private static bool CanChangeTabPlacement(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Unboxes the Dock attached with SetParameter. This handler is only wired to the four
            // SetTabPlacement commands, and each of them supplies a Dock.
            var placement = (Dock)parameter.Parameter;
            // The placement shared by the selected tab controls, compared below with this button's
            // own Dock.
            var selectedPlacement = ShellCommandHelpers.GetSelectedValue<LVTabControlModel, Dock>(selection, model => model.TabStripPlacement);

            // This command is two state; set the checkbox to on if the model's placement property matches the button that was clicked
            ((ICheckableCommandParameter)parameter).IsChecked = selectedPlacement == placement;
            // Always enabled; only the checked state depends on the selection. For example, with a
            // Left-placed control selected, the Left item is checked and Top, Bottom and Right are
            // unchecked.
            return true;
        }

        /// <summary>
        /// Handler for the the "set placement" command execution
        /// </summary>
        private static void ChangeTabPlacement(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Reads the Dock once so the lambda below captures a plain value rather than the
            // parameter object.
            var tabPlacement = (Dock)parameter.Parameter;
            // Sets the placement on every selected LVTabControlModel inside one transaction named
            // "Change tab strip placement". Selected items of other types are left out by
            // GetSelectedModels.
            NationalInstruments.SourceModel.TransactionManagerExtensions.TransactOnElements(selection.GetSelectedModels<LVTabControlModel>(), "Change tab strip placement",
                             model => model.TabStripPlacement = tabPlacement);
        }



        /// <summary>
        /// Handler for tab selector visibility commmand
        /// </summary>
        private static void HandleShowTabSelectorCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Toggles based on the current state. Only an exact true, meaning the selector is
            // visible, leads to Collapsed. A false or null result leads to Visible. For example,
            // if the selector is collapsed on the selected controls, clicking makes them all
            // Visible.
            var visibility = CheckTabSelector(selection) == true ? SMVisibility.Collapsed : SMVisibility.Visible;
            // The transaction manager comes from the first selected item's model. This requires a
            // non-empty selection whose first model is a VisualModel that is also an Element. All
            // changes below share this one user transaction.
            using (var transaction = ((Element)(VisualModel)selection.First().Model).TransactionManager.BeginTransaction("Set property", TransactionPurpose.User))
            {
                // Every selected item gets the same computed visibility, so a mixed selection ends
                // up uniform.
                foreach (var viewModel in selection)
                {
                    // View models whose model is not an LVTabControlModel are skipped rather than
                    // rejected.
                    if (viewModel.Model is LVTabControlModel model)
                    {
                        // Each matching model gets the value computed once above, not a value
                        // toggled per model.
                        model.TabSelectorVisibility = visibility;
                    }
                }
                // Commits only after the loop, so all the visibility changes are committed
                // together.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Handler for running the TabControlCommands.ShowTabSelectorCommand command in the current command context
        /// </summary>
        private static bool HandleCanShowTabSelectorCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ((ICheckableCommandParameter)parameter).IsChecked = CheckTabSelector(selection);
            // The checked state is set first, whatever the selection holds. The command is then
            // enabled only when every selected view model is an LVTabControlViewModel. That is the
            // condition the execute handler's casts and transaction lookup depend on.
            return selection.All(select => select is LVTabControlViewModel);
        }

        /// <summary>
        /// Helper function to check tab selector visibility
        /// </summary>
        private static bool? CheckTabSelector(IEnumerable<IViewModel> selection)
        {
            // Maps each selected tab control to whether its selector is Visible, and lets
            // GetSelectedValue combine those flags into one nullable result. Both the checkbox
            // state and the toggle direction are taken from this result.
            return ShellCommandHelpers.GetSelectedValue<LVTabControlModel, bool>(selection, tabControlModel => tabControlModel.TabSelectorVisibility == SMVisibility.Visible);
        }

        /// <summary> Can execute predicate for header instance name. </summary>
        private static bool CanExecuteHeaderInstanceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Stays false unless both the parameter type and the selection size check pass.
            bool canExecute = false;

            // The header is edited through a text field parameter; any other parameter type leaves
            // the command disabled.
            var textCommandParameter = parameter as TextCommandParameter;
            // Counts all selected items, so selecting two tab items, or a tab item plus anything
            // else, disables the command.
            if (textCommandParameter != null && selection.HasExactly(1))
            {
                // Treats the single selected item as a tab item view model and casts its model to
                // LVTabItemModel, the same type the execute handler edits.
                var model = (LVTabItemModel)selection.OfType<LVTabItemViewModel>().First().Model;
                // Pre-fills the text field with the current header so the user edits the existing
                // name rather than starting from blank.
                textCommandParameter.Text = model.Header;
                // Enabled only on this path, after the text field has been filled.
                canExecute = true;
            }

            // False when the parameter is not a TextCommandParameter or the selection size is not
            // exactly one.
            return canExecute;
        }

        /// <summary> Execute handler for header instance name. </summary>
        private static void ExecuteHeaderInstanceName(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A soft cast: any other parameter type makes the execute handler do nothing.
            var textCommandParameter = parameter as TextCommandParameter;

            // Without a text parameter there is no new header to apply, so nothing changes.
            if (textCommandParameter != null)
            {
                // The new header is read from the parameter before the selection is checked.
                var newHeader = textCommandParameter.Text;

                // Counts only tab item view models. So unlike the can-execute check, a selection
                // holding one tab item plus other items would still pass here.
                if (selection.OfType<LVTabItemViewModel>().HasExactly(1))
                {
                    // A soft cast, so a model of another type becomes null and is skipped at the
                    // next check rather than throwing.
                    var model = (selection.OfType<LVTabItemViewModel>().First().Model) as LVTabItemModel;

                    // Guards the transaction lookup below, which needs a non-null model.
                    if (model != null)
                    {
                        // Opens a user transaction named "Update tab name" on the tab item's own
                        // model, so the header change is tracked under that name.
                        using (var transaction = model.TransactionManager.BeginTransaction("Update tab name", TransactionPurpose.User))
                        {
                            // Assigns the text as entered, with no trimming or empty check, so an
                            // empty string becomes the header.
                            model.Header = newHeader;
                            // Commits inside the using block, after the header has been set.
                            transaction.Commit();
                        }
                    }
                }
            }
        }
    }
}
