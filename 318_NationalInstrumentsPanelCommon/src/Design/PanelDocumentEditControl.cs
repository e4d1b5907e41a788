using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Top level content control for all panels.
    /// </summary>
    public abstract class PanelDocumentEditControl :
        DocumentEditControl,
        ICommandContentMergeStrategyProvider,
        IProvideCommandWeight,
        IDocumentContextPaletteProvider,
        IQueryService,
        IClipboardDataConverter
    {
        /// <summary>
        /// Prefix for configuration keys
        /// </summary>
        public const string PanelDocumentEditControlIdentifier = "NationalInstruments.PanelCommon.Design.PanelDocumentEditControl";

        /// <summary>
        /// Gestures listed here are the editing keys for delete, nudge, clipboard, undo and redo,
        /// and consumers read them through FilteredKeys.
        /// </summary>
        private static readonly List<KeyGesture> _filteredKeys = new List<KeyGesture>()
        {
            // Delete, Backspace
            new KeyGesture(Key.Delete),
            new KeyGesture(Key.Back),

            // Up/Down/Left/Right & Shift+Up/Down/Left/Right
            new KeyGesture(Key.Up), new KeyGesture(Key.Down), new KeyGesture(Key.Left), new KeyGesture(Key.Right),
            new KeyGesture(Key.Up, ModifierKeys.Shift),
            new KeyGesture(Key.Down, ModifierKeys.Shift),
            new KeyGesture(Key.Left, ModifierKeys.Shift),
            new KeyGesture(Key.Right, ModifierKeys.Shift),

            // Ctrl+A, C, X, V, Z
            new KeyGesture(Key.A, ModifierKeys.Control),
            new KeyGesture(Key.C, ModifierKeys.Control),
            new KeyGesture(Key.X, ModifierKeys.Control),
            new KeyGesture(Key.V, ModifierKeys.Control),
            new KeyGesture(Key.Z, ModifierKeys.Control),

            // Alt+Backspace
            new KeyGesture(Key.Back, ModifierKeys.Alt),

            // Ctrl+Shift+Z, Alt+Shift+Backspace
            new KeyGesture(Key.Z, ModifierKeys.Control | ModifierKeys.Shift),
            new KeyGesture(Key.Back, ModifierKeys.Alt | ModifierKeys.Shift),

            // Ctrl+Y
            new KeyGesture(Key.Y, ModifierKeys.Control)
        };

        /// <summary>
        /// Lower weights sort first in the configuration pane. The label group uses 0.185 to fit
        /// between Format at 0.18 and Visual Style at 0.19 without renumbering the others.
        /// Description and Documentation sit at 0.9 and above so they stay last.
        /// </summary>
        private static readonly Dictionary<string, double> _categoryWeights = new Dictionary<string, double>()
            {
                { ConfigurationPaneCommands.AdaptToSourceGroupCommand.UniqueId, 0.1 },
                { ConfigurationPaneCommands.DimensionsAndSizeGroupCommand.UniqueId, 0.11 },
                { ConfigurationPaneCommands.RepresentationGroupCommand.UniqueId, 0.12 },
                { ConfigurationPaneCommands.RepresentationElementGroupCommand.UniqueId, 0.13 },
                { ConfigurationPaneCommands.ItemsGroupCommand.UniqueId, 0.14 },
                { ConfigurationPaneCommands.DataItemsGroupCommand.UniqueId, 0.15 },
                { ConfigurationPaneCommands.PartsGroupCommand.UniqueId, 0.16 },
                { ConfigurationPaneCommands.PlotsGroupCommand.UniqueId, 0.17 },
                { ConfigurationPaneCommands.FormatGroupCommand.UniqueId, 0.18 },
                { LabelCommands.LabelGroupCommand.UniqueId, 0.185 },
                { ConfigurationPaneCommands.VisualStyleGroupCommand.UniqueId, 0.19 },
                { ConfigurationPaneCommands.LayoutGroupCommand.UniqueId, 0.2 },
                { ConfigurationPaneCommands.ScaleGroupCommand.UniqueId, 0.21 },
                { ConfigurationPaneCommands.BehaviorGroupCommand.UniqueId, 0.22 },
                { ConfigurationPaneCommands.DescriptionGroupCommand.UniqueId, 0.9 },
                { ConfigurationPaneCommands.DocumentationGroupCommand.UniqueId, 0.95 },
            };

        private AutoToolViewModel _designTool;
        private PanelConvertClipboardDataHelper _convertClipboardDataHelper;
        private HtmlEditPanel _htmlEditPanel;

        /// <summary>
        /// Gets the list of KeyGestures which should not be intercepted.
        /// </summary>
        public static IEnumerable<KeyGesture> FilteredKeys
        {
            get { return _filteredKeys; }
        }

        /// <summary>
        /// Hooks some events and initializes other items.
        /// </summary>
        protected PanelDocumentEditControl()
        {
            // The handler uses Preview so the double-click is seen before child controls or design
            // tools can handle it.
            PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
        }

        /// <inheritdoc />
        protected override void Initialize()
        {
            base.Initialize();

            IHtmlPanelEditControl htmlPanelEditControl = this as IHtmlPanelEditControl;
            if (htmlPanelEditControl != null && htmlPanelEditControl.IsHtmlEnabled)
            {
                // The HTML panel is created only when HTML is enabled at initialization. Later
                // code that uses _htmlEditPanel relies on this same condition.
                _htmlEditPanel = new HtmlEditPanel(htmlPanelEditControl);
            }

            DocumentEditControlDragDropBehavior.RegisterFileExplorerBehavior(this);
        }

        /// <summary>
        /// Initialize the panel canvas
        /// Derived classes can override this to provide simulated implementation
        /// </summary>
        protected virtual void InitializePanelCanvas()
        {
            if (Designer != null)
            {
                var edit = this as IHtmlPanelEditControl;
                // The assert does not stop execution, so a panel without IHtmlPanelEditControl
                // still fails on the next line.
                Log.Assert(632774999u, edit != null, "InitializePanelCanvas should only be called for panels which support HTML");
                if (edit.IsHtmlEnabled)
                {
                    // This relies on Initialize having created _htmlEditPanel, because
                    // IsHtmlEnabled was true there as well.
                    _htmlEditPanel.InitializeHtmlFrontPanelCanvas();
                }
                else
                {
                    edit.InitializeWpfFrontPanelCanvas();
                }
            }
        }

        /// <inheritdoc/>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            // in the case of the PanelHtmlEditControl, we need to re-point the QueryService lookups
            // back to the main panel edit control.  this is because the editor service (ANL15212)
            // will get lost
            if (_htmlEditPanel != null)
            {
                // The HTML panel's services take priority. The control itself is the fallback only
                // when the HTML panel returns nothing.
                var queryResult = _htmlEditPanel.QueryService<T>();
                if (queryResult.Any())
                {
                    return queryResult;
                }
            }

            // When this control does not implement T, the cast gives null, so the result wraps
            // null instead of throwing.
            return new QueryResult<T>(this as T);
        }

        /// <summary>
        /// Gets the HTML Edit Panel edit control, if this panel is an HTML panel.
        /// </summary>
        public HtmlEditPanel HtmlEditPanel => _htmlEditPanel;

        /// <summary>
        /// Creates the default DesignerTool type
        /// </summary>
        /// <returns>A DesignerToolViewModel.</returns>
        protected override IDesignerToolViewModel CreateDefaultTool()
        {
            return DesignTool;
        }

        /// <summary>
        /// The helper that is to provide logic to clipboard data conversions
        /// </summary>
        protected PanelConvertClipboardDataHelper ConvertClipboardDataHelper
        {
            get
            {
                if (_convertClipboardDataHelper == null)
                {
                    // The helper is created lazily on first use, so an override of
                    // CreateConvertClipboardDataHelper runs only once, after construction.
                    _convertClipboardDataHelper = CreateConvertClipboardDataHelper();
                }
                return _convertClipboardDataHelper;
            }
        }

        /// <summary>
        /// Create the ConvertClipboardDataHelper
        /// </summary>
        /// <returns>Derived types can override this to return a helper specific to the panel. The default returns a generic helper.</returns>
        protected virtual PanelConvertClipboardDataHelper CreateConvertClipboardDataHelper()
        {
            return new PanelConvertClipboardDataHelper();
        }

        /// <summary>
        /// Converts the clipboard's data for a paste into the panel through the panel's helper (files from outside
        /// become the elements of their palette scripts); null when the data needs no conversion.
        /// </summary>
        public virtual ClipboardDataConversionResult ConvertClipboardData(ICompositionHost host, string targetClipboardDataFormat)
        {
            return ConvertClipboardDataHelper.TryConvertClipboardDataForCopyPaste(host, PlatformClipboard.GetDataObject());
        }

        /// <summary>
        /// Converts data dropped on the panel through the panel's helper: the data gets the panel's format.
        /// </summary>
        public virtual DataObjectConversionResult ConvertDataObject(ICompositionHost host, IDataObject dataObject)
        {
            return new DataObjectConversionResult(ConvertClipboardDataHelper.ConvertDataObjectForDragDrop(Document.Envoy, dataObject));
        }

        private IDesignerToolViewModel DesignTool
        {
            get
            {
                if (_designTool == null)
                {
                    //  The order of tool types is important!  The PanelToolViewModel
                    //  must be the last tool in the collection, and the SelectionToolViewModel
                    //  must be second to last.  This is because the PanelToolViewModel, 
                    //  by default, doesn't ever reject a mouse drag/down event.
                    //  This means if it comes before the selection tool, it will always
                    //  claim all of the mouse events and the user will never be able
                    //  to select a control to change it's configuration pane.
                    var toolTypes = new
                        System.Collections.ObjectModel.Collection
                        <IDesignerToolViewModel>
                    {
                        new NavigateToolViewModel { PanOnModifier = true },
                        new PlacementViewModel(),
                        new TextToolViewModel(),
                        new SelectionToolViewModel { HitTestVisibleSoftSelection = true },
                        new PanelToolViewModel()
                    };

                    // The tool is built once and reused, so CreateDefaultTool always returns the
                    // same instance.
                    _designTool = new AutoToolViewModel(toolTypes) { UseCustomEventRouting = false };
                }
                return _designTool;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a free label can be dropped as the result of
        /// double-clicking on the panel.
        /// </summary>
        protected virtual bool CanDoubleClickToDropFreeLabel
        {
            get { return true; }
        }

        /// <summary>
        /// Handles double clicking on the panel or app editor.
        /// This will drop a free label (and start editing it) if you double-click on either editor.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The mouse/event data.</param>
        private void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            // Single clicks and clicks made while the designer is tracking a user gesture fall
            // through untouched, and Designer must be non-null here.
            if (CanDoubleClickToDropFreeLabel && args.ClickCount == 2 && !Designer.ViewModel.IsTrackingUser)
            {
                //Find if the double click started on us.
                PanelDocumentEditControl editControl = VisualTreeWalker.FindAncestorOfType<PanelDocumentEditControl>(PlatformVisual.CastToVisual(args.OriginalSource));

                // In layout view the guideline tool owns double-clicks, so no label is dropped.
                GuidelineToolViewModel guidelineTool = GuidelineToolViewModel.GetGuidelineTool(Designer.ViewModel);

                if (guidelineTool != null && guidelineTool.InLayoutView)
                {
                    //The guideline tool will handle this event - no-op.
                    return;
                }

                // Nothing is placed when the click originated outside a PanelDocumentEditControl
                // in the visual tree.
                if (editControl != null)
                {
                    UIPosition position = new UIPosition(this, args);

                    // The event is marked handled only when text was placed, so other handlers
                    // still see clicks that were ignored.
                    args.Handled = PlaceTextAtLocation(string.Empty, position, true);
                }
            }
        }

        /// <summary>
        /// Gets the free label element identifier.
        /// </summary>
        protected virtual string TextPaletteElementIdentifier
        {
            get { return "TextLabel"; }
        }

        /// <summary>
        /// Gets the panel palette identifier.
        /// </summary>
        protected virtual string PanelPaletteIdentifier
        {
            get { return "Panel"; }
        }

        /// <summary>
        /// Place some text.
        /// </summary>
        /// <param name="text">Text to place.</param>
        /// <param name="position">UI position to place the text at.</param>
        /// <param name="editText">Whether to edit the text after it has been placed.</param>
        /// <returns>Whether text was placed, or was placement was ignored.</returns>
        public bool PlaceTextAtLocation(string text, UIPosition position, bool editText)
        {
            // This reads the document's reference definition, so it assumes EditorInfo and
            // Document are available.
            ITransactionManager transactionManager = EditorInfo.Document.Envoy.ReferenceDefinition.TransactionManager;

            // Placement goes ahead only where the visual under the point favors child selection;
            // elsewhere nothing is placed and the method returns false.
            if (DesignerNodeHelpers.GetFavorChildSelection((FrameworkElement)VisualTreeWalker.GetVisualAtPosition(this, position)))
            {
                // The interactive transaction ensures that we don't affect the redo and undo lists.
                var helper = new InteractiveTransactionHelper();
                // Every path after this point either ends the interactive transaction below or
                // leaves it open for the text editor to finish.
                transactionManager.BeginInteractiveTransaction("Insert Comment", helper);

                // Shift the position up by half the height of text
                position = position.AddOffset(new Point(0, -7));

                // Don't transfer unless undo and redo are cleared by placing text.
                helper.TransferPolicy = TransactionTransferPolicy.IfNoRedoUndoEntries;

                // Place the free label
                var logicalModels = Host.PlaceElementAtPosition(TextPaletteElementIdentifier,
                    PanelPaletteIdentifier,
                    position,
                    Designer.ViewModel,
                    Document);
                // The first placed model must be a TextModel. A conflict or a different element
                // type yields null, and the text is left unset.
                TextModel textModel = logicalModels.FirstOrDefault() as TextModel;

                // The interactive transaction is kept open only when a label exists and editing
                // was requested; otherwise it is closed at the end.
                bool cleanupTransferInteractive = (textModel == null || !editText);

                // Only change string if the element is actually placed (i.e. no conflict)
                if (textModel != null)
                {
                    using (var activeTransaction = transactionManager.BeginTransaction("Insert Text", TransactionPurpose.User))
                    {
                        textModel.Text = text;
                        activeTransaction.Commit();
                    }

                    if (editText)
                    {
                        // No conflict: we may be editing the text right now.
                        //  So we should ensure that the redo and undo lists aren't reset.
                        helper.TransferPolicy = TransactionTransferPolicy.Never;

                        // The free labael textbox may not appear - for example, if it's bound to a label.
                        bool editingTextSuccessful = TryEditText(textModel);
                        // If the editor did not open, the transaction is cancelled below so it is
                        // not left dangling.
                        cleanupTransferInteractive = !editingTextSuccessful;
                    }
                }

                if (cleanupTransferInteractive)
                {
                    // Cancel the transaction - control is no longer in editable text mode.
                    transactionManager.EndInteractiveTransaction(helper, false);
                }

                // This returns true once the location accepted placement, even if no label was
                // actually created.
                return true;
            }
            return false;
        }

        private bool TryEditText(TextModel textModel)
        {
            // A pending selection-transfer operation is ended first, so the new view model is
            // current before it is looked up.
            EndInteractiveOperation(InteractiveOperationKind.TransferSelection);
            var createdTextVM = Designer.ViewModel.TryGetViewModelForModel(textModel) as TextViewModel;
            // ProxiedElement is null when the label has no visual yet or is bound elsewhere, and
            // in that case there is no editor to open.
            if (createdTextVM?.ProxiedElement != null)
            {
                createdTextVM.EditText();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Override to change to different layout views.
        /// </summary>
        /// <param name="toLayoutView">Indicates whether layout view should be enabled.</param>
        public virtual void ChangeLayoutView(bool toLayoutView)
        {
        }

        /// <summary>
        /// Zooms the view model so that everything is visible in the panel.
        /// </summary>
        /// <param name="parameter">The parameter to use when running the command.</param>
        public override void ZoomToFit(ICommandParameter parameter)
        {
            base.ZoomToFit(parameter);

            // If the panel is empty, move it so its visible.
            Element element = Designer != null ? DesignerNodeHelpers.GetModelForVisual(Designer.EditPanel) : null;
            // An empty panel gives zoom nothing to fit, so the model origin is pinned to the view
            // origin to keep it visible.
            if (element != null && !element.Components.Any())
            {
                Designer.MoveModelPositionToUIPosition(new Point(0, 0),
                    element,
                    new UIPosition(this, new SMPoint(0, 0)));
            }
        }

        /// <summary>
        /// Transform the selection provided by the provider into a more
        /// appropriate form.
        /// </summary>
        /// <param name="selection">
        /// The selection provided by the <c>ISelectionProvider</c>.
        /// </param>
        /// <returns>
        /// The filtered selection.
        /// </returns>
        public IEnumerable<IViewModel> FilterSelection(IEnumerable<IViewModel> selection)
        {
            return selection;
        }

        #region ICommandMergeStrategyProvider
        /// <inheritdoc/>
        public virtual CommandContentMergeStrategy GetMergeStrategy(IEnumerable<IViewModel> selection, string contentType)
        {
            // Intersection is used only when no content type is given and the selection spans more
            // than one editing context. For example, two elements in different contexts show only
            // the commands they share.
            if (contentType == null &&
                EnumerableHelper.HasMoreThan(selection.Select(x => x.GetEditingContext()).Distinct(), 1))
            {
                return CommandContentMergeStrategy.Intersection;
            }

            return CommandContentMergeStrategy.Union;
        }

        /// <summary>
        /// Gets the static content provider, if one is available for the given content type.
        /// </summary>
        /// <param name="contentType">
        /// The content type of interest.
        /// </param>
        /// <returns>
        /// The static content provider, or <c>null</c>.
        /// </returns>
        public virtual IProvideCommandContent GetStaticCommandContentProvider(string contentType)
        {
            return null;
        }
        #endregion

        #region IProvideCommandWeight

        /// <inheritdoc/>
        public virtual bool TryGetCommandWeight(ICommandEx command, out double weight)
        {
            // A null UniqueId cannot be used as a dictionary key, so it is checked before the
            // lookup.
            if (command.UniqueId != null && _categoryWeights.TryGetValue(command.UniqueId, out var categoryWeight))
            {
                weight = categoryWeight;
                return true;
            }

            // For commands without a category entry, the command's own weight is output, but false
            // tells the caller that no override was supplied.
            weight = command.Weight;
            return false;
        }
        #endregion

        #region ContentMenu

        /// <inheritdoc/>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);

            CreateContextMenuRoutedEventArgs eventArgs = context as CreateContextMenuRoutedEventArgs;
            if (eventArgs != null && eventArgs.ViewModelSource != null)
            {
                IViewElementViewModel element = eventArgs.ViewModelSource as IViewElementViewModel;
                if (element != null)
                {
                    // When the right-click hits a part that cannot be selected, only the zoom
                    // commands are offered and the panel-specific commands are skipped.
                    if (!element.IsSelectable(PlatformVisual.CastToVisual(eventArgs.OriginalSource)))
                    {
                        eventArgs.Add(new ShellCommandInstance(DocumentCommands.ZoomIn));
                        eventArgs.Add(new ShellCommandInstance(DocumentCommands.ZoomOut));
                        return;
                    }
                    AddPanelContextMenuCommands(eventArgs, element);
                }
            }
        }

        /// <summary>
        /// Adds additional commands from a panel to the context menu.
        /// </summary>
        /// <param name="args">The arguments for the context menu.</param>
        /// <param name="contextMenuSource">The view model that the context menu opened on.</param>
        protected virtual void AddPanelContextMenuCommands(CreateContextMenuRoutedEventArgs args, IViewElementViewModel contextMenuSource)
        {
        }
        #endregion ContentMenu
        #region IDocumentContextPaletteProvider 

        /// <summary>
        /// Gets panel specific palette items for a specific paletteType and viewmodel combination.
        /// </summary>
        /// <param name="contextPaletteType">The type of palette being displayed to the user.</param>
        /// <param name="viewModel">The viewmodel of the element containing the palette being displayed to the user.</param>
        /// <returns>The list of palette items to add to the palette.</returns>
        public virtual IEnumerable<IPaletteItemViewModel> GetDocumentSpecificPaletteItemsForElement(ContextPaletteType contextPaletteType, IElementViewModel viewModel)
        {
            return Enumerable.Empty<IPaletteItemViewModel>();
        }

        /// <inheritdoc/>
        IEnumerable<IPaletteItemViewModel> IDocumentContextPaletteProvider.GetDocumentSpecificPaletteItemsForElement(IEnumerable<ContextPaletteType> contextPaletteTypes, IElementViewModel viewModel)
        {
            return contextPaletteTypes.SelectMany(contextPaletteType => GetDocumentSpecificPaletteItemsForElement(contextPaletteType, viewModel));
        }
        #endregion
    }
}
