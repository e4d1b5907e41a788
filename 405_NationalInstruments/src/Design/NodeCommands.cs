using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part; 309, 351, 381, 267, 238 and this part's method call view model name it): the label
    // commands of the selected diagram nodes and the prefix of the node commands' ids. Not written: the label name editor.

    /// <summary>The label commands of the selected diagram nodes.</summary>
    public static class NodeCommands
    {
        /// <summary>The prefix of the node commands' unique ids.</summary>
        public const string UniqueIdPrefix = "NI.NodeCommands:";

        /// <summary>The group of the commands that choose the instance of an overloaded node (329's communications product hides
        /// it; nothing of this generation adds its items).</summary>
        public static readonly ICommandEx SelectOverloadInstanceGroupCommand = new ShellRelayCommand
        {
            UniqueId = UniqueIdPrefix + "SelectOverloadInstanceGroup",
            LabelTitle = "Select Instance"
        };

        /// <summary>Chooses the instance of an overloaded node (329's communications product hides it; no node of this
        /// generation offers it).</summary>
        public static readonly ICommandEx SelectOverloadInstanceCommand = new ShellRelayCommand
        {
            UniqueId = UniqueIdPrefix + "SelectOverloadInstance",
            LabelTitle = "Select Instance"
        };

        /// <summary>The group of a node's label commands.</summary>
        public static readonly ICommandEx LabelSubgroupCommand = new ShellRelayCommand
        {
            UniqueId = UniqueIdPrefix + "LabelSubgroup",
            LabelTitle = "Label"
        };

        /// <summary>Shows or hides the labels of the selected nodes (a check box: checked when all show theirs).</summary>
        public static readonly ICommandEx ToggleLabelVisibleCommand = new ShellSelectionRelayCommand(ToggleLabelVisible, CanToggleLabelVisible)
        {
            UniqueId = UniqueIdPrefix + "ToggleLabelVisible",
            LabelTitle = "Label"
        };

        /// <summary>The context menu's form of <see cref="ToggleLabelVisibleCommand"/>.</summary>
        public static readonly ICommandEx ToggleLabelVisibleContextMenuCommand = new ShellSelectionRelayCommand(ToggleLabelVisible, CanToggleLabelVisible)
        {
            UniqueId = UniqueIdPrefix + "ToggleLabelVisibleContextMenu",
            LabelTitle = "Label"
        };

        /// <summary>Places the labels of the selected nodes beside them (a choice of <see cref="LabelPosition"/>).</summary>
        public static readonly ICommandEx LabelPositionCommand = new GalleryCommand(
            CanSetLabelPosition,
            SetLabelPosition,
            Enum.GetValues(typeof(LabelPosition)).Cast<LabelPosition>().Select(position => new ChoiceCommandParameterChoice(position, position.ToString())))
        {
            UniqueId = UniqueIdPrefix + "LabelPosition",
            LabelTitle = "Position"
        };

        /// <summary>Adds the choice of where the selected nodes' labels stand.</summary>
        /// <param name="context">The command presentation.</param>
        /// <summary>Sizes the selected nodes' labels to their text (checked) or lets them keep their size (309's literals).</summary>
        public static readonly ICommandEx AutoSizeLabelCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetSizeToText(parameter, SelectedNodes(selection).Select(node => node.Label)),
            (parameter, selection, host, site) => CanSetSizeToText(parameter, SelectedNodes(selection).Select(node => node.Label)))
        {
            UniqueId = UniqueIdPrefix + "AutoSizeLabel",
            LabelTitle = "Size to text"
        };

        /// <summary>Sizes the selected diagram texts (309's comments) to their text (checked) or lets them keep their size.</summary>
        public static readonly ICommandEx AutoSizeTextCommand = new ShellSelectionRelayCommand(
            (parameter, selection, host, site) => SetSizeToText(parameter, SelectedTexts(selection)),
            (parameter, selection, host, site) => CanSetSizeToText(parameter, SelectedTexts(selection)))
        {
            UniqueId = UniqueIdPrefix + "AutoSizeText",
            LabelTitle = "Size to text"
        };

        public static void AddLabelLocationContent(ICommandPresentationContext context)
        {
            context.Add(LabelPositionCommand, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <summary>Gets whether a node of the selection can show a label; a check box parameter is checked when every
        /// selected node shows its label.</summary>
        public static bool CanToggleLabelVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var nodes = SelectedNodes(selection);
            var checkable = parameter as ICheckableCommandParameter;
            if (checkable != null)
            {
                checkable.IsChecked = nodes.Count > 0 && nodes.All(node => node.Label?.Visible == true);
            }
            return nodes.Count > 0;
        }

        /// <summary>Shows the labels of the selected nodes (a checked check box, or when one of them hides its label) or
        /// hides them, in one transaction.</summary>
        public static void ToggleLabelVisible(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var nodes = SelectedNodes(selection);
            if (nodes.Count == 0)
            {
                return;
            }
            var visible = (parameter as ICheckableCommandParameter)?.IsChecked ?? !nodes.All(node => node.Label?.Visible == true);
            using (var transaction = nodes[0].TransactionManager.BeginTransaction("Label Visible", TransactionPurpose.User))
            {
                foreach (var node in nodes)
                {
                    node.SetLabelVisible(visible);
                }
                transaction.Commit();
            }
        }

        private static bool CanSetLabelPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var labeled = SelectedNodes(selection).Where(node => node.Label != null).ToList();
            var positions = labeled.Select(node => node.GetLabelPosition()).Distinct().ToList();
            if (positions.Count == 1)
            {
                ChoiceCommandParameter.SetChosen(parameter, positions[0]);
            }
            return labeled.Count > 0;
        }

        private static void SetLabelPosition(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chosen = ChoiceCommandParameter.GetChosen(parameter);
            var position = chosen as LabelPosition? ?? (chosen as ChoiceCommandParameterChoice)?.Value as LabelPosition?;
            var labeled = SelectedNodes(selection).Where(node => node.Label != null).ToList();
            if (position == null || labeled.Count == 0)
            {
                return;
            }
            using (var transaction = labeled[0].TransactionManager.BeginTransaction("Label Position", TransactionPurpose.User))
            {
                foreach (var node in labeled)
                {
                    node.SetLabelPosition(position.Value);
                }
                transaction.Commit();
            }
        }

        private static IEnumerable<DiagramText> SelectedTexts(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>()).Select(viewModel => viewModel?.Model as DiagramText);
        }

        private static bool CanSetSizeToText(ICommandParameter parameter, IEnumerable<DiagramText> texts)
        {
            var list = texts.Where(text => text != null).Distinct().ToList();
            if (parameter is ICheckableCommandParameter checkable)
            {
                checkable.IsChecked = list.Count > 0 && list.All(text => text.SizeToText);
            }
            return list.Count > 0;
        }

        private static void SetSizeToText(ICommandParameter parameter, IEnumerable<DiagramText> texts)
        {
            var list = texts.Where(text => text != null).Distinct().ToList();
            if (list.Count == 0)
            {
                return;
            }
            var sizeToText = (parameter as ICheckableCommandParameter)?.IsChecked ?? !list.All(text => text.SizeToText);
            using (var transaction = list[0].TransactionManager.BeginTransaction("Size to text", TransactionPurpose.User))
            {
                foreach (var text in list)
                {
                    text.SizeToText = sizeToText;
                }
                transaction.Commit();
            }
        }

        private static List<Node> SelectedNodes(IEnumerable<IViewModel> selection)
        {
            return (selection ?? Enumerable.Empty<IViewModel>()).Select(viewModel => viewModel?.Model as Node).Where(node => node != null).Distinct().ToList();
        }
    }
}
