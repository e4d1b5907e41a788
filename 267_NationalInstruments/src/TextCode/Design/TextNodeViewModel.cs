using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using BreakpointHitEventArgs = NationalInstruments.ExecutionFramework.BreakpointHitEventArgs;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor;
using NationalInstruments.Restricted.TextCode.Editor.ContextHelp.Internal;
using NationalInstruments.Restricted.TextCode.Editor.Configuration.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Restricted.TextCode.Text.AutoCompletion;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// View model used for the text code node.
    /// </summary>
    /// <restriction type="protected">Clients may subclass.</restriction>
    public class TextNodeViewModel : NodeViewModel, ITextEditorViewModel, IEditorPreferences, System.ComponentModel.INotifyPropertyChanged, IQueryService, IStatusBarSettingsViewModel, INodeDocumentCommandsViewModel, ISelectableSubItems, IMoveSelected, ISelectableItem, ICustomizeSoftSelectionRect, IHighlightTextRangeDeterminer, IDebuggablePresentation, ISearchablePresentation
    {
        /// <summary>
        /// UI command transaction name for when the TextNodeViewModel adds variables.
        /// </summary>
        /// <remarks>
        /// This string should be loaded from a resource dictionary or string table in order to be localized.
        /// </remarks>
        public static readonly string AddVariablesTransaction = LocalizationHelpers.NotLocalized("Add Text Code Variables");

        private VariableCanvasViewModel _variableCanvasViewModel;
        private IScheduledActivityManager _activityManager;
        private bool _fitToContent = false;
        private bool _hardSelected = false;

        /// <summary>
        /// Creates the view model of a text code node (declared in no file: 267's view model provider and 223's C node view
        /// model construct it from the node).
        /// </summary>
        /// <param name="model">The node.</param>
        public TextNodeViewModel(Node model)
            : base(model)
        {
        }

        /// <summary>
        /// Represents the current text code model.
        /// </summary>
        public ITextCodeNode TextCodeNode
        {
            get { return Element as ITextCodeNode; }
        }

        /// <summary>
        /// Gets the text code model node this view represents.
        /// </summary>
        public IEnumerable<ITextCodeNode> TextCodeNodes
        {
            get { return Elements.OfType<ITextCodeNode>(); }
        }

        /// <summary>
        /// Represents the programming language name.
        /// </summary>
        public string LanguageName
        {
            get { return TextCodeNode.LanguageName; }
        }
        /// <summary>
        /// Gets the wire and variable view model if this view model represents a single view model.
        /// </summary>
        public VariableCanvasViewModel VariableCanvasViewModel
        {
            get
            {
                // Created lazily and only for a single view model. For a multi-selection the
                // result is null, and it stays null while TextCodeNode is null.
                if (IsSingleViewModel && _variableCanvasViewModel == null && TextCodeNode != null)
                {
                    _variableCanvasViewModel = new VariableCanvasViewModel(TextCodeNode as IViewElementParent)
                    {
                        EditControl = EditControl
                    };
                    _variableCanvasViewModel.ParentViewModel = this;
                }
                return _variableCanvasViewModel;
            }
        }

        /// <summary>
        /// Represents the current text code element.
        /// </summary>
        public ITextCodeElement TextCodeElement
        {
            get { return TextCodeNode; }
        }

        /// <summary>
        /// Represents the text code content.
        /// </summary>
        public ITextCodeContent TextCodeContent
        {
            get { return TextCodeNodeDocumentViewModel.TextCodeContent; }
        }

        internal Restricted.TextCode.SourceModel.Internal.TextCodeContentDocument TextCodeContentDocument
        {
            get { return TextCodeNodeDocumentViewModel.TextCodeContentDocument; }
        }

        /// <summary>
        /// Gets the text code node document view model representing this view model.
        /// </summary>
        public TextCodeNodeDocumentViewModel TextCodeNodeDocumentViewModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Editor view associated with this particular <see cref="TextNodeViewModel"/> instance.
        /// </summary>
        public IEditorView ActiveEditorView
        {
            get { return TextCodeNodeDocumentViewModel.ActiveEditorView; }
            set
            {
                TextCodeNodeDocumentViewModel.ActiveEditorView = value;

                if (ActiveEditorView != null)
                {
                    // Caret scrolling is turned off while the node fits its content, because the
                    // node widens instead of scrolling.
                    ActiveEditorView.ScrollToCaretOnSelectionChange = !FitToContent;
                }
            }
        }

        /// <summary>
        /// Represents the outlining manager.
        /// </summary>
        /// <restriction type="none"/>
        public IOutliningManager OutliningManager
        {
            get { return TextCodeNodeDocumentViewModel.OutliningManager; }
        }

        /// <summary>
        /// Gets the available input variables for text code.
        /// </summary>
        public IEnumerable<string> AvailableInputVariables
        {
            get
            {
                // The list is newly built on each call, so inserting the extra entry does not
                // change the node's collection.
                var availableInputVariables = GetAvailableVariables(Direction.Input);

                // Add terminals option, translated string.
                availableInputVariables.Insert(0, TextCodeStrings.AddAllTerminals);

                return availableInputVariables;
            }
        }

        /// <summary>
        /// Gets the available output variables for text code.
        /// </summary>
        public IEnumerable<string> AvailableOutputVariables
        {
            get
            {
                var availableOutputVariables = GetAvailableVariables(Direction.Output);

                // Add terminals option, translated string.
                availableOutputVariables.Insert(0, TextCodeStrings.AddAllTerminals);

                return availableOutputVariables;
            }
        }

        /// <summary>
        /// Gets and sets whether the contained by this text editor the contains collapsed regions
        /// </summary>
        public bool ContainsCollapsedRegions
        {
            get { return TextCodeNodeDocumentViewModel.ContainsCollapsedRegions; }
            set { TextCodeNodeDocumentViewModel.ContainsCollapsedRegions = value; }
        }

        /// <summary>
        /// Gets and sets whether this text code node view model currently fits to its content.
        /// </summary>
        public bool FitToContent
        {
            // Always false here, since IsMultiLine is true in this class. Only a subclass that
            // returns false for IsMultiLine can fit its content.
            get { return _fitToContent && !IsMultiLine; }
            set
            {
                // The raw flag is stored, but the effective value also depends on IsMultiLine.
                _fitToContent = value;

                if (ActiveEditorView != null)
                {
                    ActiveEditorView.ScrollToCaretOnSelectionChange = !FitToContent;
                }
            }
        }

        /// <summary>
        /// Represents the default text style that is used when there are no registered semantic tokens
        /// for the specified reasons.
        /// </summary>
        public TextHighlightingStyle DefaultTextStyle
        {
            get { return TextCodeNodeDocumentViewModel.DefaultTextStyle; }
        }

        /// <summary>
        /// Gets whether the text editor is configured to handle multi-line lexical states.
        /// </summary>
        public virtual bool IsMultiLine
        {
            get { return true; }
        }

        /// <summary>
        /// Represents the parse request dispatcher.
        /// </summary>
        public virtual IParseRequestDispatcher ParseRequestDispatcher
        {
            get { return TextCodeNodeDocumentViewModel.ParseRequestDispatcher; }
        }

        /// <summary>
        /// Sorted input terminals.
        /// </summary>
        public new IEnumerable<Terminal> SortedInputTerminals
        {
            get { return base.SortedInputTerminals; }
        }

        /// <summary>
        /// Sorted output terminals.
        /// </summary>
        public new IEnumerable<Terminal> SortedOutputTerminals
        {
            get { return base.SortedOutputTerminals; }
        }

        /// <summary>
        /// Allows access to the scheduled activity manager.
        /// </summary>
        public virtual IScheduledActivityManager ActivityManager
        {
            get
            {
                // Resolution is retried on each access until a Host exists and the value is
                // cached.
                if (_activityManager == null && Host != null)
                {
                    _activityManager = Host.GetSharedExportedValue<IScheduledActivityManager>();
                }
                return _activityManager;
            }
        }

        /// <summary>
        /// Gets the editor margin.
        /// </summary>
        public virtual Thickness EditorMargin
        {
            get
            {
                // The top value, 5, is also added to click positions in ClickPosition.
                return new Thickness(20, 5, 20, 5);
            }
        }

        internal bool HardSelected
        {
            get { return _hardSelected; }
            private set
            {
                // The notification fires only on an actual change.
                if (_hardSelected == value)
                {
                    return;
                }
                _hardSelected = value;
                NotifyPropertyChanged("HardSelected");
            }
        }

        /// <summary>
        /// Adds a new terminal/variable.
        /// </summary>
        /// <param name="name">Name of new variable.</param>
        /// <param name="direction">Direction of new variable.</param>
        /// <param name="dataType">Data type of new variable.</param>
        /// <param name="position">Position in the code node viewmodel.</param>
        public void AddTerminal(string name, Direction direction, ValriTor dataType, int position)
        {
            AddTerminals(new[] { new AddTerminalInfo(name, direction, dataType, position) });
        }

        /// <summary>
        /// Adds a new terminal/variable.
        /// </summary>
        /// <param name="name">Name of new variable.</param>
        /// <param name="direction">Direction of new variable.</param>
        /// <param name="dataType">Data type of new variable.</param>
        public void AddTerminal(string name, Direction direction, ValriTor dataType)
        {
            AddTerminals(new[] { new AddTerminalInfo(name, direction, dataType) });
        }

        /// <summary>
        /// Adds a terminal/variable by the information defined in the given terminal info.
        /// </summary>
        /// <param name="terminals"> Terminal information </param>
        public void AddTerminals(IEnumerable<AddTerminalInfo> terminals)
        {
            AddTerminals(TextCodeNodes.Select(n => Tuple.Create(n, terminals)));
        }

        /// <summary>
        /// Maps a drop or click position to a vertical offset for a new variable, or -1 when the
        /// node is not a TextCodeNode or no gap is wide enough. Example: Position 47 plus the top
        /// margin of 5 gives 52, rounding down to a multiple of 5 gives 50, and the final shift of
        /// -5 gives 45.
        /// </summary>
        private int ClickPosition(AddTerminalInfo info)
        {
            // Get the click position from the info passed
            var clickPosition = info.Position;

            // Offset for margins
            clickPosition += (int)EditorMargin.Top;

            // Round to nearest 5px.
            clickPosition -= clickPosition % 5;

            // The guide rect and the terminal lists are only on the concrete TextCodeNode, so
            // other ITextCodeNode implementations get no placement.
            if (!(TextCodeNode is TextCodeNode))
            {
                return -1;
            }

            var guideRect = (TextCodeNode as TextCodeNode).GetGuideRect();

            float headerPosition = guideRect.Top;

            // Clicks at or above the header top skip the collision search and keep the rounded
            // position.
            if (clickPosition > headerPosition)
            {
                // Below the header, fit the new variable between the existing terminals on that side.
                var terminalsForSide = info.Direction == Direction.Input ? (TextCodeNode as TextCodeNode).InputTerminals : (TextCodeNode as TextCodeNode).OutputTerminals;

                // Default max size for a new variable
                const int variableHeight = 15;
                int minPosition = 0; // The new location of the click
                int maxPosition = (int)(TextCodeNode as TextCodeNode).Height; // The upper limit of the click possibilities

                // This scan keeps minPosition at the bottom of the nearest terminal above the
                // click and maxPosition at the top of the nearest terminal below it. maxPosition
                // starts at the node height.
                foreach (var item in terminalsForSide)
                {
                    int currentPosition = (int)item.Hotspot.Y;

                    // if the terminal is lower than the click position
                    if ((clickPosition >= currentPosition + variableHeight) && ((currentPosition + variableHeight) > minPosition))
                    {
                        minPosition = currentPosition + variableHeight;
                    }
                    // if the terminal is higher than the click position
                    if ((clickPosition <= currentPosition) && (maxPosition > currentPosition))
                    {
                        maxPosition = currentPosition;
                    }
                }

                // Example: terminals at 20 and 60 and a click at 50 give minPosition 35 and
                // maxPosition 60. Since 50 + 15 > 60, the variable moves up to 45, which is still
                // at least 35, and the final shift makes it 40.
                if (clickPosition + variableHeight > maxPosition) // If we need to square off, because there is a collision
                {
                    int squaredPosition = maxPosition - variableHeight;

                    // If the gap between the neighbours is shorter than variableHeight, the
                    // squared position falls below minPosition.
                    if (squaredPosition >= minPosition)
                    {
                        clickPosition = squaredPosition;
                    }
                    else    // No where to fit, unable to paste variable.
                    {
                        clickPosition = -1;
                    }
                }
            }

            //Push the variable up towards the top so the user's mouse is in the middle of it.
            clickPosition -= 5;

            return clickPosition;
        }

        /// <summary>
        /// Adds every requested variable to every selected node inside one user transaction, so a
        /// single undo removes all of them.
        /// </summary>
        private void AddTerminals(IEnumerable<Tuple<ITextCodeNode, IEnumerable<AddTerminalInfo>>> nodesAndTerminals)
        {
            TerminalVariable terminalToActOn = null;

            using (var activeTransaction = TransactionManager.BeginTransaction(AddVariablesTransaction, TransactionPurpose.User))
            {
                foreach (var vp in nodesAndTerminals)
                {
                    var viewModel = vp.Item1;
                    foreach (var terminal in vp.Item2)
                    {
                        // The position is computed before AddVariable, so the new variable is not
                        // among the terminals it checks against.
                        int clickPosition = ClickPosition(terminal);
                        var variable = viewModel.AddVariable(terminal.Name, terminal.Direction, terminal.DataType) as TerminalVariable;

                        // The computed position is applied only when it falls in the header band.
                        // The +10 lets a point just above the header still count as inside it.
                        // Everywhere else, the position AddVariable chose is kept.
                        if (TextCodeNode is TextCodeNode)
                        {
                            var guideRect = (TextCodeNode as TextCodeNode).GetGuideRect();
                            float headerPosition = guideRect.Top;
                            float bottomOfHeaderPosition = guideRect.Bottom;

                            Boolean mouseInHeader = (clickPosition + 10) >= headerPosition && (clickPosition < bottomOfHeaderPosition);

                            if (mouseInHeader)
                            {
                                var newBounds = new SMRect(variable.Bounds.X, clickPosition, variable.Bounds.Width, variable.Bounds.Height);
                                variable.Bounds = newBounds;
                            }
                        }

                        // An unnamed request marks the variable whose name should go into edit
                        // mode. If several are unnamed, only the last one is kept.
                        if (string.IsNullOrEmpty(terminal.Name))
                        {
                            terminalToActOn = variable;
                        }
                    }
                }
                activeTransaction.Commit();
            }

            // The edit activity is queued only after the transaction commits, so it runs once the
            // variable's view can exist. With no Host there is no activity manager and nothing is
            // queued.
            if (ActivityManager != null && terminalToActOn != null)
            {
                ActivityManager.Enqueue(new BeginEditActivity(this, terminalToActOn));
            }
        }

        /// <summary>
        /// This activity puts the newly added variable's name into edit mode once its view is available.
        /// </summary>
        private class BeginEditActivity : EnumerableActivity
        {
            private readonly TextNodeViewModel _viewModel;
            private readonly NationalInstruments.TextCode.SourceModel.Variable _variable;

            public BeginEditActivity(TextNodeViewModel viewModel, NationalInstruments.TextCode.SourceModel.Variable variable)
                : base(ActivityResourceAffinities.UIThread, AsyncTaskPriority.UI, "Edit Default Variable Name")
            {
                _variable = variable;
                _viewModel = viewModel;
            }

            public VariableViewModel VariableViewModel
            {
                get
                {
                    if (_viewModel.EditControl == null)
                    {
                        return null;
                    }

                    return _viewModel.EditControl.TryGetViewModelForModel(_variable) as VariableViewModel;
                }
            }

            protected override IEnumerable<int> DoWorkEnumerable()
            {
                // Wall-clock limit of 10 seconds. Each yield gives the main thread a turn so the
                // view can be created in between.
                var startTime = DateTime.Now;
                var timeout = TimeSpan.FromSeconds(10);
                while (DateTime.Now - startTime < timeout)
                {
                    if (VariableViewModel != null)
                    {
                        var textContentElementView = VariableViewModel.QueryService<TextContentElementView>().FirstOrDefault();
                        if (textContentElementView != null)
                        {
                            textContentElementView.TextBox.Focus();
                            textContentElementView.TextBox.SelectAll();
                            yield break;
                        }
                    }
                    yield return 1;
                }
            }

            /// <summary>
            /// While no view model exists yet, the activity stays valid so it can keep waiting.
            /// Once a view exists, the activity is valid only if that view is a
            /// TextContentElementView.
            /// </summary>
            public override bool IsValid()
            {
                if (VariableViewModel == null)
                {
                    return true;
                }

                var view = VariableViewModel.View.Visual;
                return view == null || view is TextContentElementView;
            }
        }

        /// <summary>
        /// Determines whether this view model edits the given model element.
        /// </summary>
        /// <param name="modelElement"> The element to check </param>
        /// <returns> True if this view model edits the element, false otherwise. </returns>
        public virtual bool EditsModelElement(Element modelElement)
        {
            return TextCodeNodeDocumentViewModel.EditsModelElement(modelElement);
        }

        /// <summary>
        /// Finds a <see cref="IViewModel"/> with the <see cref="Element"/> of the <see cref="NationalInstruments.SourceModel.Element"/> found as <see cref="Element"/>.
        /// This method is asynchronous.
        /// </summary>
        /// <param name="modelElement">The underlying model element whose view model is to be found in this view model.</param>
        /// <param name="options">Options that can indicate where and how the search will proceed.</param>
        /// <param name="findComplete">Delegate that will be called upon completion of the search process.</param>
        /// <restriction type="none">Subclasses should override TryHandleSelectionRequest instead.</restriction>
        public void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            TextCodeNodeDocumentViewModel.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        /// <summary>
        /// Gets the range of text to be highlighted based on the <see cref="FindViewModelOptions"/>.
        /// </summary>
        /// <param name="options">The <see cref="FindViewModelOptions"/>.</param>
        /// <returns>The <see cref="DocumentRange"/> for the text to be highlighted.</returns>
        public virtual DocumentRange GetHighlightTextRangeFromFindOptions(FindViewModelOptions options)
        {
            return TextCodeNodeDocumentViewModel.GetHighlightRangeFromFindOptions(options);
        }

        /// <summary>
        /// Gets the range of text to be highlighted based on the subpart id encoded in the json string.
        /// </summary>
        /// <param name="subpartId">The subpart id.</param>
        /// <returns>The <see cref="DocumentRange"/> for the text to be highlighted.</returns>
        public virtual DocumentRange GetHighlightTextRangeFromJsonString(string subpartId)
        {
            return DocumentRange.Invalid;
        }

        internal string GetJsonFromEventArgs(IEnumerable<BreakpointHitEventArgs> args)
        {
            return TextCodeNodeDocumentViewModel.GetJsonFromPendingNodeId(args);
        }

        /// <summary>
        /// Presents the <see cref="Breakpoint"/>.
        /// </summary>
        /// <param name="breakpoint"> The <see cref="Breakpoint"/> to determine presentation of.</param>
        /// <returns> The presentation object for the <see cref="Breakpoint"/>.</returns>
        public PlatformVisual CreateBreakpoint(Breakpoint breakpoint)
        {
            // Text code breakpoints are drawn by the editor itself, which matches
            // HasOwnBreakpointVisual, so no diagram visual is produced for them.
            if (breakpoint is TextCodeBreakpoint)
            {
                return PlatformVisual.NullVisual;
            }
            var globalResult = DebuggingToolViewModel.CreateBreakpointPresentation(this, breakpoint);
            return globalResult;
        }

        /// <summary>
        /// Presents the <see cref="Probe"/>.
        /// </summary>
        /// <param name="probe"> The <see cref="Probe"/> to present. </param>
        /// <returns> The presentation object for the <see cref="Probe"/>. </returns>
        public virtual PlatformVisual CreateProbe(Probe probe)
        {
            var globalResult = DebuggingToolViewModel.CreateProbePresentation(this, probe);
            return globalResult;
        }

        /// <summary>
        /// Determines if this <see cref="TextNodeViewModel"/> can present the <see cref="Breakpoint"/>.
        /// </summary>
        /// <param name="breakpoint"> The <see cref="Breakpoint"/> to determine presentation of.</param>
        /// <returns> True if <see cref="TextNodeViewModel"/> can render the <see cref="Breakpoint"/>. </returns>
        public bool HasOwnBreakpointVisual(Breakpoint breakpoint)
        {
            return breakpoint is TextCodeBreakpoint;
        }

        /// <summary>
        /// Determines if this <see cref="TextNodeViewModel"/> can present the <see cref="Probe"/>,
        /// e.g. DataProbe.
        /// </summary>
        /// <param name="probe"> The <see cref="Probe"/> to determine presentation of. </param>
        /// <returns> True if <see cref="TextNodeViewModel"/> can render the <see cref="Probe"/>. </returns>
        public virtual bool HasOwnProbeVisual(Probe probe)
        {
            return false;
        } // HasOwnProbeVisual

        /// <summary>
        /// Closes the auto-completion session if one is active.
        /// </summary>
        public void CloseAutoCompletionSession()
        {
            // Both providers are looked up through the language's service locator. Either one may
            // be absent, which the null-conditional calls allow.
            var provider = ((QuaneniaSoftware.Text.Utility.IServiceLocator)TextCodeContentDocument.Language).GetService<QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionProviderBase>() as AutoCompletionProvider;
            provider?.CancelSession();

            var paramInfoProvider = ((QuaneniaSoftware.Text.Utility.IServiceLocator)TextCodeContentDocument.Language).GetService<ParameterInfoProvider>();
            paramInfoProvider?.CancelSession();
        }

        /// <summary>
        /// Determines whether the given point in the <see cref="IEditorView"/> local space is inside the editor's text area.
        /// </summary>
        /// <param name="position">The point in the <see cref="IEditorView"/> local space.</param>
        /// <returns>True if the point is in the editor's text area, false otherwise.</returns>
        public bool IsPointInTextEditor(UIPosition position)
        {
            // Requires ActiveEditorView to be non-null. The point is converted into the view's own
            // coordinates before testing.
            var view = ActiveEditorView;
            return view.TextAreaViewportBounds.Contains(position.GetPosition(view.VisualElement));
        }

        /// <summary>
        /// Returns true if the ActiveEditorView has focus.
        /// </summary>
        /// <returns></returns>
        public bool HasFocus()
        {
            return ActiveEditorView.HasFocus;
        }

        /// <summary>
        /// Sets the CurrentTextProvider's view to the view that is active for this view model.
        /// The CurrentTextProvider view determines where text providers get their text from.
        /// </summary>
        /// <param name="currentTextProvider"> The CurrentTextProvider who's View is being set.</param>
        public void SetProviderView(CurrentTextProvider currentTextProvider)
        {
            currentTextProvider.View = ActiveEditorView;
        }

        /// <summary>
        /// Overridable function for a viewmodel to respond to the DebugMode property of the UI going on/off
        /// </summary>
        public virtual void OnRuntimeStartOrStop() { }

        /// <summary>
        /// Overridable function for a viewmodel to respond to the "CurrentlyRunning" property of the context changing to true/false
        /// </summary>
        public virtual void OnContentStartedOrStoppedRunning() { }

        /// <summary>
        /// Gets or sets the current caret line
        /// </summary>
        public int CurrentCaretLine
        {
            get { return TextCodeNodeDocumentViewModel.CurrentCaretLine; }
            set { TextCodeNodeDocumentViewModel.CurrentCaretLine = value; }
        }

        /// <summary>
        /// Gets or sets the current caret column
        /// </summary>
        public int CurrentCaretColumn
        {
            get { return TextCodeNodeDocumentViewModel.CurrentCaretColumn; }
            set { TextCodeNodeDocumentViewModel.CurrentCaretColumn = value; }
        }

        /// <summary>
        /// Gets the display string of the current overwrite mode
        /// </summary>
        public string DisplayOverwriteMode
        {
            get { return TextCodeNodeDocumentViewModel.DisplayOverwriteMode; }
        }

        /// <summary>
        /// Gets the number of lines in the document
        /// </summary>
        public int TotalLines
        {
            get { return TextCodeNodeDocumentViewModel.TotalLines; }
        }

        /// <summary>
        /// Gets the Editor User Settings Manager for this instance
        /// </summary>
        public EditorUserSettingsManager UserSettings
        {
            get { return TextCodeNodeDocumentViewModel.UserSettings; }
        }

        /// <summary>
        /// Gets the language service provider.
        /// </summary>
        public ILanguageServiceProvider LanguageServiceProvider
        {
            get { return TextCodeNode.LanguageServiceProvider; }
        }

        /// <summary>
        /// Gets the underlying content element.
        /// </summary>
        public Content ModelContent
        {
            get { return Element as Content; }
        }

        /// <summary>
        /// Gets or sets the managed content of the document.
        /// </summary>
        public string SelectedText
        {
            get { return TextCodeNodeDocumentViewModel.SelectedText; }
            set { TextCodeNodeDocumentViewModel.SelectedText = value; }
        }

        /// <summary>
        /// Gets the background color for the editor.
        /// </summary>
        /// <remarks>
        /// This color is not currently used
        /// for the TextCodeNode editor, as the background coloring is
        /// inherited via theme brushes on the node visual.
        /// </remarks>
        public Brush EditorBackgroundColor
        {
            get { return TextCodeNodeDocumentViewModel.EditorBackgroundColor; }
        }

        /// <summary>
        /// Gets the foreground color for the editor.
        /// </summary>
        public Brush EditorForegroundColor
        {
            get { return TextCodeNodeDocumentViewModel.EditorForegroundColor; }
        }

        /// <summary>
        /// Gets the currently selected editor font family.
        /// </summary>
        public FontFamily SelectedEditorFont
        {
            get { return TextCodeNodeDocumentViewModel.SelectedEditorFont; }
        }

        /// <summary>
        /// Returns true if the selected editor font is monospaced.
        /// </summary>
        public bool IsEditorFontMonospaced
        {
            get { return TextCodeNodeDocumentViewModel.IsEditorFontMonospaced; }
        }

        /// <summary>
        /// Gets the currently selected editor font size.
        /// </summary>
        public double SelectedEditorFontSize
        {
            get { return TextCodeNodeDocumentViewModel.SelectedEditorFontSize; }
        }

        /// <summary>
        /// Gets the currently selected dialog font family.
        /// </summary>
        public FontFamily SelectedDialogFont
        {
            get { return TextCodeNodeDocumentViewModel.SelectedDialogFont; }
        }

        /// <summary>
        /// Gets the currently selected dialog font size.
        /// </summary>
        public double SelectedDialogFontSize
        {
            get { return TextCodeNodeDocumentViewModel.SelectedDialogFontSize; }
        }

        /// <summary>
        /// Gets the tab size for the editor.
        /// </summary>
        public int TabSize
        {
            get { return TextCodeNodeDocumentViewModel.TabSize; }
        }

        /// <summary>
        /// Gets the brush to use for the color of the text cursor within the editor.
        /// </summary>
        public Brush CaretColor
        {
            get { return TextCodeNodeDocumentViewModel.CaretColor; }
        }

        /// <summary>
        /// Gets the indicator margin's background color.
        /// </summary>
        public Brush IndicatorMarginBackgroundColor
        {
            get { return TextCodeNodeDocumentViewModel.IndicatorMarginBackgroundColor; }
        }

        /// <summary>
        /// Gets the selection margin's background color.
        /// </summary>
        public Brush SelectionMarginBackgroundColor
        {
            get { return TextCodeNodeDocumentViewModel.SelectionMarginBackgroundColor; }
        }

        /// <summary>
        /// Gets the line number margin's background color.
        /// </summary>
        public Brush LineNumberMarginBackgroundColor
        {
            get { return TextCodeNodeDocumentViewModel.LineNumberMarginBackgroundColor; }
        }

        /// <summary>
        /// Gets the line number margin's foreground color.
        /// </summary>
        public Brush LineNumberMarginForegroundColor
        {
            get { return TextCodeNodeDocumentViewModel.LineNumberMarginForegroundColor; }
        }

        /// <summary>
        /// Gets the outlining margin's background color.
        /// </summary>
        public Brush OutliningMarginBackgroundColor
        {
            get { return TextCodeNodeDocumentViewModel.OutliningMarginBackgroundColor; }
        }

        /// <summary>
        /// Gets the color to use for the current line fill.
        /// </summary>
        public Brush CurrentLineFillColor
        {
            get { return TextCodeNodeDocumentViewModel.CurrentLineFillColor; }
        }

        /// <summary>
        /// Gets the color to use for the current line border.
        /// </summary>
        public Brush CurrentLineBorderColor
        {
            get { return TextCodeNodeDocumentViewModel.CurrentLineBorderColor; }
        }

        /// <summary>
        /// Gets the brush to use to display the column ruling lines.
        /// </summary>
        public Brush ColumnRuleLineColor
        {
            get { return TextCodeNodeDocumentViewModel.ColumnRuleLineColor; }
        }

        /// <summary>
        /// Gets the brush to use to highlight find matches.
        /// </summary>
        public Brush FindHighlightAllColor
        {
            get { return TextCodeNodeDocumentViewModel.FindHighlightAllColor; }
        }

        /// <summary>
        /// Gets the color to use for highlighting imported global variable text.
        /// </summary>
        public Brush HighlightedTextColor
        {
            get { return TextCodeNodeDocumentViewModel.HighlightedTextColor; }
        }

        /// <summary>
        /// Gets the list of columns at which rules lines are drawn.
        /// </summary>
        public ICollection<int> ColumnRuleLines
        {
            get { return TextCodeNodeDocumentViewModel.ColumnRuleLines; }
        }

        /// <summary>
        /// Gets whether the collapsible region highlighting is enabled.
        /// </summary>
        public bool IsCollapsibleRegionHighlightingEnabled
        {
            get { return TextCodeNodeDocumentViewModel.IsCollapsibleRegionHighlightingEnabled; }
        }

        /// <summary>
        /// Gets whether the indicator margin is visible.
        /// </summary>
        public virtual bool IsIndicatorMarginVisible
        {
            get { return TextCodeNodeDocumentViewModel.IsIndicatorMarginVisible; }
        }

        /// <summary>
        /// Gets whether the outlining margin is visible.
        /// </summary>
        public virtual bool IsOutliningMarginVisible
        {
            get { return TextCodeNodeDocumentViewModel.IsOutliningMarginVisible; }
        }

        /// <summary>
        /// Gets whether the selection margin is visible.
        /// </summary>
        public virtual bool IsSelectionMarginVisible
        {
            get { return TextCodeNodeDocumentViewModel.IsSelectionMarginVisible; }
        }

        /// <summary>
        /// Determines whether the split window can be split horizontally.
        /// </summary>
        public bool CanSplitHorizontally
        {
            get { return TextCodeNodeDocumentViewModel.CanSplitHorizontally; }
        }

        /// <summary>
        /// Determines whether the split window can be split vertically.
        /// </summary>
        public bool CanSplitVertically
        {
            get { return TextCodeNodeDocumentViewModel.CanSplitVertically; }
        }

        /// <summary>
        /// Gets whether the line number margin is visible.
        /// </summary>
        public virtual bool IsLineNumberMarginVisible
        {
            get { return TextCodeNodeDocumentViewModel.IsLineNumberMarginVisible; }
        }

        /// <summary>
        /// Gets whether the current line highlighting is active.
        /// </summary>
        public bool IsCurrentLineHighlightActive
        {
            get { return TextCodeNodeDocumentViewModel.IsCurrentLineHighlightActive; }
        }

        /// <summary>
        /// Gets whether the selected text is being highlighted.
        /// </summary>
        public bool IsCurrentTextHighlightActive
        {
            get { return TextCodeNodeDocumentViewModel.IsCurrentTextHighlightActive; }
        }

        /// <summary>
        /// Gets whether the current scope is being highlighted.
        /// </summary>
        public bool IsCurrentScopeHighlightActive
        {
            get { return TextCodeNodeDocumentViewModel.IsCurrentScopeHighlightActive; }
        }

        /// <summary>
        /// Gets whether the ruler margin is visible.
        /// </summary>
        public virtual bool IsRulerMarginVisible
        {
            get { return TextCodeNodeDocumentViewModel.IsRulerMarginVisible; }
        }

        /// <summary>
        /// Called when the text editor is activated.
        /// </summary>
        protected internal virtual void OnTextEditorActivated()
        {
            TextCodeNodeDocumentViewModel.AttachFindControl(EditorOwner as TextCodeNodeControl);

            TextCodeNodeDocumentViewModel.OnTextEditorActivated();
        }

        /// <summary>
        /// Called when the focus changes to a new editor point.
        /// </summary>
        protected internal virtual void OnTextEditorDeactivated(KeyboardFocusChangedEventArgs eventArgs)
        {
            // The find control is detached only when the document view model decides focus has
            // really left. A null eventArgs keeps it attached.
            if (eventArgs != null && TextCodeNodeDocumentViewModel.ShouldDetachFindControl(eventArgs.OldFocus, eventArgs.NewFocus))
            {
                TextCodeNodeDocumentViewModel.DetachFindControl(EditorOwner as TextCodeNodeControl);
            }

            TextCodeNodeDocumentViewModel.OnTextEditorDeactivated();
        }

        /// <summary>
        /// Selects a view model using the FindViewModelOptions.
        /// </summary>
        protected virtual DocumentRange TryHandleSelectionRequest(FindViewModelOptions options)
        {
            return TextCodeNodeDocumentViewModel.TryHandleSelectionRequest(options);
        }

        /// <summary>
        /// Returns a list of available variables.
        /// If multiple nodes are selected, returns the intersection of available variables.
        /// This method is used by the UI to determine the list of terminals to update.
        /// </summary>
        private IList<string> GetAvailableVariables(Direction direction)
        {
            HashSet<string> availableVariableSet = null;

            Func<ITextCodeNode, IEnumerable<string>> setSelectorFunc = direction == Direction.Input ? (Func<ITextCodeNode, IEnumerable<string>>)(e => e.AvailableInputVariables)
                                                                : (e => e.AvailableOutputVariables);

            IEnumerable<IEnumerable<string>> variableList = TextCodeNodes.Select(setSelectorFunc);

            foreach (IEnumerable<string> variableSet in variableList)
            {
                if (availableVariableSet == null)
                {
                    availableVariableSet = new HashSet<string>(variableSet);
                }
                else
                {
                    availableVariableSet.IntersectWith(variableSet);
                }
            }

            return availableVariableSet != null ? availableVariableSet.ToList() : new List<string>();
        }

        /// <summary>
        /// Readjust the text code node on the canvas to appropriately fit the widest text on the node's longest line.
        /// </summary>
        private void OnTextAreaLayout()
        {
            if (FitToContent && ActiveEditorView != null)
            {
                // An empty view has no laid-out lines to measure.
                if (!View.IsEmpty)
                {
                    var currentViewLine = ActiveEditorView.CurrentViewLine;

                    var viewModelWidth = Bounds.Width;
                    double viewControlWidth = ActiveEditorView.TextAreaViewportBounds.Width;
                    var reductionOffsetWidth = viewModelWidth - viewControlWidth;

                    //get the start and end position of the text bounds in the editor
                    // Add 10px padding so that the scroll doesn't truncate the text
                    float newWidth = (float)currentViewLine.GetTextBounds(currentViewLine.TextRange).Sum(b => b.Width) + (float)reductionOffsetWidth + 10;
                    var newSize = View.RoundToGrid(new SMPoint(newWidth, 0), 1);

                    // A transaction is started only when the manager reports Begin, so layout
                    // events raised during another transaction do not nest one. In that case the
                    // resize is skipped.
                    if (TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Allowed)
                    {
                        TransactionManager.Transact("Size To Fit", TransactionPurpose.User, () =>
                        {
                            ViewElement.Width = (float)newSize.X;
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Gets the UIElement that should be passed to Source of the Run/RunOrResume executed event
        /// </summary>
        internal virtual UIElement GetTargetUIElementForRunEvent()
        {
            if (EditControl == null)
            {
                return null;
            }

            if (null == EditControl.EditPanel)
            {
                return null;
            }

            // EditPanel.Visual should always be a UIElement
            return EditControl.EditPanel.Visual as UIElement;
        }

        /// <summary>
        /// Event handler for the CanExecute of the Run and RunOrResume commands, will call the CanExecute on the hosting editpanel
        /// </summary>
        private void OnCanRunOrResume(object sender, CanExecuteRoutedEventArgs e)
        {
            var target = GetTargetUIElementForRunEvent();
            // The routed args are re-raised on the edit panel. Nothing happens when no panel
            // exists.
            target?.RaiseEvent(e);
        }

        /// <summary>
        /// Event handler for the Executed Event of the Run and RunOrResume commands, will raise the event on the hosting editpanel
        /// </summary>
        private void OnExecuteRunOrResume(object sender, ExecutedRoutedEventArgs e)
        {
            // disable delayed requests so that the (possibly out of date) parse info models aren't used in our debug UI
            ParseRequestDispatcher.DisableDelayedSemanticAnalysisForElement(Element, ExistingRequestAction.Flush);

            // we don't want to handle the event ourselves, since the text node may need semantic info before we run it
            e.Handled = false;

            var target = GetTargetUIElementForRunEvent();
            target?.RaiseEvent(e);
        }

        /// <summary>
        /// Queries for the specified service, returning the active editor view when it is of the requested type.
        /// </summary>
        /// <typeparam name="T"> The type of service being queried for. </typeparam>
        /// <returns> The result of the specified query. </returns>
        public override QueryResult<T> QueryService<T>()
        {
            // The active editor view takes priority over the services the base class would return.
            if (ActiveEditorView is T)
            {
                return new QueryResult<T>((T)ActiveEditorView);
            }

            return base.QueryService<T>();
        }

        #region Protected Members

        #region Layout

        /// <summary>
        /// Specifies the view template to use.
        /// </summary>
        /// <restriction type="none">Subclasses should not override this property.</restriction>
        public override string ViewTemplate
        {
            get { return Themes.ResourceKeys.Stock_TextCodeDiagramControl.ResourceId as string; }
        }

        /// <summary>
        /// Creates a view that represents this view model: a <see cref="TextCodeNodeControl"/>
        /// with the document view model's handlers attached.
        /// </summary>
        /// <param name="parent"> The controlling panel for our created control. If parent is nonnull,
        /// it is the direct parent of the created visual. </param>
        /// <restriction type="none">Subclasses can override.</restriction>
        protected override PlatformVisual CreateVisualControl(
            PlatformVisual parent)
        {
            var viewControl = new TextCodeNodeControl();
            TextCodeNodeDocumentViewModel.AddHandlers(viewControl);

            return viewControl;
        }

        /// <summary>
        /// Returns collection of <see cref="ImageData"/> objects where the first one found in the collection which
        /// currently applies will be used.
        /// </summary>
        /// <restriction type="none">Subclasses may override this property.</restriction>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                return new[]
                {
                    new ViewModelImageData(this)
                    {
                        // The slicing thickness keeps the node image's borders from stretching
                        // when the node is resized.
                        ImageUri = new ResourceUri(typeof(TextNodeViewModel), "Resources/TextCodeNode"),
                        Slicing = new SMThickness(34, 36, 33, 11)
                    }
                };
            }
        }

        #endregion

        /// <summary>
        /// Populate the context menu for for the TextNodeViewModel.
        /// </summary>
        /// <param name="args">Event args used to populate the context menu.</param>
        /// <restriction type="none">Subclasses can override.</restriction>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // If the base class already added Create Constants, it is relabelled and moved under
            // the terminals menu. Otherwise it is built here, but only when the menu comes from a
            // text node.
            var createConstantsCommand = args.CurrentCommands.FirstOrDefault(command => command.AreEqual(CreateConstantsCommands.CreateConstantsMenuParent));

            if (createConstantsCommand != null)
            {
                createConstantsCommand.LabelTitle = TextCodeStrings.CreateConstantsContextMenu;

                // Setting the PopupMenuParent of Create Constants adds its submenu to the parent menu specified
                createConstantsCommand.PopupMenuParent = TextCodeEditorCommands.CreateTerminalsMenu;
            }
            else if (args.ViewModelSource is TextNodeViewModel)
            {
                createConstantsCommand = new ShellCommandInstance(CreateConstantsCommands.CreateConstantsMenuParent)
                {
                    PopupMenuParent = TextCodeEditorCommands.CreateTerminalsMenu,
                    LabelTitle = TextCodeStrings.CreateConstantsContextMenu
                };
                args.Add(createConstantsCommand);
                args.Add(new ShellCommandInstance(CreateConstantsCommands.CreateAllConstants) { PopupMenuParent = createConstantsCommand });
                args.Add(new ShellCommandInstance(CreateConstantsCommands.CreateRecommendedConstants) { PopupMenuParent = createConstantsCommand });
                args.Add(new ShellCommandInstance(CreateConstantsCommands.CreateRequiredConstants) { PopupMenuParent = createConstantsCommand });

                // A name is suggested only when the editor has focus. Otherwise the add items
                // carry no postfix.
                var variableName = string.Empty;

                if (ActiveEditorView.HasFocus)
                {
                    variableName = GetSuggestedVariableName(this);
                }

                // The command keeps the raw name. Only the label gets escaped.
                var directInputPostfix = variableName;
                if (variableName.Contains("_"))
                {
                    // Underscores are doubled so the WPF menu shows them literally instead of
                    // treating them as access-key markers.
                    variableName = variableName.Replace("_", "__");
                }

                var inputPostfix = string.IsNullOrEmpty(variableName) ? string.Empty : ": " + variableName;
                var outputPostfix = string.IsNullOrEmpty(variableName) ? string.Empty : ": " + variableName;

                var addInput = new ShellCommandInstance
                {
                    Command = TextCodeEditorCommands.AddInputTerminalCommand,
                    CommandParameter = directInputPostfix,
                    PopupMenuParent = TextCodeEditorCommands.CreateTerminalsMenu,
                    Weight = TextCodeEditorCommands.CreateTerminalWeight,
                    LabelTitle = TextCodeStrings.AddInputTerminalContextMenu + inputPostfix,
                    LargeImageSource = null,
                    SmallImageSource = null
                };

                var addOutput = new ShellCommandInstance
                {
                    Command = TextCodeEditorCommands.AddOutputTerminalCommand,
                    CommandParameter = directInputPostfix,
                    PopupMenuParent = TextCodeEditorCommands.CreateTerminalsMenu,
                    Weight = TextCodeEditorCommands.CreateTerminalWeight,
                    LabelTitle = TextCodeStrings.AddOutputTerminalContextMenu + outputPostfix,
                    LargeImageSource = null,
                    SmallImageSource = null
                };

                args.Add(addInput);
                args.Add(addOutput);
                args.Add(new ShellCommandInstance { Command = CommandHelpers.SeparatorItem, Weight = TextCodeEditorCommands.CreateTerminalWeight });
            }

            // The editor-specific items appear when the right-click falls in the text area or when
            // the editor already has focus.
            var position = args.Position;
            var view = ActiveEditorView;
            var clickInEditor = view.TextAreaViewportBounds.Contains(position.GetPosition(view.VisualElement));
            if (clickInEditor || ActiveEditorView.HasFocus)
            {
                args.Add(new ShellCommandInstance
                {
                    Command = TextCodeEditorCommands.DisplayFindBoxCommand,
                    Weight = NationalInstruments.Design.NodeCommands.ToggleLabelVisibleContextMenuCommand.Weight,
                    SmallImageSource = TextCodeEditorCommands.DisplayFindBoxCommand.SmallImageSource,
                    LargeImageSource = TextCodeEditorCommands.DisplayFindBoxCommand.LargeImageSource,
                });

                args.Add(new ShellCommandInstance
                {
                    Command = CommandHelpers.SeparatorItem,
                    Weight = NationalInstruments.Design.NodeCommands.ToggleLabelVisibleContextMenuCommand.Weight
                });

                // These small weights place cut, copy and paste ahead of the comment group, which
                // has weight 2.0.
                var cut = Shell.DocumentCommands.Cut.SetWeight(0.3);
                var copy = Shell.DocumentCommands.Copy.SetWeight(0.31);
                var paste = Shell.DocumentCommands.Paste.SetWeight(0.32);
                args.Add(cut);
                args.Add(copy);
                args.Add(paste);
                args.Add(CommandHelpers.CreateAdjacentSeparator(paste, true));

                var commentsCommandGroup = new ShellCommandInstance(TextCodeEditorCommands.CommentsCommandGroup)
                {
                    Weight = 2.0
                };

                args.Add(commentsCommandGroup);
                args.Add(new ShellCommandInstance(TextCodeEditorCommands.CommentSelectionCommand)
                {
                    PopupMenuParent = commentsCommandGroup
                });
                args.Add(new ShellCommandInstance(TextCodeEditorCommands.UncommentSelectionCommand)
                {
                    PopupMenuParent = commentsCommandGroup
                });

                // Don't support formatting for languages which don't implement ITextFormatter. HasService would leak the
                // service onto the content doc language causing it to be loaded for all languages, so we just get it and examine the result.
                if (TextCodeContentDocument.Language.GetService<QuaneniaSoftware.Text.ITextFormatter>() is TextFormatter)
                {
                    var formatCommandGroup = CommandHelpers.CreateAdjacentCommand(TextCodeConfigurationCommands.FormatCommandGroup, commentsCommandGroup, true);
                    args.Add(formatCommandGroup);

                    args.Add(new ShellCommandInstance(TextCodeEditorCommands.FormatDocumentCommand)
                    {
                        PopupMenuParent = formatCommandGroup
                    });
                    args.Add(new ShellCommandInstance(TextCodeEditorCommands.FormatSelectionCommand)
                    {
                        PopupMenuParent = formatCommandGroup
                    });

                    var regionsCommandGroup = CommandHelpers.CreateAdjacentCommand(TextCodeEditorCommands.RegionsCommandGroup, formatCommandGroup, true);
                    args.Add(regionsCommandGroup);

                    // Without an outlining provider, only the manual region commands are offered.
                    // Automatic mode and collapse or expand all need the provider.
                    if (TextCodeNodeDocumentViewModel.OutliningProvider != null)
                    {
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.ToggleAutomaticOutliningModeCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.CreateCollapsibleRegionCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.RemoveCollapsibleRegionCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.ToggleCollapsedRegionCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.CollapseAllOutliningCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.ExpandAllOutliningCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                    }
                    else
                    {
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.CreateCollapsibleRegionCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.RemoveCollapsibleRegionCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                        args.Add(new ShellCommandInstance(TextCodeEditorCommands.ToggleCollapsedRegionCommand)
                        {
                            PopupMenuParent = regionsCommandGroup
                        });
                    }

                    args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(commentsCommandGroup, false)));
                }

                // Remove the label visibility command while the editor is targeted.
                var displayFindBox = args.CurrentCommands.FirstOrDefault(c => c.UniqueId == NationalInstruments.Design.NodeCommands.ToggleLabelVisibleContextMenuCommand.UniqueId);
                args.Remove(displayFindBox);
            }
        }

        private static string GetSuggestedVariableName(TextNodeViewModel viewModel)
        {
            var currentTextProvider = viewModel.LanguageServiceProvider.GetLanguageService<CurrentTextProvider>();
            if (currentTextProvider == null)
            {
                return string.Empty;
            }

            // The provider's view is set only when it has none, so a view assigned earlier is
            // kept.
            if (currentTextProvider.View == null)
            {
                currentTextProvider.View = viewModel.ActiveEditorView;
            }

            var currentText = currentTextProvider.GetCurrentText(CurrentTextReason.VariableName);
            if (string.IsNullOrEmpty(currentText))
            {
                return string.Empty;
            }

            // Only suggest names that are available as input or output variables
            if (!viewModel.AvailableInputVariables.Contains(currentText) &&
                !viewModel.AvailableOutputVariables.Contains(currentText))
            {
                return string.Empty;
            }

            return currentText;
        }

        /// <summary>
        /// Text Code Node does not support switching templates.
        /// </summary>
        /// <restriction type="none">Subclasses should not override this property.</restriction>
        public override bool CanChangeTemplate
        {
            get { return false; }
        }

        /// <summary>
        /// The <see cref="ISyntaxEditorOwner"/> that contains the <see cref="IEditorView"/>.
        /// May be null.
        /// </summary>
        internal virtual ISyntaxEditorOwner EditorOwner
        {
            get
            {
                return this.View.Visual as ISyntaxEditorOwner;
            }
        }

        /// <summary>
        /// Gets the <see cref="IEditorLocation" /> from a given mouse position.
        /// To be used mainly for context help to get the location where the context help appears.
        /// Should run on the designer UI thread.
        /// </summary>
        protected virtual IEditorLocation GetEditorLocationFromMousePosition(UIPosition mousePosition)
        {
            if (EditorOwner != null)
            {
                // Check if the point is on the designer UI thread.
                if (Host != null && Host.Dispatcher != null && !Host.Dispatcher.CheckAccess())
                {
                    // Don't continue since the code assumes that it is running on the main designer thread.
                    // This is mostly apparent in the HitTest where the IEditorView tries to access UI rendered positions.
                    return null;
                }

                var hitTestResult = EditorOwner.HitTestEditor(mousePosition);

                if (hitTestResult != null)
                {
                    return new EditorLocation(hitTestResult);
                }
            }
            return null;
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// Gets the command bindings such as Cut, Copy, Paste, Undo, Redo, etc.
        /// The command bindings determine the commands that are listened for.
        /// </summary>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // The Run commands are routed through this node so that pending parse requests are
                // flushed before the event reaches the edit panel.
                return TextCodeNodeDocumentViewModel.MappedOverrodeCommandBindings.
                Concat(new[]
                {
                    new CommandBinding(
                        DebuggingCommands.Run,
                        OnExecuteRunOrResume,
                        OnCanRunOrResume),
                    new CommandBinding(
                        DebuggingCommands.RunOrResume,
                        OnExecuteRunOrResume,
                        OnCanRunOrResume)
                });
            }
        }
        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Receives events from CollectionChangedEventManager and TextViewAreaLayoutEventManager.
        /// </summary>
        /// <param name="managerType">The type of WeakEventManager calling this method.</param>
        /// <param name="sender">The instance of the object that is the source of this weak event.</param>
        /// <param name="e">The event data.</param>
        /// <returns>True if the listener handled the event.</returns>
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Identifies which collection changed by reference equality with each node's variable
            // lists. Reselect refreshes the selection after the property change. The base class
            // still receives every event.
            if (managerType == typeof(CollectionChangedEventManager))
            {
                if (TextCodeNodes.Select(elem => elem.AvailableInputVariables).Any(vars => sender == vars))
                {
                    NotifyPropertyChanged("AvailableInputVariables");
                    Reselect();
                }
                else if (TextCodeNodes.Select(elem => elem.AvailableOutputVariables).Any(vars => sender == vars))
                {
                    NotifyPropertyChanged("AvailableOutputVariables");
                    Reselect();
                }
            }
            else if (managerType == typeof(TextViewAreaLayoutEventManager))
            {
                OnTextAreaLayout();
            }

            return base.ReceiveWeakEvent(managerType, sender, e);
        }
        #endregion

        /// <summary>
        /// Called when a model property has changed for the <see cref="TextNodeViewModel"/> or any child of it.
        /// </summary>
        /// <param name="modelElement">The model element whose property changed.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">Provides access to the old and new values for the property.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // OuterRadius is re-raised so bindings on this view model update.
            if (propertyName == "OuterRadius")
            {
                NotifyPropertyChanged("OuterRadius");
            }
            else if (propertyName == "Bounds")
            {
                // Any bounds change closes an open completion or parameter-info session.
                CloseAutoCompletionSession();
            }
        }

        /// <summary>
        /// Checks for collapsed regions when the bound view changes.
        /// </summary>
        /// <param name="oldView"></param>
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            TextCodeNodeDocumentViewModel.CheckForCollapsedRegions();
        }

        /// <summary>
        /// Gets the placement position.
        /// </summary>
        public override PlacementPosition PlacementPosition
        {
            get { return PlacementPosition.ScaleX; }
        }

        /// <summary>
        /// Gets whether this instance is resizable or not.
        /// </summary>
        public override bool Resizable
        {
            get { return true; }
        }

        /// <summary>
        /// Initializes the view model.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Language view-attach and the search listener are set up only for a single view
            // model. The read-only listener and outlining updates run in every case.
            if (IsSingleViewModel)
            {
                var document = TextCodeContentDocument;
                if (document != null)
                {
                    var syntaxLanguage = document.Language as TextCodeSyntaxLanguage;
                    syntaxLanguage?.OnViewAttaching();
                }

                TextCodeNodeDocumentViewModel.SetNISeachListener(DocumentEditor);
            }

            TextCodeNodeDocumentViewModel.SetReadOnlyListener();
            TextCodeContentDocument.UpdateOutliningMode();
            TextCodeContentDocument.UpdateOutliningNodes();
        }

        /// <summary>
        /// Called when the <see cref="TextNodeViewModel"/> is removed from the diagram
        /// .
        /// </summary>
        public override void Removed()
        {
            base.Removed();

            // Teardown order: stop selection events, clean up the margins, close the adornment
            // managers, release the virtual canvas, swap out the document, and finally detach
            // handlers and remove the document view model.
            if (ActiveEditorView != null)
            {
                EditorViewSelectionChangedEventManager.RemoveListener(ActiveEditorView, this);

                //remove local search handlers
                foreach (var margin in ActiveEditorView.Margins.OfType<ITextCodeEditorViewMargin>())
                {
                    margin.Cleanup();
                }

                //remove non-local search handlers
                foreach (var type in (ActiveEditorView.Properties.Keys.OfType<Type>()).Where(t => typeof(IAdornmentManager).IsAssignableFrom(t)))
                {
                    ((IAdornmentManager)ActiveEditorView.Properties[type]).Close();
                }
            }

            // The field is checked first so that the lazy getter does not create a canvas view
            // model during removal.
            if (_variableCanvasViewModel != null && null != VariableCanvasViewModel.View)
            {
                var virtualCanvas = VariableCanvasViewModel.View.AsType<VirtualCanvas>();

                // Clear the virtual children collection so the items are released
                virtualCanvas?.ClearVirtualChildren();
            }

            // The explicit cast throws if BoundView is a different control type. A null BoundView
            // passes through as null.
            var oldView = (TextCodeNodeControl)BoundView;
            if (oldView != null && oldView.Editor != null)
            {
                // If the diagram is being shut down, replacing the document can throw.
                // It is no longer necessary to replace the document then, so the exception is ignored.
                try
                {
                    // Giving the editor a new empty document detaches it from the text code
                    // document before the handlers are removed.
                    oldView.Editor.Document = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditorDocument();
                }
                catch (InvalidOperationException)
                {
                }
            }

            if (oldView != null)
            {
                TextCodeNodeDocumentViewModel.RemoveHandlers(oldView);
            }

            TextCodeNodeDocumentViewModel.Removed();
        }

        /// <summary>
        /// Rebinds the text node viewmodel to the text code node element.
        /// </summary>
        /// <param name="oldElement"> The old element being rebound. </param>
        /// <param name="newElement"> The new element being bound. </param>
        protected override void Rebind(NationalInstruments.SourceModel.Element oldElement, NationalInstruments.SourceModel.Element newElement)
        {
            base.Rebind(oldElement, newElement);

            // The getter may create the canvas view model here if it does not exist yet.
            if (VariableCanvasViewModel != null)
            {
                VariableCanvasViewModel.Rebind(newElement);
            }
        }
        /// <summary>
        /// Use this to add commands to a given command presentation context
        /// </summary>
        /// <param name="context">Command presentation context to populate.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // The code, editor and snippet groups appear only when exactly one text node is
            // selected. The terminal group is always added, using the intersected variable lists.
            if (Host.GetActiveSelection().OfType<TextNodeViewModel>().HasExactly(1))
            {
                TextCodeConfiguration.AddCodeCommandGroup(context, TextCodeNodeDocumentViewModel.OutliningProvider != null);
                TextCodeConfiguration.AddEditorCommandGroup(context);

                if (LanguageServiceProvider.GetLanguageService<ITextCodeCodeSnippetProvider>() != null)
                {
                    TextCodeNodeDocumentViewModel.AddCodeSnippetCommands(context);
                }
            }

            TextCodeConfiguration.AddTerminalGroup(context, AvailableInputVariables.ToList(), AvailableOutputVariables.ToList());
        }

        /// <summary>
        /// Gets the find view model.
        /// </summary>
        internal virtual FindViewModel FindViewModel
        {
            get { return TextCodeNodeDocumentViewModel.FindViewModel; }
        }

        /// <summary>
        /// Gets the find view model.
        /// </summary>
        FindViewModel INodeDocumentCommandsViewModel.FindViewModel
        {
            get { return FindViewModel; }
        }

        /// <summary>
        /// Gets or sets whether this editor is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsReadOnly;
            }
            set
            {
                TextCodeNodeDocumentViewModel.IsReadOnly = value;
            }
        }

        /// <summary>
        /// Determines whether or not local search is enabled.
        /// </summary>
        public bool IsLocalSearchEnabled
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsLocalSearchEnabled;
            }
            protected set
            {
                TextCodeNodeDocumentViewModel.IsLocalSearchEnabled = value;
            }
        }

        #region IMoveSelected Members

        /// <summary>
        /// Moves between the object with delta values.
        /// </summary>
        /// <param name="deltaX">The deltaX.</param>
        /// <param name="deltaY">The deltaY.</param>
        /// <param name="round">if set to <c>true</c> round the this element's position after moving.</param>
        /// <param name="snapToGrid">if set to <c>true</c> snap this element to grid after moving.</param>
        /// <restriction type="none">Subclasses can override.</restriction>
        public virtual void MoveDelta(float deltaX, float deltaY, bool round, bool snapToGrid)
        {
            Model.TopLeft = Model.TopLeft.OffsetBy(deltaX, deltaY);
        }

        /// <summary>
        /// Begins a movement operation
        /// </summary>
        /// <param name="elementsToMove">The elements to be moved.</param>
        public void BeginMovement(IEnumerable<IElementViewModel> elementsToMove)
        {
        }

        /// <summary>
        /// Ends a movement operation
        /// </summary>
        public void EndMovement()
        {
        }

        /// <summary>
        /// Moves the view model up.
        /// </summary>
        public bool MoveSelectedUp()
        {
            // Keyboard nudging is not handled by this node, so these methods all report false.
            return false;
        }

        /// <summary>
        /// Moves the view model down.
        /// </summary>
        public bool MoveSelectedDown()
        {
            return false;
        }

        /// <summary>
        /// Moves the view model to the left.
        /// </summary>
        public bool MoveSelectedLeft()
        {
            return false;
        }

        /// <summary>
        /// Moves the view model to the right.
        /// </summary>
        public bool MoveSelectedRight()
        {
            return false;
        }

        /// <inheritdoc/>
        public bool RubberBandSelect(SMRect testRect)
        {
            return true;
        }
        #endregion IMoveSelected Members

        #region SelectionAndHovering Members

        /// <inheritdoc/>
        /// <restriction type="none">Subclasses may override this method.</restriction>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            HardSelected = false;
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
        }

        /// <inheritdoc/>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // A node that is already hard-selected refuses the selection and returns false.
            if (HardSelected)
            {
                return false;
            }

            var wasSelected = base.Select(mode, source, elementSelection, position);
            // HardSelected becomes true only for a successful hard-select mode. It is cleared in
            // Deselect before the base runs.
            HardSelected = wasSelected && mode.IsHardSelect;

            return wasSelected;
        }

        /// <inheritdoc/>
        public override IEnumerable<System.Windows.Documents.Adorner> GetHardSelectAdorners()
        {
            var control = View.AsType<TextCodeNodeControl>();
            return control == null ? Enumerable.Empty<System.Windows.Documents.Adorner>() : control.CreateHardSelectAdorners();
        }

        #endregion SelectionAndHovering Members

        /// <inheritdoc />
        public SMRect SoftSelectionRectangle => new SMRect(Bounds.Left, Bounds.Top, Bounds.Width, Bounds.Height);

        /// <inheritdoc />
        /// <remarks>Overridden for help files.</remarks>
        /// <restriction type="none">Subclasses can override.</restriction>
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            SetService<IContextHelpInfoService>(new TextNodeContextHelpInfoService(this, string.Empty,
                string.Empty, true));
        }

        /// <summary>
        /// Simple IContextHelpInfoService that wraps the DocumentViewModel context help service.
        /// </summary>
        protected class TextNodeContextHelpInfoService : DefaultContextHelpInfoService
        {
            readonly TextNodeViewModel _viewModel;

            /// <inheritdoc />
            public TextNodeContextHelpInfoService(TextNodeViewModel viewModel, string helpId, string displayName,
                bool providesHelp)
                : base(helpId, displayName, providesHelp)
            {
                _viewModel = viewModel;
            }

            /// <inheritdoc />
            public override string ContextHelpDisplayName
            {
                get
                {
                    // First() requires the document view model to provide at least one
                    // IContextHelpInfoService.
                    return _viewModel.TextCodeNodeDocumentViewModel
                        .QueryService<IContextHelpInfoService>().First().ContextHelpDisplayName;
                }
            }

            /// <inheritdoc />
            public override string GetHelpId()
            {
                return _viewModel.TextCodeNodeDocumentViewModel.QueryService<IContextHelpInfoService>().First()
                    .GetHelpId();
            }

            /// <inheritdoc />
            public override string GetHelpId(UIPosition mousePosition)
            {
                return _viewModel.TextCodeNodeDocumentViewModel.QueryService<IContextHelpInfoService>().First()
                    .GetHelpId(mousePosition);
            }

            /// <inheritdoc />
            public override bool ProvidesContextHelp
            {
                get
                {
                    // Help is offered only when the mouse is over the editor and not over its
                    // background area.
                    var editorLocation = _viewModel.GetEditorLocationFromMousePosition(
                        UIPosition.GetCurrentMousePosition(_viewModel.View));
                    return editorLocation != null && !(editorLocation.EditorArea == EditorArea.Background);
                }
            }
        }
    }
}
