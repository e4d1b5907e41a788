using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.TextCode.Text;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls;
using UndoAction = QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions.UndoAction;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;
using static NationalInstruments.Core.LocalizationHelpers;

namespace NationalInstruments.TextCode.Design
{
    #region TextCodeDocumentEditControl
    /// <summary>
    /// TextCodeDocumentEditControl is the editing control for the TextCode document.
    /// </summary>
    [TemplatePart(Name = LayoutRootPartName, Type = typeof(Grid))]
    [TemplatePart(Name = TextCodeDiagramControlPartName, Type = typeof(ContentControl))]
    [TemplatePart(Name = FindControlPartName, Type = typeof(ContentControl))]
    [TemplatePart(Name = StatusBarControlPartName, Type = typeof(ContentControl))]
    public class TextCodeDocumentEditControl : DocumentEditControl, IDocumentEditorSettings, IModelObserver, ISyntaxEditorOwner
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TextCodeDocumentEditControl"/> class.
        /// </summary>
        public TextCodeDocumentEditControl()
        {
            Loaded += OnLoaded;
        }

        #endregion

        #region IModelObserver members
        /// <summary>
        /// Called when the value of a property has been changed on the specified model element.
        /// </summary>
        /// <param name="modelElement">The model element that was changed.</param>
        /// <param name="propertyName">The property that was changed.</param>
        /// <param name="transactionItem">The active transaction item of the changed property.</param>
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Keeps the window zoom in step with the stored value when it changes through the
            // model, such as on undo; OnWindowZoomChanged skips writing it back while the
            // transaction manager is rolling back or transacting.
            if (propertyName == "ZoomLevel")
            {
                WindowZoom = TextCodeDefinition.ZoomLevel;
            }
        }

        /// <summary>
        /// Called when a component has been added to the specified model element.
        /// </summary>
        /// <param name="owner">The owner model element that had a component added.</param>
        /// <param name="newComponent">The component that was added.</param>
        /// <param name="insertedAtIndex">The index that the component was added at.</param>
        /// <param name="transactionItem">The active transaction item of the changed property, if applicable.</param>
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        { }

        /// <summary>
        /// Called when a component has been removed from the specified model element.
        /// </summary>
        /// <param name="owner">The owner model element that had a component removed.</param>
        /// <param name="oldComponent">The component that was removed.</param>
        /// <param name="transactionItem">The active transaction item of the changed property, if applicable.</param>
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        { }

        /// <summary>
        /// Called when the specified element is detached from an element, or when a transaction is undone where an element observer was rolled back through an attach
        /// </summary>
        /// <param name="modelElement">The model element that was changed.</param>
        /// <returns>
        ///   <see langword="true" /> if the observer was detached; otherwise, <see langword="false" />.
        /// </returns>
        public bool ModelDetached(Element modelElement)
        {
            // Without a notification manager the observer cannot be removed, so false reports that
            // this control was not detached.
            var modelNotificationManager = TextCodeDefinition.GetModelNotificationManager();
            if (modelNotificationManager == null)
            {
                return false;
            }

            modelNotificationManager.RemoveObserver(TextCodeDefinition, this);
            return true;
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="MinZoomLevel" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MinZoomLevelProperty =
            DependencyProperty.Register(LocalizationHelpers.NotLocalized("MinZoomLevel"), typeof(double), typeof(TextCodeDocumentEditControl), new FrameworkPropertyMetadata(0.30));

        /// <summary>
        /// Identifies the <see cref="MaxZoomLevel" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty MaxZoomLevelProperty =
            DependencyProperty.Register(LocalizationHelpers.NotLocalized("MaxZoomLevel"), typeof(double), typeof(TextCodeDocumentEditControl), new FrameworkPropertyMetadata(4.0));

        /// <summary>
        /// Identifies the <see cref="FindControlMargin" /> dependency property.
        /// </summary>
        public static readonly DependencyProperty FindControlMarginProperty =
            DependencyProperty.Register(FindControlMarginPropertyName, typeof(Thickness), typeof(TextCodeDocumentEditControl), new FrameworkPropertyMetadata(new Thickness(), FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Gets or sets the minimum zoom level for a window.
        /// </summary>
        /// <value>The minimum zoom level for a window.</value>
        public double MinZoomLevel
        {
            get { return (double)GetValue(MinZoomLevelProperty); }
            set { SetValue(MinZoomLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the maximum zoom level for a window.
        /// </summary>
        /// <value>The maximum zoom level for a window.</value>
        public double MaxZoomLevel
        {
            get { return (double)GetValue(MaxZoomLevelProperty); }
            set { SetValue(MaxZoomLevelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margin for the Find Control.
        /// </summary>
        /// <value>The margin for the Find Control.</value>
        public Thickness FindControlMargin
        {
            get { return (Thickness)GetValue(FindControlMarginProperty); }
            set { SetValue(FindControlMarginProperty, value); }
        }

        #endregion

        #region Properties
        /// <summary>
        /// The ViewModel of this DocumentNode.
        /// </summary>
        /// <returns>The TextCodeDocumentViewModel of this control.</returns>
        public TextCodeDocumentViewModel TextCodeDocumentViewModel
        {
            get { return ViewModel as TextCodeDocumentViewModel; }
        }

        internal Grid LayoutRootGrid { get; private set; }

        internal TextCodeDiagramControl TextCodeDiagramControl { get; private set; }

        internal StatusBarControl StatusBarControl { get; private set; }

        internal Envoy Envoy { get { return Document.Envoy; } }

        internal TextCodeDefinition TextCodeDefinition { get { return Envoy.ReferenceDefinition as TextCodeDefinition; } }

        internal TextCodeDocument TextCodeDocument { get { return Document as TextCodeDocument; } }

        internal DocumentEditSite DocumentEditSite { get { return DocumentEditSite.GetEditSite(this); } }

        internal ContentControl FindControlHost { get; private set; }
        #endregion


        #region Methods

        #region Spring-5-Support
        internal void WasInitializedAsExpected() { }

        internal static bool SetSetLayoutRootGridHeights(TextCodeDocumentViewModel textCodeDocumentViewModel,
                                                         Grid layoutRootGrid)
        {
            if (textCodeDocumentViewModel == null) { return false; }
            if (layoutRootGrid == null) { return false; }

            // Row 0 holds the editor and takes the star-sized space, while row 1 sizes to its
            // content. The template is expected to define at least two rows.
            layoutRootGrid.RowDefinitions[0].Height = new GridLength(6, GridUnitType.Star);
            layoutRootGrid.RowDefinitions[1].Height = GridLength.Auto;
            return true;
        }

        internal void SetLayoutRootGrid()
        {
            LayoutRootGrid = GetTemplateChild(LayoutRootPartName) as Grid;
        }

        internal void SetStyleOfThisControl()
        {
            var style = TryFindResource(TextCodeDocumentViewModel.TextCodeDocumentEditControlStyleName) as Style;
            Style = style;
        }
        #endregion

        internal bool SetTextCodeDiagramControlStyle()
        {
            TextCodeDiagramControl = GetTemplateChild(TextCodeDiagramControlPartName) as TextCodeDiagramControl;
            if (TextCodeDiagramControl == null)
            {
                return false;
            }

            _textCodeDiagramControlIsInitialized = true;

            var style = FindResource(TextCodeDocumentViewModel.TextCodeDiagramControlStyleName) as Style;
            TextCodeDiagramControl.Style = style;
            TextCodeDiagramControl.ActiveEditorViewHasChanged += OnActiveViewChanged;
            TextCodeDiagramControl.TextCodeDiagramControlLoading += TextCodeDiagramControlLoading;
            TextCodeDiagramControl.TextCodeDiagramControlUnloading += TextCodeDiagramControlUnloading;

            return true;
        }

        internal bool SetStatusBarControlStyle()
        {
            StatusBarControl = GetTemplateChild(StatusBarControlPartName) as StatusBarControl;
            if (StatusBarControl == null)
            {
                return false;
            }

            var style = FindResource("StatusBarControlStyle") as Style;
            StatusBarControl.Style = style;
            StatusBarControl.AddLanguageSpecificStatusBarItemGroups(CustomStatusBarItemGroups);
            return true;
        }

        internal void InitializeViewModel()
        {
            // Binds only when the view model is not yet on this definition, so reapplying the
            // template does not bind again or register the search listener a second time.
            if (TextCodeDefinition != TextCodeDocumentViewModel.TextCodeDefinition)
            {
                TextCodeDocumentViewModel.Model = TextCodeDefinition;
                TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.SetNISeachListener(this);
            }
        }

        internal void SetDataContextToViewModel()
        {
            DataContext = TextCodeDocumentViewModel;
        }

        internal void SetCommandInputBindingsForSelectionCommand()
        {
            var helper = new TextCodeCommandInputBindingHelper();
            helper.AddBindings(new TextCodeDocumentViewModel[] { TextCodeDocumentViewModel }, Host, DocumentEditSite,
                               CommandBindings, InputBindings);

            // Hookup the custom commands 
            CommandBindings.Add(new CommandBinding(
                DocumentCommands.Redo,
                OnRedo,
                OnCanRedo));

            CommandBindings.Add(new CommandBinding(
                DocumentCommands.Undo,
                OnUndo,
                OnCanUndo));

            InputBindings.Add(new InputBinding(DocumentCommands.SaveDocument, new KeyGesture(Key.S, ModifierKeys.Control)));
            // Ctrl+Y and Ctrl+Shift+Z both map to Redo.
            InputBindings.Add(new InputBinding(DocumentCommands.Undo, new KeyGesture(Key.Z, ModifierKeys.Control)));
            InputBindings.Add(new InputBinding(DocumentCommands.Redo, new KeyGesture(Key.Y, ModifierKeys.Control)));
            InputBindings.Add(new InputBinding(DocumentCommands.Redo, new KeyGesture(Key.Z, ModifierKeys.Control | ModifierKeys.Shift)));
        }

        internal void InitializeFindControlHost()
        {
            // The host is looked up only once; a later template application keeps the first host
            // it found.
            if (FindControlHost != null)
            {
                return;
            }

            FindControlHost = GetTemplateChild(FindControlPartName) as ContentControl;
        }

        internal void InitAfterActiveViewHasChanged()
        {
            SetCommandInputBindingsForSelectionCommand();
        }

        internal void SetEditorBinding(string path, PlatformDependencyProperty dependencyProperty)
        {
            var binding = new Binding(path)
            {
                Source = TextCodeDocumentViewModel.ActiveEditorView.SyntaxEditor,
                Mode = BindingMode.TwoWay
            };
            SetBinding(dependencyProperty, binding);
        }

        internal void SetEditorMargins()
        {
            (((QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView)TextCodeDocumentViewModel.ActiveEditorView)
                .SyntaxEditor as TextCodeEditor).ViewMarginFactories.Add(EditorMarginFactory.Instance);
        }

        /// <summary>
        /// Either argument may be null, to only detach or only attach. The view being left loses
        /// current-line highlighting, and the view being entered gets it from the view model
        /// setting.
        /// </summary>
        internal void SetKeyBoardFocusEvents(IEditorView oldEditorView, IEditorView newEditorView)
        {
            if (oldEditorView != null)
            {
                var oldTextCodeEditor = ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView)oldEditorView).SyntaxEditor as TextCodeEditor;
                if (oldTextCodeEditor != null)
                {
                    oldTextCodeEditor.IsCurrentLineHighlightingEnabled = false;
                }
                oldEditorView.HasFocusChanged -= EditorView_HasFocusChanged;
            }

            if (newEditorView != null)
            {
                var newTextCodeEditor = ((QuaneniaSoftware.Windows.Controls.SyntaxEditor.ITextView)newEditorView).SyntaxEditor as TextCodeEditor;
                if (newTextCodeEditor != null)
                {
                    newTextCodeEditor.IsCurrentLineHighlightingEnabled = TextCodeDocumentViewModel.IsCurrentLineHighlightActive;
                }
                newEditorView.HasFocusChanged += EditorView_HasFocusChanged;
            }
        }

        /// <summary>
        /// Applies a template to this control by finding template parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The order matters: the view model must be bound before it becomes the DataContext,
            // and the diagram control part must be found before cleanup can unhook its events.
            base.OnApplyTemplate();
            WasInitializedAsExpected();
            SetLayoutRootGrid();
            SetSetLayoutRootGridHeights(TextCodeDocumentViewModel, LayoutRootGrid);
            InitializeViewModel();
            SetDataContextToViewModel();
            SetStyleOfThisControl();
            SetTextCodeDiagramControlStyle();
            InitializeFindControlHost();
            SetStatusBarControlStyle();
        }

        /// <summary>
        /// Called by the InitializationQueue when the control is really ready.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            InitializeZooming();
            // The control observes the definition from here on; ModelDetached removes the observer
            // again.
            TextCodeDefinition.GetModelNotificationManager().AddObserver(TextCodeDefinition, this);
            NationalInstruments.Design.UIViewModelHelpers.SetViewModel(this, TextCodeDocumentViewModel);
        }


        /// <summary>
        /// Provides a context menu for this control. This is used with the EditorCommandProvider, which is the right-
        /// click context menu provider for most document editors.
        /// </summary>
        /// <param name="context">The command presentation context to use for presentation of commands.</param>
        /// <param name="sourceVisual">The source of the command presentation request, for use as a placement target.
        /// </param>
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // The base menu entries are added only when there is editor information.
            if (EditorInfo != null)
            {
                base.CreateContextMenuContent(context, sourceVisual);
            }

            // Weights order the menu groups: find 0.1, clipboard 0.4 to 0.42, breakpoints 0.5,
            // comments 0.6.
            context.Add(new ShellCommandInstance(TextCodeEditorCommands.DisplayFindBoxCommand) { Weight = 0.1 });

            // Edit commands
            var cutCommand = DocumentCommands.Cut.SetWeight(0.4);
            var copyCommand = DocumentCommands.Copy.SetWeight(0.41);
            var pasteCommand = DocumentCommands.Paste.SetWeight(.42);
            context.Add(cutCommand);
            context.Add(copyCommand);
            context.Add(pasteCommand);
            context.Add(cutCommand.CreateAdjacentSeparator(addAfter: true));

            // Breakpoint commands
            var toggleBreakpointCommand = new ShellCommandInstance(DebuggingCommands.ToggleBreakpoint) { Weight = 0.5 };
            // The enable command is placed next to the toggle command so the two appear together.
            ICommandEx enableCommand = CommandHelpers.CreateAdjacentCommand(DebuggingCommands.EnableBreakpoint, toggleBreakpointCommand, true);

            context.Add(toggleBreakpointCommand);
            context.Add(enableCommand);
            context.Add(toggleBreakpointCommand.CreateAdjacentSeparator(addAfter: true));

            // Comment Commands
            var commentMenuCommand = new ShellCommandInstance(TextCodeEditorCommands.CommentsCommandGroup) { Weight = 0.6 };
            context.Add(commentMenuCommand);
            context.Add(new ShellCommandInstance(TextCodeEditorCommands.CommentSelectionCommand) { PopupMenuParent = commentMenuCommand });
            context.Add(new ShellCommandInstance(TextCodeEditorCommands.UncommentSelectionCommand) { PopupMenuParent = commentMenuCommand });

            // Formatting Commands
            var textFormatter = TextCodeDocumentViewModel.TextCodeContentDocument.Language.GetService<ITextFormatter>();

            // The formatting submenu appears only when the language's formatter is a
            // TextFormatter; for any other formatter, or none, it is left out.
            if (textFormatter is TextFormatter)
            {
                // The formatting group is placed next to the comments group, and the separator
                // after comments is added only in this branch.
                var formatMenuCommand = CommandHelpers.CreateAdjacentCommand(TextCodeConfigurationCommands.FormatCommandGroup, commentMenuCommand, true);
                context.Add(formatMenuCommand);
                context.Add(new ShellCommandInstance(TextCodeEditorCommands.FormatDocumentCommand) { PopupMenuParent = formatMenuCommand });
                context.Add(new ShellCommandInstance(TextCodeEditorCommands.FormatSelectionCommand) { PopupMenuParent = formatMenuCommand });
                context.Add(new ShellCommandInstance(commentMenuCommand.CreateAdjacentSeparator(addAfter: true)));
            }
        }

        /// <summary>
        /// Gets the available zoom stops in integer percents. Stops must be in increasing order.
        /// </summary>
        /// <value>The available zoom stops in integer percents.</value>
        public override ReadOnlyCollection<int> ZoomStops
        {
            get
            {
                // A new list is built on every read. Values are integer percents and must rise,
                // because InitializeZooming takes the first and last as the zoom bounds.
                return new ReadOnlyCollection<int>(new List<int> { 100, 125, 150, 175, 200,
                                                            225, 250, 275, 300, 325,
                                                            350, 375, 400});
            }
        }

        /// <summary>
        /// Gets a value indicating whether the zoom fit command is enabled.
        /// </summary>
        /// <value><see langword="true" /> if command is enabled; otherwise, <see langword="false" />.</value>
        public override bool ZoomFitEnabled { get { return false; } }

        /// <summary>
        /// Called when the value of the WindowZoom DP changes.
        /// </summary>
        protected override void OnWindowZoomChanged()
        {
            base.OnWindowZoomChanged();
            // Guard against feedback: a rollback or an open transaction changes ZoomLevel on the
            // definition, ModelPropertyChanged then sets WindowZoom, and writing it back here
            // would start a nested transaction or record a new undo step during undo.
            if (TextCodeDefinition.TransactionManager.IsInRollback || TextCodeDefinition.TransactionManager.IsTransacting)
            {
                return;
            }

            // Zoom changes made by the user are stored on the definition inside a user
            // transaction, so they mark the document changed and can be undone like any other
            // edit.
            using (var transaction = TextCodeDefinition.TransactionManager.BeginTransaction(LocalizationHelpers.NotLocalized("Set ZoomLevel"), TransactionPurpose.User))
            {
                TextCodeDefinition.ZoomLevel = WindowZoom;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Initializes Zoom Values
        /// </summary>
        public virtual void InitializeZooming()
        {
            ZoomEnabled = true;
            // The bindings are two-way against the active editor's SyntaxEditor, so they must be
            // set after an active editor view exists; the zoom value assigned below then flows
            // into the editor.
            SetEditorBinding(LocalizationHelpers.NotLocalized("ZoomLevel"), WindowZoomProperty);
            SetEditorBinding(LocalizationHelpers.NotLocalized("MinZoomLevel"), MinZoomLevelProperty);
            SetEditorBinding(LocalizationHelpers.NotLocalized("MaxZoomLevel"), MaxZoomLevelProperty);
            // Loads the stored zoom after the binding exists so the editor picks it up; this
            // assignment also runs OnWindowZoomChanged, which writes the same value back in a
            // transaction unless one is already open.
            WindowZoom = TextCodeDefinition.ZoomLevel;
            // Zoom bounds come from the stop list, converted from integer percents to factors: 100
            // becomes 1.0 and 400 becomes 4.0, replacing the 0.30 and 4.0 property defaults. First
            // and Last rely on the stops being in increasing order.
            MinZoomLevel = ZoomStops.First() / 100.0;
            MaxZoomLevel = ZoomStops.Last() / 100.0;
        }

        /// <summary>
        /// Called when the control is detached from the document
        /// </summary>
        protected override void OnCleanup()
        {
            // Event handlers are attached only after the diagram control part was found, so
            // unhooking is guarded by this flag; otherwise a template without that part would make
            // cleanup dereference a null control.
            if (_textCodeDiagramControlIsInitialized)
            {
                TextCodeDiagramControl.TextCodeDiagramControlLoading -= TextCodeDiagramControlLoading;
                TextCodeDiagramControl.TextCodeDiagramControlUnloading -= TextCodeDiagramControlUnloading;
                TextCodeDiagramControl.ActiveEditorViewHasChanged -= OnActiveViewChanged;
                TextCodeDocumentViewModel.Cleanup();
                TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.DetachFindControl(this);
                SetKeyBoardFocusEvents(TextCodeDocumentViewModel.ActiveEditorView, null);
                _textCodeDiagramControlIsInitialized = false;
            }
            TextCodeDefinition?.GetModelNotificationManager()?.RemoveObserver(TextCodeDefinition, this);
            base.OnCleanup();
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.GotFocus"></see> event occurs.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            // Focus that lands on this control is passed on to the active editor view so typing
            // goes to the text.
            if (TextCodeDocumentViewModel != null && TextCodeDocumentViewModel.ActiveEditorView != null && !TextCodeDocumentViewModel.ActiveEditorView.HasFocus)
            {
                TextCodeDocumentViewModel.ActiveEditorView.Focus();
            }
        }

        /// <summary>
        /// Called before the OnLostKeyboardFocus event occurs.
        /// </summary>
        /// <param name="e">The KeyboardFocusChangedEventArgs.</param>
        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            var viewModel = ViewModel as TextCodeDocumentViewModel;
            // Only when focus has left the whole control; moves between children keep the find box
            // attached.
            if (viewModel != null && !IsKeyboardFocusWithin)
            {
                var textCodeNodeDocumentViewModel = viewModel.TextCodeNodeDocumentViewModel;
                if (textCodeNodeDocumentViewModel != null && textCodeNodeDocumentViewModel.ShouldDetachFindControl(e.OldFocus, e.NewFocus))
                {
                    textCodeNodeDocumentViewModel.DetachFindControl(this);
                }
            }
            base.OnLostKeyboardFocus(e);
        }

        /// <summary>
        /// Finds the ViewModel associated with a Model Element.
        /// </summary>
        /// <param name="modelElement">The model element to search for.</param>
        /// <param name="options">Additional options for finding the ViewModel, since Find ViewModel for Model Element API is asynchronizable,
        /// this api could have some UI responsiveness hit if the number of open windows is big.</param>
        /// <param name="findComplete">The callback used when the search has complete.</param>
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            TextCodeDocumentViewModel.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        /// <summary>
        /// Called when a Cut command can be executed.
        /// </summary>
        protected override void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.OnCanExecuteQuaneniaAction(sender, e);
        }

        /// <summary>
        /// Called when a Cut command is executed.
        /// </summary>
        protected override void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.OnExecuteQuaneniaAction(sender, e);
        }

        /// <summary>
        /// Called when a Copy command can be executed.
        /// </summary>
        protected override void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.OnCanExecuteQuaneniaAction(sender, e);
        }

        /// <summary>
        /// Called when a Copy command is executed.
        /// </summary>
        protected override void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.OnExecuteQuaneniaAction(sender, e);
        }

        /// <summary>
        /// Called when a Paste command can be executed.
        /// </summary>
        protected override void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.OnCanExecuteQuaneniaAction(sender, e);
        }

        /// <summary>
        /// Called when a Paste command is executed.
        /// </summary>
        protected override void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.OnExecuteQuaneniaAction(sender, e);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler removes itself, so the find box margin is computed only on the first
            // load.
            Loaded -= OnLoaded;
            FindControlMargin = TextCodeDocumentViewModel.CalculateFindControlMargin();
        }

        internal virtual void OnActiveViewChanged(IEditorView oldEditorView, IEditorView newEditorView)
        {
            // Focus tracking is moved from the old view to the new one in two steps, with the
            // active view changed in between, so the handler is never left on a view that is no
            // longer active.
            SetKeyBoardFocusEvents(oldEditorView, null);
            TextCodeDocumentViewModel.ActiveEditorView = newEditorView;
            // Command and input bindings are added again on every view change; the binding
            // collections are not cleared first.
            InitAfterActiveViewHasChanged();
            SetEditorMargins();
            SetKeyBoardFocusEvents(null, TextCodeDocumentViewModel.ActiveEditorView);
        }

        private void TextCodeDiagramControlLoading(IEditorView editorView)
        {
            // The find box is attached again only when the active editor view is the one the find
            // view model is searching.
            if (TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.ActiveEditorView == TextCodeDocumentViewModel.FindViewModel.EditorView)
            {
                TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.AttachFindControl(this);
            }
            // This re-adds the handler that unloading removed. It is also added in
            // SetTextCodeDiagramControlStyle, so it is removed first to keep a single subscription.
            TextCodeDiagramControl.ActiveEditorViewHasChanged -= OnActiveViewChanged;
            TextCodeDiagramControl.ActiveEditorViewHasChanged += OnActiveViewChanged;

            //To ensure outlining mode is properly activated, call UpdateOutliningMode() here.
            TextCodeDocumentViewModel.TextCodeContentDocument.UpdateOutliningMode();
        }

        private void TextCodeDiagramControlUnloading(IEditorView editorView)
        {
            TextCodeDiagramControl.ActiveEditorViewHasChanged -= OnActiveViewChanged;
            TextCodeDocumentViewModel.TextCodeNodeDocumentViewModel.DetachFindControl(this);
        }

        /// <summary>
        /// Focus changes on the active editor view are passed on as text-editor activation and
        /// deactivation.
        /// </summary>
        private void EditorView_HasFocusChanged(object sender, EventArgs e)
        {
            var hasFocus = sender as IEditorView;

            if (hasFocus != null)
            {
                if (hasFocus.HasFocus)
                {
                    TextCodeDocumentViewModel.OnTextEditorActivated();
                }
                else
                {
                    TextCodeDocumentViewModel.OnTextEditorDeactivated();
                }
            }
        }

        /// <summary>
        /// Static because these actions keep no state of their own; each call passes in the view to
        /// act on.
        /// </summary>
        private static readonly UndoAction _undoAction = new UndoAction();
        private static readonly RedoAction _redoAction = new RedoAction();

        /// <summary>
        /// Gets the status bar items specific to a language that should be populated when the editor is focused.
        /// </summary>
        /// <value>
        /// The IEnumerable&lt;StatusBarItemGroup&gt; which contains all the language specific status bar items.
        /// </value>
        public virtual IEnumerable<StatusBarItemGroup> CustomStatusBarItemGroups
        {
            get { return Enumerable.Empty<StatusBarItemGroup>(); }
        }

        /// <summary>
        /// Undo and redo go straight to the active editor view and are marked handled, so they do
        /// not route on to the base document commands.
        /// </summary>
        private void OnCanUndo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _undoAction.CanExecute(TextCodeDocumentViewModel.ActiveEditorView);
            e.Handled = true;
        }

        private void OnUndo(object sender, ExecutedRoutedEventArgs e)
        {
            _undoAction.Execute(TextCodeDocumentViewModel.ActiveEditorView);
            e.Handled = true;
        }

        private void OnCanRedo(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = _redoAction.CanExecute(TextCodeDocumentViewModel.ActiveEditorView);
            e.Handled = true;
        }

        private void OnRedo(object sender, ExecutedRoutedEventArgs e)
        {
            _redoAction.Execute(TextCodeDocumentViewModel.ActiveEditorView);
            e.Handled = true;
        }

        IHitTestResult ISyntaxEditorOwner.HitTestEditor(UIPosition position)
        {
            // The editor has to be in this control's visual tree before a point can be translated
            // into its coordinates; otherwise there is no hit result.
            var editor = TextCodeDocumentViewModel.ActiveEditorView.SyntaxEditor as TextCodeEditor;
            if (editor == null || !editor.IsDescendantOf(this))  // Make sure the window is realized so we can translate the point.
            {
                return null;
            }
            SMPoint editorPosition = position.GetPosition(editor);
            return editor.HitTest(editorPosition);            
        }

        private bool _textCodeDiagramControlIsInitialized;
        private const string LayoutRootPartName = "PART_LayoutRoot";
        private const string TextCodeDiagramControlPartName = "PART_TextCodeDiagramControl";
        private const string FindControlPartName = "PART_FindControl";
        private const string StatusBarControlPartName = "PART_StatusBarControl";
        internal const string FindControlMarginPropertyName = "FindControlMargin";

        #endregion


    }
    #endregion
}
