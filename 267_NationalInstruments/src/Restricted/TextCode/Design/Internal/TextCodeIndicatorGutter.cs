using System.Collections.Generic;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.TextCode.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Restricted.TextCode.Design;
using System.Windows.Input;
using NationalInstruments.TextCode.SourceModel;
using System.Collections.ObjectModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// Represents the gutter used for indicator content.
    /// </summary>
    internal class TextCodeIndicatorGutter : Control, ITextCodeEditorViewMargin
    {
        /// <summary>
        /// Shared key: TopGutter looks up this margin by it to mirror its background, width and
        /// visibility, so renaming it breaks that binding.
        /// </summary>
        internal const string TextCodeIndicatorGutterKey = "TextCodeIndicatorGutter";

        /// <summary>
        /// Initializes a new instance of the TextCodeIndicatorGutter class.
        /// </summary>
        public TextCodeIndicatorGutter()
        {
            // Points the control at the style keyed by its own type, so the look comes from a
            // theme template rather than the base Control style.
            DefaultStyleKey = typeof(TextCodeIndicatorGutter);

            // Set explicitly so the pointer over the gutter stays an arrow instead of the
            // text-beam cursor of the editor area.
            Cursor = Cursors.Arrow;
        }

        #region IEditorViewMargin Members

        /// <summary>
        /// Gets the placement of the margin.
        /// </summary>
        /// <value>The default value is <see cref="EditorViewMarginPlacement.Leading" />.</value>
        public EditorViewMarginPlacement Placement
        {
            get
            {
                return EditorViewMarginPlacement.Leading;
            }
        }

        /// <summary>
        /// Gets the visual element associated with the margin.
        /// </summary>
        /// <value>The visual element associated with the margin.</value>
        public System.Windows.FrameworkElement VisualElement
        {
            get
            {
                return this;
            }
        }

        #endregion

        #region IOrderable Members

        /// <summary>
        /// Gets an <see cref="IEnumerable{IOrdering}" /> for this instance.
        /// </summary>
        public IEnumerable<Ordering> Orderings
        {
            get
            {
                // Each entry places this margin after the named margin, so it sits outward of line
                // numbers, indicators, selection, outlining and the separator and space gutters.
                // An entry naming its own key is also included.
                return new Ordering[]
                    {
                        new Ordering(TextCodeIndicatorGutterKey, OrderPlacement.After),
                        new Ordering("Line Number", OrderPlacement.After),
                        new Ordering("Indicator", OrderPlacement.After),
                        new Ordering("Selection", OrderPlacement.After),
                        new Ordering("Outlining", OrderPlacement.After),
                        new Ordering("TextSeparatorGutter", OrderPlacement.After),
                        new Ordering("TextSpaceGutter", OrderPlacement.After)
                    };
            }
        }

        #endregion

        #region IKeyedObject Members

        /// <summary>
        /// Gets the unique key for this instance.
        /// </summary>
        public string Key
        {
            get { return TextCodeIndicatorGutterKey; }
        }

        #endregion

        /// <summary>
        /// Null until a TextCodeIndicatorGutterViewModel is set as DataContext; any other
        /// DataContext type also gives null.
        /// </summary>
        private TextCodeIndicatorGutterViewModel ViewModel
        {
            get { return DataContext as TextCodeIndicatorGutterViewModel; }
        }

        /// <summary>
        /// Cleanup code
        /// </summary>
        public void Cleanup()
        {
            // The gutter may be cleaned up before or without a view model, so a missing one is
            // skipped.
            if (ViewModel != null)
            {
                ViewModel.Cleanup();
            }
        }
    }

    /// <summary>
    /// Singleton margin factory; the private constructor leaves Instance as the only way to obtain
    /// one.
    /// </summary>
    internal class EditorMarginFactory : IEditorViewMarginFactory
    {
        public static IEditorViewMarginFactory Instance = new EditorMarginFactory();

        private EditorMarginFactory()
        {
        }

        public IEditorViewMarginCollection CreateMargins(IEditorView view)
        {
            var textCodeEditorViewModel = view.GetEditorViewModel();
            // Views without an editor view model get no custom margins at all, not even the top,
            // right or bottom ones.
            if (textCodeEditorViewModel is null)
            {
                return null;
            }

            var margins = new EditorViewMarginCollection
            {
                new TopGutter(view),
                new RightGutter(),
                new BottomGutter(),
                // the following should come after the one for the code diagram breakpoint margin.  
                new TextSeparatorGutter(),
                new TextSpaceGutter()
            };

            var tceContent = view.GetContent();
            ObservableCollection<object> breakpointCollection = null;

            // The breakpoint gutter is added only when the content has a breakpoint manager;
            // otherwise breakpointCollection stays null.
            if (TextCodeBreakpointManager.GetManager(tceContent) != null)
            {
                margins.Add(GetBreakpointGutter(view, textCodeEditorViewModel.UserSettings, out breakpointCollection));
            }

            // The marker gutter is only for definitions, and receives the breakpoint controls,
            // which are null when no breakpoint gutter was created.
            if (tceContent is TextCodeDefinition)
            {
                margins.Add(new Restricted.TextCode.Design.Internal.MarkerGutter.TextCodeMarkerGutter(view, breakpointCollection));
            }

            return margins;
        }

        /// <summary>
        /// Builds the indicator gutter through its view model and hands back the view model's
        /// control collection so the marker gutter can share it.
        /// </summary>
        private IEditorViewMargin GetBreakpointGutter(IEditorView view, EditorUserSettingsManager settings, out ObservableCollection<object> breakpointCollection)
        {
            var executionMonitor = view.GetExecutionMonitor();

            var ivm = new TextCodeIndicatorGutterViewModel(view, settings, executionMonitor, PlatformMouse.GetPosition);

            // Ideally this assignment would not be needed, but the mocking 
            // framework used by the Quanenia tests doe not seem to call one of the callbacks/refleciton properly.
            ivm.Gutter = ivm.CreateVisualControl();

            // Same collection instance the view model owns, not a copy, so later changes show up
            // in the marker gutter.
            breakpointCollection = ivm.GutterControls;
            return ivm.Gutter.AsType<IEditorViewMargin>();
        }
    }
}
