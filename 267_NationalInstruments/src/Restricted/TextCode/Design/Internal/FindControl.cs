using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel;
using NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.PlatformFramework;
using System.Windows.Threading;
using NationalInstruments.Restricted.TextCode.Design.Internal;

namespace NationalInstruments.Restricted.TextCode.Design.Internal
{
    /// <summary>
    /// A control that provides UI for the find or HighlightAndFind commands.
    /// </summary>
    [TemplatePart(Name = FindTextBoxPartName, Type = typeof(TextBox))]
    [TemplatePart(Name = FindSettingsBoxBorderPartName, Type = typeof(Border))]
    [TemplatePart(Name = ReplaceTextBoxPartName, Type = typeof(TextBox))]
    [TemplatePart(Name = ReplaceBoxPartName, Type = typeof(CollapsibleRowDefinition))]
    [TemplatePart(Name = ShowReplaceButtonPartName, Type = typeof(Button))]
    [TemplatePart(Name = HideReplaceButtonPartName, Type = typeof(Button))]
    internal class FindControl : Control, IGoToControl
    {
        private const string FindTextBoxPartName = "PART_FindBox"; // Match FindControl.xaml
        private const string FindSettingsBoxBorderPartName = "PART_FindSettingsBoxBorder"; // Match FindControl.xaml
        private const string ReplaceBoxPartName = "PART_ReplaceBox"; // Match FindControl.xaml
        private const string ReplaceTextBoxPartName = "PART_ReplaceTextBox"; // Match FindControl.xaml
        private const string ShowReplaceButtonPartName = "PART_ShowReplaceButton"; // Match FindControl.xaml
        private const string HideReplaceButtonPartName = "PART_HideReplaceButton"; // Match FindControl.xaml

        private TextBox _textBox;
        private TextBox _replaceTextBox;
        private Border _findSettingsBoxBorder;
        private Grid _findBoxRoot;
        private CollapsibleRowDefinition _replaceBox;
        private Button _showReplaceButton;
        private Button _hideReplaceButton;
        private readonly KeyValuePair<string, ICommandEx>[] _findSettingsNamesAndCommands = new KeyValuePair<string, ICommandEx>[]
            {
                new KeyValuePair<string, ICommandEx>(LocalizationHelpers.NotLocalized("PART_RegexEnabledCheckbox"), FindCommands.ToggleIsRegexSearchEnabledCommand),
                new KeyValuePair<string, ICommandEx>(LocalizationHelpers.NotLocalized("PART_HighlightAllEnabledCheckbox"), FindCommands.ToggleHighlightAllEnabledCommand),
                new KeyValuePair<string, ICommandEx>(LocalizationHelpers.NotLocalized("PART_SearchInSelectionCheckbox"), FindCommands.ToggleSearchInSelectionEnabledCommand),
                new KeyValuePair<string, ICommandEx>(LocalizationHelpers.NotLocalized("PART_WrapSearchEnabledCheckbox"), FindCommands.ToggleIsWrapSearchEnabledCommand),
                new KeyValuePair<string, ICommandEx>(LocalizationHelpers.NotLocalized("PART_CaseSensitiveEnabledCheckbox"), FindCommands.ToggleCaseSensitiveEnabledCommand),
                new KeyValuePair<string, ICommandEx>(LocalizationHelpers.NotLocalized("PART_WholeWordSearchEnabledCheckbox"), FindCommands.ToggleIsWholeWordSearchEnabledCommand),
            };

        /// <summary>
        /// Initializes a new instance of the <see cref="FindControl"/> class.
        /// </summary>
        /// <param name="viewModel"></param>
        public FindControl(GoToViewModelBase viewModel)
        {
            DefaultStyleKey = typeof(FindControl);
            DataContext = viewModel;

            // Command bindings are added in the constructor, before any template part exists, so
            // they work once the control loads.
            viewModel.AddCommandBindings((PlatformVisual)this);
            //Bind found command shortcuts
            this.InputBindings.Add(new KeyBinding(FindCommands.FindNextCommand, Key.Return, ModifierKeys.None));
            this.InputBindings.Add(new KeyBinding(FindCommands.FindNextCommand, Key.F3, ModifierKeys.None));
            this.InputBindings.Add(new KeyBinding(FindCommands.FindNextCommand, Key.G, ModifierKeys.Control));
            this.InputBindings.Add(new KeyBinding(FindCommands.FindPreviousCommand, Key.Return, ModifierKeys.Shift));
            this.InputBindings.Add(new KeyBinding(FindCommands.FindPreviousCommand, Key.F3, ModifierKeys.Shift));
            this.InputBindings.Add(new KeyBinding(FindCommands.FindPreviousCommand, Key.G, ModifierKeys.Control | ModifierKeys.Shift));
            //Bind replace command shortcuts
            this.InputBindings.Add(new KeyBinding(FindCommands.ReplaceNextCommand, Key.R, ModifierKeys.Alt));
            this.InputBindings.Add(new KeyBinding(FindCommands.ReplaceAllCommand, Key.A, ModifierKeys.Alt));
            //Bind search control specific commands
            this.InputBindings.Add(new KeyBinding(TextCodeEditorCommands.HideFindBoxCommand, Key.Escape, ModifierKeys.None));
        }

        /// <summary>
        /// Gets the editor view.
        /// </summary>
        public IEditorView EditorView { get; private set; }

        #region IGoToControl Members

        /// <summary>
        /// Focuses the find text box and selects its content.
        /// </summary>
        public void OnBeginGoTo()
        {
            // Deferred to Background priority, so it runs after layout and templating. By then the
            // template parts exist and the box can take focus.
            this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    _textBox.Focus();
                    _textBox.SelectAll();
                }), DispatcherPriority.Background);
        }

        /// <summary>
        /// Focuses the replace text box and selects its content.
        /// </summary>
        public void OnBeginReplace()
        {
            // Deferred like OnBeginGoTo, so the replace box has been made visible and laid out
            // before it takes focus.
            this.Dispatcher.BeginInvoke(new Action(() =>
                                                        {
                                                            _replaceTextBox.Focus();
                                                            _replaceTextBox.SelectAll();
                                                        }), DispatcherPriority.Background);
        }

        #endregion

        #region Overrides of FrameworkElement
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _textBox = (TextBox)GetTemplateChild(FindTextBoxPartName);
            Log.Assert(1221187698u, _textBox != null, "Template must contain text box");
            _findBoxRoot = (Grid)GetTemplateChild(LocalizationHelpers.NotLocalized("FindBoxRoot"));
            Log.Assert(2923534761u, _findBoxRoot != null, "Template must contain find box root grid.");
            _findSettingsBoxBorder = (Border)GetTemplateChild(FindSettingsBoxBorderPartName);
            Log.Assert(315684001u, _findSettingsBoxBorder != null, "Template must contain the find settings box");
            _replaceBox = (CollapsibleRowDefinition)GetTemplateChild(ReplaceBoxPartName);
            Log.Assert(2965928207u, _replaceBox != null, "Template must contain replace box.");
            _replaceTextBox = (TextBox)GetTemplateChild(ReplaceTextBoxPartName);
            Log.Assert(580275237u, _replaceTextBox != null, "Template must contain text replace box");
            _showReplaceButton = (Button)GetTemplateChild(LocalizationHelpers.NotLocalized(ShowReplaceButtonPartName));
            Log.Assert(1106643141u, _showReplaceButton != null, "Template must contain show replace button");
            _hideReplaceButton = (Button)GetTemplateChild(LocalizationHelpers.NotLocalized(HideReplaceButtonPartName));
            Log.Assert(1123925390u, _hideReplaceButton != null, "Template must contain hide replace button");

            // Binding Return and Escape to NotACommand stops the text box from handling these keys
            // itself. The key press then reaches the control-level bindings for find next and hide
            // find box.
            _textBox.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.Return, ModifierKeys.None));
            _textBox.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.Escape, ModifierKeys.None));

            // Up and Down inside the find box move through earlier searches instead of moving the
            // caret.
            _textBox.InputBindings.Add(new KeyBinding(FindCommands.ShowOlderSearchHistoryCommand, Key.Up, ModifierKeys.None));
            _textBox.InputBindings.Add(new KeyBinding(FindCommands.ShowNewerSearchHistoryCommand, Key.Down, ModifierKeys.None));

            _replaceTextBox.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.Return, ModifierKeys.None));
            _replaceTextBox.InputBindings.Add(new KeyBinding(ApplicationCommands.NotACommand, Key.Escape, ModifierKeys.None));

            // Assumes DataContext is a FindViewModel. The constructor only requires
            // GoToViewModelBase, so any other view model fails here.
            ICompositionHost host = (DataContext as FindViewModel).Host;
            for (int i = 0; i < _findSettingsNamesAndCommands.Length; ++i)
            {
                var pair = _findSettingsNamesAndCommands[i];
                // Each settings check box must exist in the template with a command parameter of
                // type ICommandParameter. No check guards either, unlike the parts asserted above.
                var checkBox = (NationalInstruments.Controls.Shell.ShellCheckBox) GetTemplateChild(pair.Key);
                var commandParameter = checkBox.CommandParameter as ICommandParameter;
                var selectionCommandParameter = new NationalInstruments.Shell.SelectionCommandParameter { VisualItem = checkBox };
                commandParameter.AttachService(selectionCommandParameter);
                // The selection parameter is attached to the host and edit site before the command
                // is set, so the command finds its service when first checked.
                selectionCommandParameter.Attach(null, host, DocumentEditSite.GetEditSite((PlatformVisual)this));
                checkBox.Command = pair.Value;
            }
        }

        #endregion

        /// <summary>
        /// Invoked when ShowReplace IGoToFrameViewModel command changed state.
        /// </summary>
        internal void ShowReplaceDialog()
        {
            // Does nothing if called before the template is applied.
            if (_replaceBox == null || _hideReplaceButton == null || _showReplaceButton == null) return;

            // Works as a toggle. A visible replace row is collapsed and focus goes back to the
            // find box; collapsed or hidden rows become visible and focus goes to the replace box.
            // The show and hide buttons always take opposite states.
            switch (_replaceBox.Visibility)
            {
                case Visibility.Visible:
                    {
                        _replaceBox.Visibility = Visibility.Collapsed;
                        _showReplaceButton.Visibility = Visibility.Visible;
                        _hideReplaceButton.Visibility = Visibility.Collapsed;

                        OnBeginGoTo();

                        break;
                    }
                case Visibility.Collapsed:
                    {
                        _replaceBox.Visibility = Visibility.Visible;
                        _showReplaceButton.Visibility = Visibility.Collapsed;
                        _hideReplaceButton.Visibility = Visibility.Visible;

                        OnBeginReplace();
                        break;
                    }
                case Visibility.Hidden:
                    {
                        _replaceBox.Visibility = Visibility.Visible;
                        _showReplaceButton.Visibility = Visibility.Collapsed;
                        _hideReplaceButton.Visibility = Visibility.Visible;

                        OnBeginReplace();
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Converts visibility to it's opposite value.
    /// </summary>
    internal class InvertVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not Visible, including null or a value of another type, maps to
            // Visible.
            if (value is Visibility && (Visibility)value == Visibility.Visible)
                return Visibility.Collapsed;
            return Visibility.Visible;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The mapping is its own inverse for Visible and Collapsed, so ConvertBack reuses
            // Convert. Hidden comes back as Visible.
            return Convert(value, targetType, parameter, culture);
        }

        #endregion
    }

    /// <summary>
    /// Converts visibility to a grid row index.
    /// </summary>
    internal class VisibleToGridRowConverter : IValueConverter
    {
        private const int FindGridRow = 0;
        private const int ReplaceGridRow = 1;

        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Visible maps to row 1, the replace row, and any other value to row 0, the find row.
            if (value is Visibility && (Visibility)value == Visibility.Visible)
                return ReplaceGridRow;
            return FindGridRow;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Reuses Convert, so it returns a row index rather than a visibility.
            return Convert(value, targetType, parameter, culture);
        }

        #endregion
    }

    /// <summary>
    /// A grid row that can be hidden. When Visibility is anything but Visible, the height is forced
    /// to zero and the min height to 0, and the set values come back once it is Visible again.
    /// </summary>
    internal class CollapsibleRowDefinition : RowDefinition
    {
        internal static DependencyProperty VisibleProperty;

        /// <summary>
        /// This Visibility is a dependency property registered for this class; it hides nothing of
        /// a UI element, since RowDefinition has no visibility of its own.
        /// </summary>
        internal Visibility Visibility
        {
            get { return (Visibility)GetValue(VisibleProperty); }
            set { SetValue(VisibleProperty, value); }
        }

        static CollapsibleRowDefinition()
        {
            VisibleProperty = DependencyProperty.Register
                (LocalizationHelpers.NotLocalized(nameof(Visibility)), typeof(Visibility), typeof(CollapsibleRowDefinition),
                    new PropertyMetadata(Visibility.Visible, OnVisibleChanged));

            // Default row height is one star; the coerce callbacks overrule any set height while
            // the row is not visible.
            HeightProperty.OverrideMetadata(typeof(CollapsibleRowDefinition),
                new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star), null, CoerceHeight));
            MinHeightProperty.OverrideMetadata(typeof(CollapsibleRowDefinition),
                new FrameworkPropertyMetadata(0.0, null, CoerceMinHeight));
        }

        private static void OnVisibleChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // A change of Visibility does not re-run coercion on its own, so both heights are
            // re-coerced here.
            obj.CoerceValue(HeightProperty);
            obj.CoerceValue(MinHeightProperty);
        }

        private static object CoerceHeight(DependencyObject obj, object value)
        {
            if (((CollapsibleRowDefinition)obj).Visibility != Visibility.Visible)
            {
                return new GridLength(0);
            }
            return value;
        }

        private static object CoerceMinHeight(DependencyObject obj, object value)
        {
            if (((CollapsibleRowDefinition)obj).Visibility != Visibility.Visible)
            {
                return 0.0;
            }
            return value;
        }

        internal static void SetVisibility(DependencyObject obj, Visibility visibility)
        {
            obj.SetValue(VisibleProperty, visibility);
        }

        internal static Visibility GetVisibility(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(VisibleProperty);
        }
    }

    /// <summary>
    /// Margin to hold mouse cursor
    /// </summary>
    internal class BottomGutter : Control, IEditorViewMargin
    {
        private const string BottomGutterKey = nameof(BottomGutter);

        /// <summary>
        /// A bottom margin that shows an arrow cursor below the text. With no orderings it is
        /// placed wherever the editor's default margin order puts it.
        /// </summary>
        public BottomGutter()
        {
            DefaultStyleKey = typeof (BottomGutter);

            this.Cursor = Cursors.Arrow;
        }

        #region IEditorViewMargin Members

        public EditorViewMarginPlacement Placement => EditorViewMarginPlacement.Bottom;

        /// <summary>
        /// Gets the content element associated with the margin or returns null if the margin doesn't have content.
        /// </summary>
        /// <value>The content element associated with the margin or returns null if the margin doesn't have content.</value>
        public FrameworkElement VisualElement => this;

        #endregion

        #region IOrderable Members

        /// <summary>
        /// Gets an IEnumerable{Ordering} for ordering.
        /// </summary>
        /// <value>An IEnumerable{Ordering} for ordering.</value>
        public IEnumerable<Ordering> Orderings
        {
            get
            {
                return Enumerable.Empty<Ordering>();
            }
        }

        #endregion

        #region IKeyedObject Members

        /// <summary>
        /// Gets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key => BottomGutterKey;

        #endregion
    }
}
