/*
 * Shows a comparison node on the diagram and lets the user switch it between comparing elements
 * and comparing aggregates. RenderData picks a rectangle or triangle shape and an operator overlay
 * from the node's Kind. The ComparisonMode property reads from the model and writes through a
 * transaction, and ModelPropertyChanged re-raises it together with the derived small image so
 * bindings refresh. Three static commands are built once in the static constructor and shared by
 * all instances; their handlers act on every ComparisonNodeEditor in the current selection.
 * CreateCommandContent places the two mode commands as a radio group in the configuration pane,
 * and OnCreateContextMenu adds them to the editing context menu.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Node editor for comparison node
    /// </summary>
    public class ComparisonNodeEditor : NodeViewModel
    {
        /// <summary>
        /// The header command on the context menu
        /// </summary>
        public static readonly ICommandEx CompareHeaderCommand;

        /// <summary>
        /// Sets the comparison mode to compare elements
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetCompareElementsCommand;

        /// <summary>
        /// Sets the comparison mode to compare aggregates
        /// </summary>
        public static readonly ShellSelectionRelayCommand SetCompareAggregatesCommand;

        /// <summary>
        /// Constructs the comparison viewmodel
        /// </summary>
        /// <param name="model">The comparison node model</param>
        public ComparisonNodeEditor(ComparisonNode model)
            : base(model)
        { }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // InRangeAndCoerce and MaxAndMin get a rectangle body; every other kind gets a
                // triangle.
                if (ComparisonNode.Kind == ComparisonNodeKind.InRangeAndCoerce ||
                    ComparisonNode.Kind == ComparisonNodeKind.MaxAndMin)
                {
                    yield return this.GetPrimitiveRectangle();
                }
                else
                {
                    yield return this.GetPrimitiveTriangle();
                }

                // The overlay is yielded after the shape. A Kind with no case below leaves
                // ImageUri at its default, and the overlay is still returned.
                ViewModelImageData foregroundOverlay = new ViewModelImageData(this);
                switch (ComparisonNode.Kind)
                {
                    case ComparisonNodeKind.IsGreater:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/Greater");
                        break;
                    case ComparisonNodeKind.IsGreaterOrEqual:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/GreaterOrEqual");
                        break;
                    case ComparisonNodeKind.IsLess:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/less");
                        break;
                    case ComparisonNodeKind.IsLessOrEqual:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/lessOrEqual");
                        break;
                    case ComparisonNodeKind.IsEqual:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/Equal");
                        break;
                    case ComparisonNodeKind.IsNotEqual:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/NotEqual");
                        break;
                    case ComparisonNodeKind.MaxAndMin:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/MaxAndMin");
                        break;
                    case ComparisonNodeKind.InRangeAndCoerce:
                        foregroundOverlay.ImageUri = new ResourceUri(typeof(MocCommonResource),
                            "Resources/Diagram/Nodes/InRangeAndCoerce");
                        break;
                }
                yield return foregroundOverlay;
            }
        }

        /// <summary>
        /// The typed comparison node model
        /// </summary>
        public ComparisonNode ComparisonNode
        {
            get { return (ComparisonNode)Element; }
        }

        /// <summary>
        /// Gets the node's comparison mode (by proxy from the typed model)
        /// </summary>
        public ComparisonMode? ComparisonMode
        {
            // GetProperty reads ComparisonMode from the typed model, and the result is cast to a
            // nullable value.
            get { return (ComparisonMode?)GetProperty<ComparisonNode>(e => e.ComparisonMode); }
            set
            {
                // The write goes through a named transaction and is committed after Execute
                // applies it. Callers must assign a non-null value, because value.Value throws
                // InvalidOperationException on null.
                using (var trans = TransactionManager.BeginTransaction("Set ComparisonMode"))
                {
                    Execute<ComparisonNode>(model => model.ComparisonMode = value.Value);
                    trans.Commit();
                }
            }
        }

        /// <summary>
        /// Retrieves the small image from the selection command
        /// </summary>
        public ImageSource ComparisonModeSmallImage
        {
            get
            {
                // Starts from the compare-elements image and swaps only when the model is
                // CompareAggregates. Any other mode keeps the compare-elements image.
                ImageSource image = SetCompareElementsCommand.SmallImageSource;
                if (ComparisonNode.ComparisonMode == NationalInstruments.VI.SourceModel.ComparisonMode.CompareAggregates)
                {
                    image = SetCompareAggregatesCommand.SmallImageSource;
                }
                return image;
            }
        }

        /// <summary>
        /// Manages the notification of property changed events
        /// </summary>
        /// <param name="modelElement">The element that received the change</param>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="transactionItem">The transaction item that caused the change</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The view model property shares its name with the model property. A model change
            // therefore raises both ComparisonMode and ComparisonModeSmallImage, because the image
            // is derived from the mode.
            if (propertyName == nameof(ComparisonMode))
            {
                NotifyPropertyChanged(nameof(ComparisonMode));
                NotifyPropertyChanged(nameof(ComparisonModeSmallImage));
            }
        }

        #region Command Handlers

        private static void OnSetCompareElements(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Sets the mode on every comparison node view model in the selection, each through its
            // own transaction in the ComparisonMode setter, and skips any other selected items.
            foreach (ComparisonNodeEditor node in selection.OfType<ComparisonNodeEditor>())
            {
                if (node != null)
                {
                    node.ComparisonMode = NationalInstruments.VI.SourceModel.ComparisonMode.CompareElements;
                }
            }
        }

        private static bool OnCanSetCompareElements(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Sets the check state of the radio item. It stays checked only while every selected
            // comparison node's mode equals the enum's zero value; the first node that fails the
            // test unchecks it and stops the loop. Example: for nodes [zero, CompareAggregates],
            // it is set true and then false. If the parameter is not checkable or no comparison
            // node is selected, the check state is left alone.
            var checkableParam = parameter as ICheckableCommandParameter;
            foreach (ComparisonNodeEditor node in selection.OfType<ComparisonNodeEditor>())
            {
                if (checkableParam != null && node != null)
                {
                    if (node.ComparisonMode != null && node.ComparisonNode.ComparisonMode == 0)
                    {
                        checkableParam.IsChecked = true;
                    }
                    else
                    {
                        checkableParam.IsChecked = false;
                        break;
                    }
                }
            }
            // Returns true whatever the check result, so the command is always available.
            return true;
        }

        private static void OnSetCompareAggregates(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            foreach (ComparisonNodeEditor node in selection.OfType<ComparisonNodeEditor>())
            {
                if (node != null)
                {
                    node.ComparisonMode = NationalInstruments.VI.SourceModel.ComparisonMode.CompareAggregates;
                }
            }
        }

        /// <summary>
        /// Mirrors OnCanSetCompareElements but tests for CompareAggregates. A mixed selection
        /// therefore leaves both radio items unchecked.
        /// </summary>
        private static bool OnCanSetCompareAggregates(ICommandParameter parameter,
            IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var checkableParam = parameter as ICheckableCommandParameter;
            foreach (ComparisonNodeEditor node in selection.OfType<ComparisonNodeEditor>())
            {
                if (checkableParam != null && node != null)
                {
                    if (node.ComparisonMode != null && node.ComparisonNode.ComparisonMode == NationalInstruments.VI.SourceModel.ComparisonMode.CompareAggregates)
                    {
                        checkableParam.IsChecked = true;
                    }
                    else
                    {
                        checkableParam.IsChecked = false;
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the header and the two mode commands once for the type, so every instance shares
        /// the same command objects and UniqueIds.
        /// </summary>
        static ComparisonNodeEditor()
        {
            CompareHeaderCommand = new ShellRelayCommand
            {
                UniqueId = "NI.VIDiagramNodeCommands:CompareHeaderCommand",
                LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.ComparisonNodeEditor_CompareHeaderCommandName,
            };

            // The handler pair applies CompareElements and reports its check state. The
            // radioButton UIType presents it as one choice of an exclusive pair.
            SetCompareElementsCommand = new ShellSelectionRelayCommand(
                OnSetCompareElements, OnCanSetCompareElements)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CompareElements",
            LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.ComparisonNodeEditor_SetCompareElementsCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareElements_16x16.png"),
            UIType = "radioButton",
        };

            // Same setup as the elements command, with the aggregates handlers and images.
            // ComparisonModeSmallImage reads this command's SmallImageSource.
            SetCompareAggregatesCommand = new ShellSelectionRelayCommand(
                OnSetCompareAggregates,
                OnCanSetCompareAggregates)
        {
            UniqueId = "NI.VIDiagramNodeCommands:CompareAggregates",
            LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(ComparisonNodeEditor), "Designer/Resources/BlockDiagram/CompareAggregates_16x16.png"),
            UIType = "radioButton",
        };

        }
        #endregion

        #region Context Menu
        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The nested scopes open the configuration pane, then the behavior group, then a radio
            // group headed by CompareHeaderCommand. The two mode commands are added inside the
            // innermost group so they appear together as radio options.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            using (context.AddGroup(CompareHeaderCommand, RadioGroupLayoutFactory.ForConfigurationPane))
            {
                context.Add(SetCompareElementsCommand);
                context.Add(SetCompareAggregatesCommand);
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Menu items are added only when the menu carries the Editing binding keyword and was
            // raised for this view model itself.
            if (DesignerContextMenuSupport.GetBindingKeywords(args).Contains((BindingKeyword)"Editing") &&
                    args.ViewModelSource == this)
            {
                // The elements instance is kept in a local so the separator can be anchored to it.
                // The two weights differ so the entries keep a fixed relative order, and both
                // clear SmallImageSource so no icon shows in the menu.
                ShellCommandInstance setCompareElementsInstance = new ShellCommandInstance(SetCompareElementsCommand)
                {
                    Weight = 0.2,
                    LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.ComparisonNodeEditor_SetCompareElementsContextName,
                    SmallImageSource = null
                };
                args.Add(setCompareElementsInstance);
                args.Add(new ShellCommandInstance(SetCompareAggregatesCommand)
                {
                    Weight = 0.1,
                    LabelTitle = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings.ComparisonNodeEditor_SetCompareAggregatesContextName,
                    SmallImageSource = null
                });
                // Adds a separator next to the elements entry, setting the mode pair apart from
                // the other menu items.
                args.Add(CommandHelpers.CreateAdjacentSeparator(setCompareElementsInstance, true));
            }
        }
        #endregion
    }
}
