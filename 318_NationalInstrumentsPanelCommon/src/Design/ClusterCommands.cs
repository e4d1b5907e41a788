/*
 * Declares the shell commands for editing cluster items and choosing a cluster's auto-arrange
 * mode, and fills command presentation contexts with them. The four set-arrange commands share one
 * execute handler and one can-execute handler; each is bound through SetParameter to its own
 * ClusterAutoArrange value, which the handlers read back from the command parameter. The
 * can-execute handler checks the command whose value matches the selection's current mode and
 * reports every set-arrange command as enabled. The execute handler writes the chosen value to the
 * selected cluster models through one TransactOnElements call. One entry point places the commands
 * as a combo-box group for the configuration pane, the other as popup items under a context-menu
 * parent.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Commands to operate on clusters.
    /// </summary>
    public static class ClusterCommands
    {
        /// <summary>The command used to edit cluster items.</summary>
        public static readonly ICommandEx EditClusterItemsCommand =
            new ShellRelayCommand
            {
                UniqueId = "NI.ClusterCommands.EditClusterItemsCommand"
            };

        /// <summary>Command for the combobox set Cluster Arrange choices.</summary>
        public static readonly ICommandEx SelectClusterArrangeCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = PanelCommon.Resources.LocalizedStrings.ClusterCommands_SelectArrangeArrangeCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ClusterCommands), "Resources/Diagram/Constants/Arrange_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ClusterCommands), "Resources/Diagram/Constants/Arrange_16x16.png"),
            UniqueId = $"NI.ClusterCommands:{nameof(SelectClusterArrangeCommand)}",
        };

        /// <summary>Command to drop down the list that contains the cluster arrange options.</summary>
        public static readonly ICommandEx ClusterArrangeMenuCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            UniqueId = $"NI.ClusterCommands:{nameof(ClusterArrangeMenuCommand)}",
            LabelTitle = PanelCommon.Resources.LocalizedStrings.ClusterCommands_ClusterArrangeMenuCommandName,
            Weight = 0.71
        };

        /// <summary>Command to set the Cluster Arrange value to none.</summary>
        public static readonly ICommandEx SetClusterArrangeNoneCommand = new ShellSelectionRelayCommand(ChangeClusterAutoArrange, CanChangeAutoArrange)
        {
            LabelTitle = PanelCommon.Resources.LocalizedStrings.ClusterCommands_SetClusterArrangeNoneCommandName,
            UniqueId = $"NI.ClusterCommands:{nameof(SetClusterArrangeNoneCommand)}",
        }.SetParameter(ClusterAutoArrange.None);

        /// <summary>Command to set the Cluster Arrange value to SizeToFit</summary>
        public static readonly ICommandEx SetClusterArrangeSizeToFitCommand = new ShellSelectionRelayCommand(ChangeClusterAutoArrange, CanChangeAutoArrange)
        {
            LabelTitle = PanelCommon.Resources.LocalizedStrings.ClusterCommands_SetClusterArrangeSizeToFitCommandName,
            UniqueId = $"NI.ClusterCommands:{nameof(SetClusterArrangeSizeToFitCommand)}",
        }.SetParameter(ClusterAutoArrange.SizeToFit);

        /// <summary>Command to set the Cluster Arrange value to horizontal</summary>
        public static readonly ICommandEx SetClusterArrangeToHorizontalCommand = new ShellSelectionRelayCommand(ChangeClusterAutoArrange, CanChangeAutoArrange)
        {
            LabelTitle = PanelCommon.Resources.LocalizedStrings.ClusterCommands_SetClusterArrangeToHorizontalCommandName,
            UniqueId = $"NI.ClusterCommands:{nameof(SetClusterArrangeToHorizontalCommand)}",
        }.SetParameter(ClusterAutoArrange.Horizontal);

        /// <summary>Command to set the Cluster Arrange value to vertical</summary>
        public static readonly ICommandEx SetClusterArrangeToVerticalCommand = new ShellSelectionRelayCommand(ChangeClusterAutoArrange, CanChangeAutoArrange)
        {
            LabelTitle = PanelCommon.Resources.LocalizedStrings.ClusterCommands_SetClusterArrangeToVerticalCommandName,
            UniqueId = $"NI.ClusterCommands:{nameof(SetClusterArrangeToVerticalCommand)}",
        }.SetParameter(ClusterAutoArrange.Vertical);

        #region Context Menu Item Methods

        /// <summary>
        /// Adds the context menu options to set the arrange options.
        /// </summary>
        /// <param name="context">The context to which to add the cluster commands.</param>
        public static void AddClusterArrangeContent(ICommandPresentationContext context)
        {
            // Commands added inside this using block belong to the combo-box group headed by
            // SelectClusterArrangeCommand; the group is closed when the returned object is
            // disposed.
            using (context.AddGroup(SelectClusterArrangeCommand, ComboBoxLayoutFactory.ForConfigurationPane))
            {
                context.Add(SetClusterArrangeNoneCommand);
                context.Add(SetClusterArrangeSizeToFitCommand);
                context.Add(SetClusterArrangeToHorizontalCommand);
                context.Add(SetClusterArrangeToVerticalCommand);
            }
        }

        /// <summary>
        /// Adds the main menu option to set the arrange options.
        /// </summary>
        /// <param name="context">The context to which to add the cluster commands.</param>
        public static void AddClusterArrangeContextMenu(ICommandPresentationContext context)
        {
            // The separator's weight of 0.7 sits directly below the 0.71 weight given to
            // ClusterArrangeMenuCommand.
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
            {
                Weight = 0.7
            });
            // Setting PopupMenuParent makes each item a child of ClusterArrangeMenuCommand, whose
            // own handler does nothing and which only serves to hold the drop-down list.
            context.Add(new ShellCommandInstance(SetClusterArrangeNoneCommand)
            {
                PopupMenuParent = ClusterArrangeMenuCommand
            });
            context.Add(new ShellCommandInstance(SetClusterArrangeSizeToFitCommand)
            {
                PopupMenuParent = ClusterArrangeMenuCommand
            });
            context.Add(new ShellCommandInstance(SetClusterArrangeToHorizontalCommand)
            {
                PopupMenuParent = ClusterArrangeMenuCommand
            });
            context.Add(new ShellCommandInstance(SetClusterArrangeToVerticalCommand)
            {
                PopupMenuParent = ClusterArrangeMenuCommand
            });
        }

        private static bool CanChangeAutoArrange(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The cast relies on each set-arrange command having been given a ClusterAutoArrange
            // value through SetParameter.
            var arrange = (ClusterAutoArrange)parameter.Parameter;
            // The checked state is true only when the selected clusters' mode equals this
            // command's value; for example, with a Horizontal cluster selected, only
            // SetClusterArrangeToHorizontalCommand shows as checked.
            var clusterArrange = selection.GetSelectedValue<IClusterModel, ClusterAutoArrange>(model => model.AutoArrange);
            ((ICheckableCommandParameter)parameter).IsChecked = clusterArrange == arrange;

            // The result is true regardless of the selection, so all four set-arrange commands
            // stay enabled.
            return true;
        }

        private static void ChangeClusterAutoArrange(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var autoArrange = (ClusterAutoArrange)parameter.Parameter;
            // The selected cluster models are copied into a list before being converted to
            // elements.
            var models = selection.GetSelectedModels<IClusterModel>().ToList();
            var lst = new List<Element>();
            foreach (var model in models)
            {
                lst.Add(model as Element);
            }
            // Every collected element gets the new value through a single TransactOnElements call
            // labelled "Change auto arrange"; the lambda casts each element back to IClusterModel
            // to set AutoArrange.
            lst.TransactOnElements("Change auto arrange", model => ((IClusterModel)model).AutoArrange = autoArrange);
        }
        #endregion

    }
}
