using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter;
using NationalInstruments.Restricted.TextCode.Editor.ContextHelp.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Design
{
    /// <summary>
    /// Document View Model for TextCode
    /// </summary>
    /// <remarks>
    /// This sub-class is used when subclassing the function editor control to modify the
    /// automatically generated views.
    /// </remarks>
    public class TextCodeDocumentViewModel : DocumentEditControlViewModel,
        ITextEditorViewModel, IEditorPreferences, INotifyPropertyChanged,
        IQueryService,
        IDocumentEditorSettings,
        ITextCodeDocumentViewModel,
        IStatusBarSettingsViewModel,
        INodeDocumentCommandsViewModel,
        IHighlightTextRangeDeterminer
    {
        /// <summary>
        /// The TextCodeDefinition for this document.
        /// </summary>
        public TextCodeDefinition TextCodeDefinition => Model as TextCodeDefinition;

        /// <summary>
        /// The TextCode element corresponding to this document.
        /// </summary>
        public ITextCodeElement TextCodeElement => TextCodeDefinition;

        /// <summary>
        /// The TextCodeContent for this document.
        /// </summary>
        public ITextCodeContent TextCodeContent => TextCodeDefinition.TextCodeContent;

        /// <summary>
        /// Gets the associated code document.
        /// </summary>
        internal Restricted.TextCode.SourceModel.Internal.TextCodeContentDocument TextCodeContentDocument => TextCodeNodeDocumentViewModel.TextCodeContentDocument;

        #region IEditorPreferences Members

        /// <summary>
        /// Refer to the ITextEditor EditorPreferences member.
        /// </summary>
        public IEditorPreferences EditorPreferences => TextCodeNodeDocumentViewModel;

        /// <summary>
        /// Holds collapsed regions state.
        /// </summary>
        public bool ContainsCollapsedRegions
        {
            get { return TextCodeNodeDocumentViewModel.ContainsCollapsedRegions; }
            set { TextCodeNodeDocumentViewModel.ContainsCollapsedRegions = value; }
        }

        /// <summary>
        /// The currently active IEditorView instance.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1", Justification = "The type is passed as an interface which should be ok.")]
        public IEditorView ActiveEditorView
        {
            // Both get and set go to the node view model, so this class and the node view model
            // always report the same view.
            get { return TextCodeNodeDocumentViewModel.ActiveEditorView; }
            set
            {
                TextCodeNodeDocumentViewModel.ActiveEditorView = value;

                var activeEditorView = ActiveEditorView;
                if (activeEditorView != null)
                {
                    InitLanguage();
                }
            }
        }

        /// <summary>
        /// Nearly every member of this class forwards to this object. Only the constructor assigns
        /// it, so it is set for the whole life of the view model.
        /// </summary>
        public TextCodeNodeDocumentViewModel TextCodeNodeDocumentViewModel { get; private set; }
        #endregion IEditorPreferences Members

        /// <summary>
        /// Initializes the properties to their default values.
        /// </summary>
        public TextCodeDocumentViewModel()
        {
            // Created here because the forwarding members dereference it without a check.
            // TextCodeDefinition is different: it comes from Model through an as cast, so it is
            // null until Model is a TextCodeDefinition. TextCodeContent and
            // LanguageServiceProvider throw NullReferenceException before then.
            TextCodeNodeDocumentViewModel = new TextCodeNodeDocumentViewModel();
        }

        #region Methods

        /// <summary>
        ///  Sets the specified currentTextProvider to the text provider.
        /// </summary>
        public void SetProviderView(CurrentTextProvider currentTextProvider)
        {
            // Copies the view at call time. The provider gets null when no editor view is active,
            // and a later view change is not passed on.
            currentTextProvider.View = ActiveEditorView;
        }

        private void InitLanguage()
        {
            var languageAsITextCodeSyntaxLanguage =
                TextCodeContentDocument?.Language
                    as Restricted.TextCode.Text.TextCodeSyntaxLanguage;
            languageAsITextCodeSyntaxLanguage?.OnViewAttaching();
        }

        /// <summary>
        /// Called when the text editor control become active, causing the node document view model to become
        /// active.
        /// </summary>
        protected internal virtual void OnTextEditorActivated()
        {
            // The find control is attached before the activation call, so it is in place when the
            // node view model becomes active. The as cast passes null when EditControl is some
            // other type.
            TextCodeNodeDocumentViewModel.AttachFindControl(EditControl as TextCodeDocumentEditControl);
            TextCodeNodeDocumentViewModel.OnTextEditorActivated();
        }

        /// <summary>
        /// Called when the text editor control becomes deactivated, causing the node document view model
        /// to become deactivated.
        /// </summary>
        protected internal virtual void OnTextEditorDeactivated()
        {
            TextCodeNodeDocumentViewModel.OnTextEditorDeactivated();
        }

        /// <summary>
        /// Calculates a Thickness to be inputted to the DPF on LayoutUpdated.
        /// </summary>
        /// <returns>New thickness to add to the DPF margin.</returns>
        protected internal virtual Thickness CalculateFindControlMargin()
        {
            // Without a view there is nothing to offset, so the margin is zero on all sides.
            if (ActiveEditorView == null) return default(Thickness);

            var newValue = 0.0;
            // Auto counts as visible, so space for the scroll bar is reserved even while the bar
            // is hidden. For example, a 17 px bar with 1 px borders gives 17 + 2 × 1 = 19.
            if (ActiveEditorView.SyntaxEditor.VerticalScrollBarVisibility == ScrollBarVisibility.Auto ||
                ActiveEditorView.SyntaxEditor.VerticalScrollBarVisibility == ScrollBarVisibility.Visible)
            {
                newValue += System.Windows.SystemParameters.VerticalScrollBarWidth +
                             (2 * System.Windows.SystemParameters.ThinVerticalBorderWidth);
            }

            // Only the first marker gutter is counted. With a 12 px gutter, the 19 above becomes
            // 31.
            var ccOffset =
                ActiveEditorView.Margins.OfType<TextCodeMarkerGutter>()
                    .FirstOrDefault();

            if (ccOffset != null)
            {
                newValue += ccOffset.ActualWidth;
            }

            // The whole offset goes on the right, so the find control stays clear of the scroll
            // bar and the gutter.
            return new Thickness(0, 0, newValue, 0);
        }

        /// <summary>
        /// Lets callers in this assembly run the protected OnCleanup, which subclasses may extend.
        /// </summary>
        internal void Cleanup()
        {
            OnCleanup();
        }

        #endregion Methods

        #region Protected and Private Members

        /// <summary>
        /// Provides a mapping between command bindings from inherited viewmodels to command bindings from this viewmodel.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1020:AvoidNamespacesWithFewTypes", Justification = "This mapping will need to be updated when command bindings move from inherited viewmodels")]
        protected override IEnumerable<CommandBinding> CommandBindings => TextCodeNodeDocumentViewModel.MappedOverrodeCommandBindings;

        /// <summary>
        /// Performs cleanup when the control is about to be unloaded.
        /// </summary>
        protected virtual void OnCleanup()
        {
            // With no active view there are no margins or adornment managers to release.
            if (ActiveEditorView != null)
            {
                // Only margins implementing ITextCodeEditorViewMargin get a Cleanup call; other
                // margins are left alone.
                foreach (var margin in ActiveEditorView.Margins.OfType<ITextCodeEditorViewMargin>())
                {
                    margin.Cleanup();
                }

                // The view's Properties stores adornment managers keyed by their Type. Only Type
                // keys assignable to IAdornmentManager are picked.
                var activeAdornmentManagerTypes =
                    ActiveEditorView.Properties.Keys.OfType<Type>()
                    .Where(t => typeof(IAdornmentManager).IsAssignableFrom(t));

                foreach (var adType in activeAdornmentManagerTypes)
                {
                    var manager = ActiveEditorView.Properties[adType] as IAdornmentManager;
                    manager.Close();
                }
            }
        }
        #endregion Protected and Private Members

        #region IStatusBarSettingsViewModel Members

        /// <summary>
        /// Gets the resource which specifies the TextView style for the UI.
        /// </summary>
        public virtual String TextCodeDocumentEditControlStyleName
        {
            get
            {
                // The as cast yields null if ResourceId is not a string; the diagram style name
                // below behaves the same way.
                return Themes.ResourceKeys.Stock_TextCodeDocumentEditControl.ResourceId as string;
            }
        }

        /// <summary>
        /// Specifies the TextView style to be used for display in the DiagramView (if any).
        /// Returns null if there is no TextView style available for use in the DiagramView.
        /// </summary>
        public virtual String TextCodeDiagramControlStyleName
        {
            get
            {
                return Themes.ResourceKeys.Stock_TextCodeDiagramControl
                    .ResourceId as string;
            }
        }

        /// <summary>
        /// Get the editor location of the mouse (current text position, editorarea, adornment at the point).
        /// </summary>
        /// <returns>The editor location of the mouse.</returns>
        protected virtual IEditorLocation GetMouseEditorLocation()
        {
            // Returning null here makes ProvidesContextHelp report false. A null Host or
            // Dispatcher skips the thread check.
            if (Host != null && Host.Dispatcher != null && !Host.Dispatcher.CheckAccess())
            {
                // Only provide context help if we're on the UI thread. If it is called from a non-UI thread, we won't assert
                // but simply not show context help.
                return null;
            }

            // Hit-testing uses the mouse position relative to View.
            return GetEditorLocationFromMousePosition(UIPosition.GetCurrentMousePosition(View));
        }

        /// <summary>
        /// Get the editor location (current text position, editorarea, adornment at the point).
        /// </summary>
        /// <param name="mousePosition">Position in question.</param>
        /// <returns>The editor location at the result of hit testing, or null if there is no editor.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Null check")]
        protected virtual IEditorLocation GetEditorLocationFromMousePosition(UIPosition mousePosition)
        {
            // This is a direct cast. A View of another type throws InvalidCastException, while a
            // null View leaves editor null and the method returns null.
            ISyntaxEditorOwner editor = (TextCodeDocumentEditControl)View;
            if (editor != null)
            {
                // The thread check is repeated because this virtual method can be called directly,
                // not only through GetMouseEditorLocation.
                if (Host != null && Host.Dispatcher != null && !Host.Dispatcher.CheckAccess())
                {
                    return null;
                }

                // HitTestEditor is also validating that we are on the UI thread.
                var hitTestResult = editor.HitTestEditor(mousePosition);
                // A miss returns null rather than an empty location.
                if (hitTestResult != null)
                {
                    return new EditorLocation(hitTestResult);
                }
            }

            return null;
        }

        #endregion
        /// <summary>
        /// Gets or sets the current line (caret position).
        /// </summary>
        public int CurrentCaretLine
        {
            get
            {
                return TextCodeNodeDocumentViewModel.CurrentCaretLine;
            }

            set
            {
                // The caret is stored only in the node view model; this class keeps no caret
                // state.
                TextCodeNodeDocumentViewModel.CurrentCaretLine = value;
            }

        }

        /// <summary>
        /// Gets or sets the current column (caret position).
        /// </summary>
        public int CurrentCaretColumn
        {
            get
            {
                return TextCodeNodeDocumentViewModel.CurrentCaretColumn;
            }

            set
            {
                TextCodeNodeDocumentViewModel.CurrentCaretColumn = value;
            }
        }

        /// <summary>
        /// Gets whether the caret is in overwrite mode (as opposed to default insert mode).
        /// </summary>
        public string DisplayOverwriteMode
        {
            get
            {
                return TextCodeNodeDocumentViewModel.DisplayOverwriteMode;
            }
        }

        /// <summary>
        /// Gets the total number of lines in the current text body.
        /// </summary>
        public int TotalLines
        {
            get
            {
                return TextCodeNodeDocumentViewModel.TotalLines;
            }
        }

        /// <summary>
        /// UserSettings within the TextCode editor.
        /// </summary>
        public EditorUserSettingsManager UserSettings
        {
            get
            {
                return TextCodeNodeDocumentViewModel.UserSettings;
            }
        }

        /// <summary>
        /// TextCode language service provider for this document
        /// </summary>
        public ILanguageServiceProvider LanguageServiceProvider => TextCodeDefinition.LanguageServiceProvider;

        /// <summary>
        /// The currently selected text within the editor or the empty string.
        /// Setting this value to non-empty replaces the selected text.
        /// Setting this value to empty does nothing.
        /// </summary>
        public String SelectedText
        {
            get
            {
                return TextCodeNodeDocumentViewModel.SelectedText;
            }

            set
            {
               TextCodeNodeDocumentViewModel.SelectedText = value;
            }
        }

        /// <summary>
        /// The color used for the editor background
        /// </summary>
        public Brush EditorBackgroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.EditorBackgroundColor;
            }
        }

        /// <summary>
        /// Gets the color used for the editor foreground.
        /// </summary>
        public Brush EditorForegroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.EditorForegroundColor;
            }
        }

        /// <summary>
        /// The font family the editor content will be displayed in.
        /// </summary>
        public FontFamily SelectedEditorFont
        {
            get
            {
                return TextCodeNodeDocumentViewModel.SelectedEditorFont;
            }
        }

        /// <summary>
        /// Is the Editor's Font Monospaced?
        /// </summary>
        public bool IsEditorFontMonospaced
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsEditorFontMonospaced;
            }
        }

        /// <summary>
        /// Gets the font size used to display the editor content.
        /// </summary>
        public double SelectedEditorFontSize
        {
            get
            {
                return TextCodeNodeDocumentViewModel.SelectedEditorFontSize;
            }
        }

        /// <summary>
        /// The font family that will be used for displaying dialog text.
        /// </summary>
        public FontFamily SelectedDialogFont
        {
            get
            {
                return TextCodeNodeDocumentViewModel.SelectedDialogFont;
            }
        }

        /// <summary>
        /// The font size that will be used for displaying dialog text.
        /// </summary>
        public double SelectedDialogFontSize
        {
            get
            {
                return TextCodeNodeDocumentViewModel.SelectedDialogFontSize;
            }
        }

        /// <summary>
        /// Gets the number of spaces inserted for indented text or when the Tab key is pressed (if inserting spaces instead of tabs), after converting the number of columns to spaces.
        /// </summary>
        public int TabSize
        {
            get
            {
                return TextCodeNodeDocumentViewModel.TabSize;
            }
        }

        /// <summary>
        /// The color used for editor the caret.
        /// </summary>
        public Brush CaretColor
        {
            get { return TextCodeNodeDocumentViewModel.CaretColor; }
        }

        /// <summary>
        /// The color used for the indicator margin's background.
        /// </summary>
        public Brush IndicatorMarginBackgroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IndicatorMarginBackgroundColor;
            }
        }

        /// <summary>
        /// The color used for the selection margin's background.
        /// </summary>
        public Brush SelectionMarginBackgroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.SelectionMarginBackgroundColor;
            }
        }

        /// <summary>
        /// The color used to present the line number margin's background.
        /// </summary>
        public Brush LineNumberMarginBackgroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.LineNumberMarginBackgroundColor;
            }
        }

        /// <summary>
        /// The color used to present the line number margin's foreground.
        /// </summary>
        public Brush LineNumberMarginForegroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.LineNumberMarginForegroundColor;
            }
        }

        /// <summary>
        /// The color used to present the Outlining margin's background.
        /// </summary>
        public Brush OutliningMarginBackgroundColor
        {
            get
            {
                return TextCodeNodeDocumentViewModel.OutliningMarginBackgroundColor;
            }
        }

        /// <summary>
        /// The color used to present the current caret line's fill background.
        /// </summary>
        public Brush CurrentLineFillColor
        {
            get { return TextCodeNodeDocumentViewModel.CurrentLineFillColor; }
        }

        /// <summary>
        /// The color used to present the current caret line's border background.
        /// </summary>
        public Brush CurrentLineBorderColor
        {
            get { return TextCodeNodeDocumentViewModel.CurrentLineBorderColor; }
        }

        /// <summary>
        /// The color used to present column rules.
        /// </summary>
        public Brush ColumnRuleLineColor
        {
            get { return TextCodeNodeDocumentViewModel.ColumnRuleLineColor; }
        }

        /// <summary>
        /// The color used to present find-highlighting
        /// </summary>
        public Brush FindHighlightAllColor
        {
            get { return TextCodeNodeDocumentViewModel.FindHighlightAllColor; }
        }

        /// <summary>
        /// The color used to present text selection/highlighting
        /// </summary>
        public Brush HighlightedTextColor
        {
            get { return TextCodeNodeDocumentViewModel.HighlightedTextColor; }
        }

        /// <summary>
        /// Collection of column rule line numbers.
        /// </summary>
        public System.Collections.Generic.ICollection<int> ColumnRuleLines
        {
            get
            {
                return TextCodeNodeDocumentViewModel.ColumnRuleLines;
            }
        }

        /// <summary>
        /// Gets whether collapsible region highlighting is enabled.
        /// </summary>
        public bool IsCollapsibleRegionHighlightingEnabled
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsCollapsibleRegionHighlightingEnabled;
            }
        }

        /// <summary>
        /// Is the indicator margin visible?
        /// </summary>
        public virtual bool IsIndicatorMarginVisible
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsIndicatorMarginVisible;
            }
        }

        /// <summary>
        /// Is the outlining margin visible?
        /// </summary>
        public virtual bool IsOutliningMarginVisible
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsOutliningMarginVisible;
            }
        }

        /// <summary>
        /// Is the selection margin visible?
        /// </summary>
        public virtual bool IsSelectionMarginVisible
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsSelectionMarginVisible;
            }
        }

        /// <summary>
        /// Identfies whether the editor can be split horizontally.
        /// </summary>
        public bool CanSplitHorizontally
        {
            get
            {
                return TextCodeNodeDocumentViewModel.CanSplitHorizontally;
            }
        }

        /// <summary>
        /// Identfies whether the editor can be split vertically.
        /// </summary>
        public bool CanSplitVertically
        {
            get
            {
                return TextCodeNodeDocumentViewModel.CanSplitVertically;
            }
        }

        /// <summary>
        /// Is the line number margin visible?
        /// </summary>
        public virtual bool IsLineNumberMarginVisible
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsLineNumberMarginVisible;
            }
        }

        /// <summary>
        /// Is active-line Highlighting enabled?
        /// </summary>
        public bool IsCurrentLineHighlightActive
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsCurrentLineHighlightActive;
            }
        }

        /// <summary>
        /// Is text selection highlighting active?
        /// This value is affected by the DataContext.
        /// </summary>
        public bool IsCurrentTextHighlightActive
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsCurrentTextHighlightActive;
            }
        }

        /// <summary>
        /// Is current scope highlighting active?
        /// This value is affected by the DataContext.
        /// </summary>
        public bool IsCurrentScopeHighlightActive
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsCurrentScopeHighlightActive;
            }
        }

        /// <summary>
        /// Is the ruler margin visible?
        /// </summary>
        public virtual bool IsRulerMarginVisible
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsRulerMarginVisible;
            }
        }

        /// <summary>
        /// Internal and virtual so a subclass can supply its own. The explicit interface member
        /// below forwards here, so an override also serves INodeDocumentCommandsViewModel.
        /// </summary>
        internal virtual FindViewModel FindViewModel => TextCodeNodeDocumentViewModel.FindViewModel;

        FindViewModel INodeDocumentCommandsViewModel.FindViewModel => FindViewModel;

        /// <summary>
        /// Is document read-only?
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
        /// Gets a value indicating whether the editor is allowed to provide
        /// and show search information
        /// </summary>
        public bool IsLocalSearchEnabled
        {
            get
            {
                return TextCodeNodeDocumentViewModel.IsLocalSearchEnabled;
            }

            // Only subclasses can turn local search on or off; outside code can only read it.
            protected set
            {
                TextCodeNodeDocumentViewModel.IsLocalSearchEnabled = value;
            }
        }

        /// <summary>
        /// Determines if the the ITextCodeDocumentEditControl hosted in this document edits the referenced modelElement.
        /// </summary>
        /// <param name="modelElement">The element to check.</param>
        /// <returns>True, if the modelElement is also presented in this document.</returns>
        public override bool EditsModelElement(Element modelElement)
        {
            return TextCodeNodeDocumentViewModel.EditsModelElement(modelElement);
        }

        /// <summary>
        /// Get a FindViewModel for the given element and view options (if available).
        /// </summary>
        /// <param name="modelElement">Element to check referential equality with.</param>
        /// <param name="options">View options.</param>
        /// <param name="findComplete">Callback to call for success/failure </param>
        public override void FindViewModelForModelElement(Element modelElement, FindViewModelOptions options, Action<IViewModel> findComplete)
        {
            // findComplete is handed on unchanged; this class never calls it itself.
            TextCodeNodeDocumentViewModel.FindViewModelForModelElement(modelElement, options, findComplete);
        }

        /// <summary>
        /// Provide a document range describing the highlight range for the specified JSON string (encoded subpart id)
        /// </summary>
        /// <param name="subpartId">JSON encoded subpart id</param>
        /// <returns>document range to highlight</returns>
        public virtual DocumentRange GetHighlightTextRangeFromJsonString(string subpartId)
        {
            // The base class knows no subpart ids, so it always returns Invalid. Subclasses
            // override this to map ids to ranges.
            return DocumentRange.Invalid;
        }

        /// <summary>
        /// Provide a document range describing the highlight range based on the FindViewModelOptions, returns an Invalid document range if no options match
        /// </summary>
        /// <param name="options">FindViewModelOptions to create a document range for</param>
        /// <returns>document range to highlight</returns>
        public virtual DocumentRange GetHighlightTextRangeFromFindOptions(FindViewModelOptions options)
        {
            return TextCodeNodeDocumentViewModel.GetHighlightRangeFromFindOptions(options);
        }

        /// <summary>
        /// Creates and sets the services related to contextual help for this view model.
        /// </summary>
        /// <remarks>
        /// This isn't meant to be called by viewmodel author or anyone integrating
        /// with LabVIEW. This is part of the internall LabVIEW subsystem
        /// that hooks up diagram clicking to contextual help display.
        /// </remarks>
        public override void CreateContextHelpServices()
        {
            // The base call runs first, so this help info service is set after whatever services
            // the base creates.
            base.CreateContextHelpServices();
            // Help id and display name are passed empty because the service reads both from the
            // node view model on each query. providesHelp is true, but ProvidesContextHelp is
            // computed from the mouse position instead.
            SetService<IContextHelpInfoService>(new TextCodeDocumentContextHelpInfoService(this, string.Empty, string.Empty, true));
        }

        /// <summary>
        /// Information service for contextual help
        /// </summary>
        protected class TextCodeDocumentContextHelpInfoService : DefaultContextHelpInfoService
        {
            /// <summary>
            /// Kept so each query can reach the node view model and the mouse location at that
            /// moment, with nothing cached.
            /// </summary>
            private readonly TextCodeDocumentViewModel _viewModel;

            /// <summary>
            /// Default constructor for <see cref="DefaultContextHelpInfoService"/>
            /// </summary>
            /// <param name="viewModel">TextCodeDocumentViewModel</param>
            /// <param name="helpId">String representing the help id associated with this service</param>
            /// <param name="displayName">String representing the help id's display name</param>
            /// <param name="providesHelp">Boolean representing whether or not this object provides help.</param>
            public TextCodeDocumentContextHelpInfoService(TextCodeDocumentViewModel viewModel, string helpId, string displayName, bool providesHelp) : base(helpId, displayName, providesHelp)
            {
                _viewModel = viewModel;
            }

            /// <inheritdoc/>
            public override string ContextHelpDisplayName
            {
                get
                {
                    // First throws InvalidOperationException if the node view model returns no
                    // IContextHelpInfoService, so one must be registered there before help is
                    // queried.
                    var docViewModel = _viewModel.TextCodeNodeDocumentViewModel.QueryService<IContextHelpInfoService>().First();
                    return docViewModel.ContextHelpDisplayName;
                }
            }

            /// <inheritdoc/>
            public override string GetHelpId()
            {
                // Same lookup as ContextHelpDisplayName, repeated on every call.
                var docViewModel = _viewModel.TextCodeNodeDocumentViewModel.QueryService<IContextHelpInfoService>().First();
                return docViewModel.GetHelpId();
            }

            /// <inheritdoc/>
            public override string GetHelpId(UIPosition mousePosition)
            {
                // The position is passed through unchanged.
                var docViewModel = _viewModel.TextCodeNodeDocumentViewModel.QueryService<IContextHelpInfoService>().First();
                return docViewModel.GetHelpId(mousePosition);
            }

            /// <inheritdoc/>
            public override bool ProvidesContextHelp
            {
                get
                {
                    // Help is offered only when the mouse is over the editor and not over its
                    // background. A null location, from a missed hit test or a non-UI thread,
                    // means no help.
                    IEditorLocation mousePos = _viewModel.GetMouseEditorLocation();
                    return mousePos != null && mousePos.EditorArea != EditorArea.Background;
                }
            }
        }
    }
}
