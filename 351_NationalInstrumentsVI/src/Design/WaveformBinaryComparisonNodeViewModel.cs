using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a waveform comparison node. It draws an icon chosen by the node's kind and
    /// offers two radio-style commands that switch the node between comparing elements and
    /// comparing aggregates.
    /// </summary>
    internal class WaveformBinaryComparisonNodeViewModel : NodeViewModel
    {
        public WaveformBinaryComparisonNodeViewModel(WaveformBinaryComparisonOperation model)
            : base(model)
        {
        }

        #region Custom View Model Properties

        /// <summary>
        /// Gets the enumeration of RenderData objects of this ViewModel.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The triangle background comes first so the kind-specific glyph yielded after it
                // is drawn on top.
                yield return StockAssets.GetPrimitiveTriangle(this);

                ViewModelImageData imageData = new ViewModelImageData(this);
                // A kind without a case here leaves ImageUri unset, so only the triangle has a
                // glyph to show for it.
                switch (WaveformBinaryComparisonNode.Kind)
                {
                    case ComparisonNodeKind.IsGreater:
                        imageData.ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/Greater");
                        break;
                    case ComparisonNodeKind.IsGreaterOrEqual:
                        imageData.ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/GreaterOrEqual");
                        break;
                    case ComparisonNodeKind.IsLess:
                        imageData.ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/less");
                        break;
                    case ComparisonNodeKind.IsLessOrEqual:
                        imageData.ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/lessOrEqual");
                        break;
                    case ComparisonNodeKind.IsEqual:
                        imageData.ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/Equal");
                        break;
                    case ComparisonNodeKind.IsNotEqual:
                        imageData.ImageUri = new ResourceUri(typeof(MocCommon.MocCommonResource), "Resources/Diagram/Nodes/NotEqual");
                        break;
                }
                yield return imageData;
            }
        }

        /// <summary>
        /// The cast holds because the constructor accepts only a WaveformBinaryComparisonOperation
        /// as the element.
        /// </summary>
        public WaveformBinaryComparisonOperation WaveformBinaryComparisonNode
        {
            get { return (WaveformBinaryComparisonOperation)Element; }
        }

        public SourceModel.ComparisonMode? ComparisonMode
        {
            // GetProperty is typed to WaveformBinaryComparisonOperation and may yield no value,
            // which is why the result is nullable.
            get { return (SourceModel.ComparisonMode?)GetProperty<WaveformBinaryComparisonOperation>(e => e.ComparisonMode); }
            set
            {
                // The change is wrapped in a user transaction so that it becomes one undoable
                // step.
                using (IActiveTransaction txn = TransactionManager.BeginTransaction("Set Waveform ComparisonMode", TransactionPurpose.User))
                {
                    Execute<WaveformBinaryComparisonOperation>(model =>
                    {
                        // value.Value throws if null is assigned, so callers must always pass a
                        // concrete mode.
                        model.ComparisonMode = value.Value;
                    });

                    // If Commit is not reached, disposing the transaction leaves it uncommitted.
                    txn.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the small comparison mode image to use in commands in the configuration pane.
        /// </summary>
        public ImageSource ComparisonModeSmallImage
        {
            get
            {
                // Any mode other than CompareAggregates falls back to the compare-elements image.
                ImageSource icon = SetCompareElementsCommand.SmallImageSource;
                if (WaveformBinaryComparisonNode.ComparisonMode == SourceModel.ComparisonMode.CompareAggregates)
                {
                    icon = SetCompareAggregatesCommand.SmallImageSource;
                }

                return icon;
            }
        }

        #endregion Custom View Model Properties

        #region Commands

        /// <summary>
        /// Gets a command that will not take any parameters. It will be used as a header for the other
        /// CompareElementsCommand and CompareAggregatesCommand commands and will currently show a selection.
        /// </summary>
        public static readonly ICommandEx CompareHeaderCommand = new ShellRelayCommand { UniqueId = "NI.VIDiagramNodeCommands:WaveformCompareHeaderCommand", LabelTitle = LocalizedStrings.ComparisonNodeEditor_CompareHeaderCommandName };

        /// <summary>
        /// Gets a command that will set the comparison mode on the waveform comparison node to compare elements.
        /// </summary>
        /// <remarks> The command is bindable, multi-edit and is a single choice in a selection of two.</remarks>
        public static readonly ShellSelectionRelayCommand SetCompareElementsCommand = new ShellSelectionRelayCommand(OnSetCompareElements, OnCanSetCompareElements)
        {
            UniqueId = "NI.VIDiagramNodeCommands:WaveformCompareElements",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareElementsCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_16x16.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Gets a command that will set the comparison mode on the waveform comparison node to compare aggregates.
        /// </summary>
        /// <remarks> The command is bindable, multi-edit and is a single choice in a selection of two.</remarks>
        public static readonly ShellSelectionRelayCommand SetCompareAggregatesCommand = new ShellSelectionRelayCommand(OnSetCompareAggregates, OnCanSetCompareAggregates)
        {
            UniqueId = "NI.VIDiagramNodeCommands:WaveformCompareAggregates",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_16x16.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Handles setting the ComparisonMode to compare elements if appropriate.
        /// </summary>
        /// <param name="parameter">Unused.</param>
        /// <param name="selection">All selected elements.</param>
        /// <param name="host">Unused.</param>
        /// <param name="site">Unused.</param>
        private static void OnSetCompareElements(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // OfType drops view models of other node types, so a mixed selection changes only the
            // comparison nodes. Each node gets its own transaction.
            foreach (var comparisonNodeViewModel in selection.OfType<WaveformBinaryComparisonNodeViewModel>())
            {
                // OfType never yields null, so this check always passes.
                if (comparisonNodeViewModel != null)
                {
                    comparisonNodeViewModel.ComparisonMode = SourceModel.ComparisonMode.CompareElements;
                }
            }
        }

        /// <summary>
        /// Determines whether the set operation can be executed. The Check will be on only if all of the nodes are set to CompareElements.
        /// </summary>
        /// <param name="parameter">The command parameter. This should say whether or not the command is checked.</param>
        /// <param name="selection">All selected elements.</param>
        /// <param name="host">Unused.</param>
        /// <param name="site">Unused.</param>
        /// <returns>Always true.</returns>
        private static bool OnCanSetCompareElements(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Without a checkable parameter the loop changes nothing and the command only reports
            // that it can run.
            var checkableCommandParameter = parameter as ICheckableCommandParameter;

            // The check ends up true only if every comparison node is in CompareElements. The
            // first node that differs clears it and stops the loop. With no comparison nodes
            // selected, IsChecked is left untouched.
            foreach (var comparisonNodeViewModel in selection.OfType<WaveformBinaryComparisonNodeViewModel>())
            {
                if (checkableCommandParameter != null && comparisonNodeViewModel != null)
                {
                    if (comparisonNodeViewModel.ComparisonMode != null && comparisonNodeViewModel.WaveformBinaryComparisonNode.ComparisonMode == SourceModel.ComparisonMode.CompareElements)
                    {
                        checkableCommandParameter.IsChecked = true;
                    }
                    else
                    {
                        checkableCommandParameter.IsChecked = false;
                        break;
                    }
                }
            }

            // Returning true keeps the command enabled whatever the selection holds.
            return true;
        }

        /// <summary>
        /// Handles setting the ComparisonMode to compare aggregates if appropriate.
        /// </summary>
        /// <param name="parameter">Unused.</param>
        /// <param name="selection">All selected elements.</param>
        /// <param name="host">Unused.</param>
        /// <param name="site">Unused.</param>
        private static void OnSetCompareAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Same as OnSetCompareElements, applied with the aggregates mode.
            foreach (var comparisonNodeViewModel in selection.OfType<WaveformBinaryComparisonNodeViewModel>())
            {
                if (comparisonNodeViewModel != null)
                {
                    comparisonNodeViewModel.ComparisonMode = SourceModel.ComparisonMode.CompareAggregates;
                }
            }
        }

        /// <summary>
        /// Determines if the selected nodes are all in a mode that can compare aggregates. The Check will be on only if all of the nodes are set to CompareAggregates.
        /// </summary>
        /// <param name="parameter">The command parameter. This should say whether or not the command is checked.</param>
        /// <param name="selection">All selected elements.</param>
        /// <param name="host">Unused.</param>
        /// <param name="site">Unused.</param>
        /// <returns>Always true.</returns>
        private static bool OnCanSetCompareAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Mirrors OnCanSetCompareElements, testing for CompareAggregates instead.
            var checkableCommandParameter = parameter as ICheckableCommandParameter;
            foreach (var comparisonNodeViewModel in selection.OfType<WaveformBinaryComparisonNodeViewModel>())
            {
                if (checkableCommandParameter != null && comparisonNodeViewModel != null)
                {
                    if (comparisonNodeViewModel.ComparisonMode != null && comparisonNodeViewModel.WaveformBinaryComparisonNode.ComparisonMode == SourceModel.ComparisonMode.CompareAggregates)
                    {
                        checkableCommandParameter.IsChecked = true;
                    }
                    else
                    {
                        checkableCommandParameter.IsChecked = false;
                        break;
                    }
                }
            }

            // Returning true keeps the command enabled; this method only sets the check state.
            return true;
        }

        /// <summary>
        /// Adds the comparison mode commands to the configuration pane.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is added first, and the comparison group is appended after it.
            base.CreateCommandContent(context);

            // add the comparison mode command group to the Configuration Pane for the comparison node
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The header command titles the radio group that holds the two mode choices.
                    using (context.AddGroup(CompareHeaderCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(SetCompareElementsCommand);
                        context.Add(SetCompareAggregatesCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the OnCreateContextMenu event.
        /// </summary>
        /// <param name="args">The arguments for the event.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // Menu entries are added only while editing, and only for the node that raised the
            // menu, so a context menu shown on another element does not get these entries.
            if (args.CurrentKeywords.Contains((BindingKeyword)"Editing") && args.ViewModelSource == this)
            {
                // Elements is given the higher weight (.2 against .1), which sets the order of the
                // two entries. Each wraps the shared static command with a menu label and no icon.
                var commStart = new ShellCommandInstance(SetCompareElementsCommand)
                {
                    Weight = .2,
                    LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareElementsContextName,
                    SmallImageSource = null
                };
                args.Add(commStart);
                args.Add(new ShellCommandInstance(SetCompareAggregatesCommand)
                {
                    Weight = .1,
                    LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesContextName,
                    SmallImageSource = null
                });

                // The separator is tied to the first entry so the pair is set apart from the other
                // items.
                args.Add(CommandHelpers.CreateAdjacentSeparator(commStart, true));
            }
        }

        #endregion Commands

        /// <summary>
        /// Notifies that model property has changed.
        /// </summary>
        /// <param name="modelElement">Property changed in.</param>
        /// <param name="propertyName">Property name that has changed.</param>
        /// <param name="transactionItem">Transaction item corresponding to the property change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // Both properties read the model's mode, so both must be raised when it changes.
            if (propertyName == "ComparisonMode")
            {
                NotifyPropertyChanged("ComparisonMode");
                NotifyPropertyChanged("ComparisonModeSmallImage");
            }
        }
    }
}
