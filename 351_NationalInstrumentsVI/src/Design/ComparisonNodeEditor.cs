/*
 * Provides the editor view model for comparison nodes: it draws the node glyph by comparison kind,
 * exposes the comparison mode for binding and offers two radio-style commands that switch between
 * comparing elements and comparing aggregates. The mode setter writes to the model inside an
 * undoable transaction. The static command handlers set that property on every comparison editor
 * in the selection, and the can-execute handlers set each command's checked state.
 * ModelPropertyChanged raises change notices for the mode and its image, so bound controls update
 * after any change, including an undo.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class acts as the ViewModel for all <see cref="NationalInstruments.VI.SourceModel.ComparisonNode"/> in the editor
    /// </summary>
    public class ComparisonNodeEditor : NodeViewModel
    {
        #region Framework Commands
        /// <summary>
        /// Command for the header.
        /// </summary>
        public static readonly ICommandEx CompareHeaderCommand = new ShellRelayCommand
        {
            UniqueId = "NI.VIDiagramNodeCommands:CompareHeaderCommand",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_CompareHeaderCommandName
        };

        /// <summary>
        /// This command will change the comparison method to compare elements
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetCompareElementsCommand = new ShellSelectionRelayCommand(OnSetCompareElements, OnCanSetCompareElements)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CompareElements",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareElementsCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_16x16.png"),
            UIType = "radioButton",
        };

        /// <summary>
        /// This command will change the comparison method to compare aggregates
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetCompareAggregatesCommand = new ShellSelectionRelayCommand(OnSetCompareAggregates, OnCanSetCompareAggregates)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CompareAggregates",
            LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesCommandName,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_16x16.png"),
            UIType = "radioButton"
        };
        #endregion

        /// <summary>
        /// This constructor should receive a <see cref="ComparisonNode"/> and initiates a <see cref="ComparisonNodeEditor"/> instance corresponding to the node type.
        /// </summary>
        /// <param name="model"></param>
        public ComparisonNodeEditor(ComparisonNode model) : base(model)
        {
        }

        /// <summary>
        /// Gets the <see cref="RenderData"/> for this element.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // MaxAndMin and InRangeAndCoerce nodes sit on a rectangle and every other kind
                // sits on a triangle; this base shape is yielded before the symbol image.
                if (ComparisonNode.Kind == ComparisonNodeKind.InRangeAndCoerce || ComparisonNode.Kind == ComparisonNodeKind.MaxAndMin)
                {
                    yield return StockAssets.GetPrimitiveRectangle(this);
                }
                else
                {
                    yield return StockAssets.GetPrimitiveTriangle(this);
                }

                ViewModelImageData renderData = new ViewModelImageData(this);

                // The symbol image is chosen by kind; a kind not listed here still yields the
                // image data, with no ImageUri set.
                switch (ComparisonNode.Kind)
                {
                    case ComparisonNodeKind.IsGreater:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Greater");
                        break;
                    case ComparisonNodeKind.IsGreaterOrEqual:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/GreaterOrEqual");
                        break;
                    case ComparisonNodeKind.IsLess:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/less");
                        break;
                    case ComparisonNodeKind.IsLessOrEqual:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/lessOrEqual");
                        break;
                    case ComparisonNodeKind.IsEqual:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/Equal");
                        break;
                    case ComparisonNodeKind.IsNotEqual:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/NotEqual");
                        break;
                    case ComparisonNodeKind.MaxAndMin:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/MaxAndMin");
                        break;
                    case ComparisonNodeKind.InRangeAndCoerce:
                        renderData.ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/InRangeAndCoerce");
                        break;
                }

                yield return renderData;
            }
        }
        /// <summary>
        /// Gets the <see cref="ComparisonNode"/> element of this view
        /// </summary>
        public ComparisonNode ComparisonNode => (ComparisonNode)Element;

        /// <summary>
        /// The comparison mode of the comparison node
        /// </summary>
        public ComparisonMode? ComparisonMode
        {
            // The value comes from the base GetProperty helper using the node's ComparisonMode,
            // and it is nullable, which is why the can-execute handlers check HasValue.
            get => (ComparisonMode?)GetProperty((ComparisonNode e) => e.ComparisonMode);
            set
            {
                // The change is wrapped in an undoable transaction, so one mode switch becomes one
                // undo step; the transaction is committed only after Execute returns.
                using (var transaction = TransactionManager.BeginTransaction(PlatformFramework.ViewSharedResourceIds.CommandName_DefaultSetPropertyTransactionName, TransactionPurpose.Undoable))
                {
                    Execute<ComparisonNode>(model =>
                    {
                        // The value must not be null: casting an empty nullable to ComparisonMode
                        // throws InvalidOperationException, and the transaction is then disposed
                        // without being committed.
                        model.ComparisonMode = (ComparisonMode)value;
                    });
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Gets the images associated with the <see cref="ComparisonMode"/>
        /// </summary>
        public System.Windows.Media.ImageSource ComparisonModeSmallImage
        {
            get
            {
                // The compare-elements icon is the default, and the compare-aggregates icon is
                // used only when the node is in CompareAggregates mode. The mode is read straight
                // from the model, not from the nullable property.
                System.Windows.Media.ImageSource image = SetCompareElementsCommand.SmallImageSource;
                if (ComparisonNode.ComparisonMode == VI.SourceModel.ComparisonMode.CompareAggregates)
                {
                    image = SetCompareAggregatesCommand.SmallImageSource;
                }

                return image;
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The image is derived from the mode, so both properties are announced together; if
            // only ComparisonMode were raised, a bound icon would stay stale.
            if (propertyName == nameof(ComparisonMode))
            {
                NotifyPropertyChanged(nameof(ComparisonMode));
                NotifyPropertyChanged(nameof(ComparisonModeSmallImage));
            }
        }

        #region Command Handlers
        /// <summary>
        /// Command handler for changing the comparison to compare elements.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        private static void OnSetCompareElements(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The loop walks the comparison editors in the selection and ignores other view
            // models. Each assignment goes through the property setter, so each editor gets its
            // own undoable transaction.
            foreach (ComparisonNodeEditor editor in selection.OfType<ComparisonNodeEditor>())
            {
                if (editor != null)
                {
                    editor.ComparisonMode = VI.SourceModel.ComparisonMode.CompareElements;
                }
            }
        }

        /// <summary>
        /// CanExecuteHandler that checks if the command is available for this node.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        /// <returns></returns>
        private static bool OnCanSetCompareElements(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The check state is set only when the parameter is checkable. Each selected editor
            // whose mode has a value equal to the enum's zero value keeps the command checked, and
            // the first editor that fails sets it unchecked and stops. For example, with three
            // selected nodes where the second fails, the result is unchecked. An empty selection
            // leaves the check state untouched.
            ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
            foreach (ComparisonNodeEditor editor in selection.OfType<ComparisonNodeEditor>())
            {
                if (checkableParameter != null && editor != null)
                {
                    if (editor.ComparisonMode.HasValue && editor.ComparisonNode.ComparisonMode == 0)
                    {
                        checkableParameter.IsChecked = true;
                    }
                    else
                    {
                        checkableParameter.IsChecked = false;
                        break;
                    }
                }
            }
            // The command stays enabled whatever the selection holds; only the check state varies.
            return true;
        }

        /// <summary>
        /// Command handler for compare aggregates.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        private static void OnSetCompareAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Like the compare-elements handler, this assigns through the setter, so each selected
            // comparison editor gets its own transaction.
            foreach (ComparisonNodeEditor editor in selection.OfType<ComparisonNodeEditor>())
            {
                if (editor != null)
                {
                    editor.ComparisonMode = VI.SourceModel.ComparisonMode.CompareAggregates;
                }
            }
        }

        /// <summary>
        /// CanExecuteHandler for compare aggregates.
        /// </summary>
        /// <param name="parameter"></param>
        /// <param name="selection"></param>
        /// <param name="host"></param>
        /// <param name="site"></param>
        /// <returns></returns>
        private static bool OnCanSetCompareAggregates(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The same all-must-match rule applies here: the command is checked only when every
            // selected comparison editor has a mode equal to CompareAggregates, and the first
            // editor that doesn't match unchecks it and ends the loop.
            ICheckableCommandParameter checkableParameter = parameter as ICheckableCommandParameter;
            foreach (ComparisonNodeEditor editor in selection.OfType<ComparisonNodeEditor>())
            {
                if (checkableParameter != null && editor != null)
                {
                    if (editor.ComparisonMode.HasValue && editor.ComparisonNode.ComparisonMode == VI.SourceModel.ComparisonMode.CompareAggregates)
                    {
                        checkableParameter.IsChecked = true;
                    }
                    else
                    {
                        checkableParameter.IsChecked = false;
                        break;
                    }
                }
            }
            // The command is always available; the handler only reports the check state.
            return true;
        }
        #endregion

        #region Glyph generation


        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The nested using blocks build the configuration pane layout from the outside in: the
            // pane, then the behavior group, then a radio group headed by CompareHeaderCommand.
            // Disposing them in reverse order closes each level.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            using (context.AddGroup(CompareHeaderCommand, RadioGroupLayoutFactory.ForConfigurationPane))
            {
                // Both mode commands are added inside the radio group, so the pane shows them as
                // one choice between two options.
                context.Add(SetCompareElementsCommand);
                context.Add(SetCompareAggregatesCommand);
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // We shouldn't be a part of the context menu when this node is hosted in the Help Diagram or in a Snippet.
            if (args.CurrentKeywords.Contains((BindingKeyword)"Editing") && args.ViewModelSource == this)
            {
                // The context menu entries wrap the shared commands in new instances with
                // menu-specific labels, weights and no small image, leaving the static commands
                // unchanged for the configuration pane.
                var compareElementsCommand = new ShellCommandInstance(SetCompareElementsCommand)
                {
                    Weight = 0.2,
                    LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareElementsContextName,
                    SmallImageSource = null
                };

                args.Add(compareElementsCommand);

                args.Add(new ShellCommandInstance(SetCompareAggregatesCommand)
                {
                    Weight = 0.1,
                    LabelTitle = LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesContextName,
                    SmallImageSource = null
                });

                // The separator is tied to the compare-elements entry and placed before it, since
                // addAfter is false.
                args.Add(CommandHelpers.CreateAdjacentSeparator(compareElementsCommand, addAfter: false));
            }
        }
        #endregion
    }
}
