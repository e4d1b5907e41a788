/*
 * Presents a waveform comparison node on the block diagram and lets the user switch it between
 * comparing elements and comparing aggregates. RenderData draws a primitive triangle plus a glyph
 * chosen from the node's comparison kind. ComparisonMode reads from the model and writes to it
 * inside a transaction. Three static commands are shared by every instance: a group header, and
 * two radio commands whose handlers act on every selected node of this type and compute the
 * checked state. The radio commands go into the configuration pane and into the editing context
 * menu. When the model reports a ComparisonMode change, bindings to the mode and to its image are
 * refreshed.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines the view model for the Waveform compare aggregates and compare elements
    /// nodes on the block diagram.
    /// </summary>
    public class WaveformOverloadBinaryComparisonNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Has no execute or can-execute handlers and serves as the label of the radio group built
        /// in CreateCommandContent.
        /// </summary>
        public static readonly ICommandEx CompareHeaderCommand = new ShellRelayCommand
        {
            UniqueId = "NI.VIDiagramNodeCommands:WaveformCompareHeaderCommand",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_CompareHeaderCommandName
        };
        
        /// <summary>
        /// Static, so one instance serves all selected nodes. Its small image also doubles as the
        /// default ComparisonModeSmallImage.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetCompareElementsCommand = new ShellSelectionRelayCommand(OnSetCompareElements, OnCanSetCompareElements)
        {
            UniqueId = "NI.VIDiagramNodeCommands:WaveformCompareElements",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareElementsCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_16x16.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Its small image is what ComparisonModeSmallImage returns when the model is in
        /// CompareAggregates mode.
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetCompareAggregatesCommand = new ShellSelectionRelayCommand(OnSetCompareAggregates, OnCanSetCompareAggregates)
        {
            UniqueId = "NI.VIDiagramNodeCommands:WaveformCompareAggregates",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_16x16.png"),
            UIType = "radioButton"
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformOverloadBinaryComparisonNodeViewModel" /> class.
        /// </summary>
        /// <param name="model">The model representing the comparison node.</param>
        public WaveformOverloadBinaryComparisonNodeViewModel(WaveformOverloadBinaryComparisonBaseNode model) : base(model)
        {
        }

        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The triangle is yielded before the comparison glyph.
                yield return StockAssets.GetPrimitiveTriangle(this);
                var nodeImage = new ViewModelImageData(this);
                // A Kind outside these six cases leaves ImageUri unset, but the image data is
                // still yielded.
                switch (WaveformOverloadBinaryComparisonNode.Kind)
                {
                    case ComparisonNodeKind.IsGreater:
                        nodeImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Greater");
                        break;
                    case ComparisonNodeKind.IsGreaterOrEqual:
                        nodeImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/GreaterOrEqual");
                        break;
                    case ComparisonNodeKind.IsLess:
                        nodeImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/less");
                        break;
                    case ComparisonNodeKind.IsLessOrEqual:
                        nodeImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/lessOrEqual");
                        break;
                    case ComparisonNodeKind.IsEqual:
                        nodeImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Equal");
                        break;
                    case ComparisonNodeKind.IsNotEqual:
                        nodeImage.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/NotEqual");
                        break;
                }
                yield return nodeImage;
            }
        }

        /// <summary>
        /// Accesses the model represented by this entity.
        /// </summary>
        public WaveformOverloadBinaryComparisonBaseNode WaveformOverloadBinaryComparisonNode
        {
            // The constructor only accepts this node type, so the cast holds for the element
            // passed in.
            get { return (WaveformOverloadBinaryComparisonBaseNode)Element; }
        }

        /// <summary>
        /// Gets or sets the compare mode.
        /// </summary>
        /// <value>The compare mode.</value>
        public ComparisonMode? ComparisonMode
        {
            // The getter is nullable, but the setter reads value.Value, so assigning null throws
            // InvalidOperationException before any model change.
            get { return (ComparisonMode?)GetProperty<WaveformOverloadBinaryComparisonBaseNode>(e => e.ComparisonMode); }
            set
            {
                // The model change is committed only if Execute returns normally. Otherwise the
                // using block disposes the transaction without reaching Commit.
                using (var transaction = TransactionManager.BeginTransaction("Set Waveform ComparisonMode"))
                {
                    Execute((WaveformOverloadBinaryComparisonBaseNode model) => model.ComparisonMode = value.Value);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the image for the current comparison mode.
        /// </summary>
        /// <value>
        /// The small image representing the comparison mode.
        /// </value>
        public System.Windows.Media.ImageSource ComparisonModeSmallImage
        {
            get
            {
                // Any mode other than CompareAggregates shows the compare-elements icon.
                var image = SetCompareElementsCommand.SmallImageSource;
                if (WaveformOverloadBinaryComparisonNode.ComparisonMode == VI.SourceModel.ComparisonMode.CompareAggregates)
                {
                    image = SetCompareAggregatesCommand.SmallImageSource;
                }
                return image;
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Both names are raised because ComparisonModeSmallImage is derived from the mode.
            // Without the second notification, a bound icon would keep showing the old mode.
            if (propertyName == "ComparisonMode")
            {
                NotifyPropertyChanged(GetNameFor(() => ComparisonMode));
                NotifyPropertyChanged(GetNameFor(() => ComparisonModeSmallImage));
            }
        }

        /// <summary>
        /// This method will be invoked when the menu item executed.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">Current composition container.</param>
        /// <param name="site">The main window.</param>
        private static void OnSetCompareElements(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Each assignment goes through the ComparisonMode setter, so each selected node gets
            // its own transaction. For example, three selected nodes produce three commits.
            foreach (var node in selection.OfType<WaveformOverloadBinaryComparisonNodeViewModel>())
            {
                if (node != null)
                {
                    node.ComparisonMode = VI.SourceModel.ComparisonMode.CompareElements;
                }
            }
        }

        /// <summary>
        /// This method will be invoked when the menu item needs refresh.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">Current composition container.</param>
        /// <param name="site">The main window.</param>
        /// <returns>Returns true if menu can be updated, otherwise returns false.</returns>
        private static bool OnCanSetCompareElements(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // A parameter that is not checkable, or a selection with no nodes of this type, leaves
            // IsChecked untouched.
            var commandParameter = parameter as ICheckableCommandParameter;
            foreach (var node in selection.OfType<WaveformOverloadBinaryComparisonNodeViewModel>())
            {
                if (commandParameter != null && node != null)
                {
                    // The box ends up checked only if every matching node is in CompareElements.
                    // For example, with the selection [elements, aggregates, elements], IsChecked
                    // is set true, then false at the second node, and the loop stops there.
                    if (node.ComparisonMode != null && node.WaveformOverloadBinaryComparisonNode.ComparisonMode == VI.SourceModel.ComparisonMode.CompareElements)
                    {
                        commandParameter.IsChecked = true;
                    }
                    else
                    {
                        commandParameter.IsChecked = false;
                        break;
                    }
                }
            }
            // Returns true in every case, so the command stays enabled and only its checked state
            // varies.
            return true;
        }

        /// <summary>
        /// This method will be invoked when the menu item executed.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">Current composition container.</param>
        /// <param name="site">The main window.</param>
        private static void OnSetCompareAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (var node in selection.OfType<WaveformOverloadBinaryComparisonNodeViewModel>())
            {
                if (node != null)
                {
                    node.ComparisonMode = VI.SourceModel.ComparisonMode.CompareAggregates;
                }
            }
        }

        /// <summary>
        /// This method will be invoked when the menu item needs refresh.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">The selection.</param>
        /// <param name="host">Current composition container.</param>
        /// <param name="site">The main window.</param>
        /// <returns>Returns true if menu can be updated, otherwise returns false.</returns>
        private static bool OnCanSetCompareAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Mirrors OnCanSetCompareElements for CompareAggregates. A non-checkable parameter, or
            // no matching nodes, leaves the checked state as it was.
            var commandParameter = parameter as ICheckableCommandParameter;
            foreach (var node in selection.OfType<WaveformOverloadBinaryComparisonNodeViewModel>())
            {
                if (commandParameter != null && node != null)
                {
                    // For the selection [aggregates, aggregates], IsChecked is true. Any node in
                    // another mode sets it false and ends the loop.
                    if (node.ComparisonMode != null && node.WaveformOverloadBinaryComparisonNode.ComparisonMode == VI.SourceModel.ComparisonMode.CompareAggregates)
                    {
                        commandParameter.IsChecked = true;
                    }
                    else
                    {
                        commandParameter.IsChecked = false;
                        break;
                    }
                }
            }
            // Always enabled, whatever the selection.
            return true;
        }

        /// <summary>
        /// Method for command execution context creation by the given <paramref name="context"/> object.
        /// </summary>
        /// <param name="context">The command context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base content is added first. The two mode commands are then nested as a radio group
            // under the behavior group.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    using (context.AddGroup(CompareHeaderCommand, RadioGroupLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(SetCompareElementsCommand);
                        context.Add(SetCompareAggregatesCommand);
                    }
                }
            }
        }

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Adding our own commands to light menu on block diagram
            if (args.GetBindingKeywords().Contains((BindingKeyword)"Editing") &&
                ReferenceEquals(args.ViewModelSource, this))
            {
                // A separate ShellCommandInstance lets the menu use its own label and weight and
                // drop the icon, without changing the shared static command. The two weights, 0.2
                // and 0.1, give the entries a fixed relative order.
                var setCompareElements = new ShellCommandInstance(SetCompareElementsCommand)
                {
                    Weight = 0.2,
                    LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareElementsContextName,
                    SmallImageSource = null
                };
                args.Add(setCompareElements);
                args.Add(new ShellCommandInstance(SetCompareAggregatesCommand)
                {
                    Weight = 0.1,
                    LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesContextName,
                    SmallImageSource = null
                });
                
                // The separator is tied to the compare-elements entry through the instance kept in
                // setCompareElements.
                args.Add(CommandHelpers.CreateAdjacentSeparator(setCompareElements, true));
            }
        }
    }
}
