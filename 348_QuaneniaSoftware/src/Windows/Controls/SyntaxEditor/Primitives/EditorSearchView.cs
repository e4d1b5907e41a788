using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Searching.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Represents an editor search view.
	/// </summary>
	[TemplatePart(Name = FindWhatTextBoxPartName, Type = typeof(TextBox))]
	public class EditorSearchView : Control {
		/// <summary>
		/// Never empty after UpdateSearchPatternProviders runs, because the Normal provider is used
		/// as a fallback.
		/// </summary>
		private ReadOnlyCollection<ISearchPatternProvider>		searchPatternProviders;
		private TextBox											findWhatTextBox;
		private TextBox											replaceWithTextBox;
		
		#region DependencyPropertys
		/// <summary>
		/// Identifies the <see cref="AnimationDuration"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				AnimationDurationProperty = 
									DependencyProperty.RegisterAttached("AnimationDuration",
									typeof(Duration), typeof(EditorSearchView), 
									new FrameworkPropertyMetadata(new Duration(TimeSpan.FromMilliseconds(100))));

		/// <summary>
		/// Identifies the <see cref="IsFindAllButtonVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				IsFindAllButtonVisibleProperty = 
									DependencyProperty.Register("IsFindAllButtonVisible",
									typeof(bool), typeof(EditorSearchView), 
									new FrameworkPropertyMetadata(false));
		
		/// <summary>
		/// Identifies the <see cref="IsModeToolBarVisible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				IsModeToolBarVisibleProperty = 
									DependencyProperty.Register("IsModeToolBarVisible",
									typeof(bool), typeof(EditorSearchView), 
									new FrameworkPropertyMetadata(true));
		
		/// <summary>
		/// Identifies the <see cref="IsOptionsPanelExpanded"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				IsOptionsPanelExpandedProperty =
									DependencyProperty.Register("IsOptionsPanelExpanded",
									typeof(bool), typeof(EditorSearchView),
									new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the <see cref="Mode"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				ModeProperty = 
									DependencyProperty.Register("Mode",
									typeof(EditorSearchMode), typeof(EditorSearchView), 
									new FrameworkPropertyMetadata(EditorSearchMode.Find,
									new PropertyChangedCallback(OnModePropertyChanged)));
		
		/// <summary>
		/// Identifies the <see cref="SearchOptions"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				SearchOptionsProperty = 
									DependencyProperty.Register("SearchOptions",
									typeof(IEditorSearchOptions), typeof(EditorSearchView), 
									new FrameworkPropertyMetadata(new EditorSearchOptions()));
		
		/// <summary>
		/// Identifies the <see cref="SearchPatternProviderFactory"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				SearchPatternProviderFactoryProperty =
									DependencyProperty.Register("SearchPatternProviderFactory",
									typeof(ISearchPatternProviderFactory), typeof(EditorSearchView),
									new FrameworkPropertyMetadata(new DefaultSearchPatternProviderFactory(),
									new PropertyChangedCallback(OnSearchPatternProviderFactoryPropertyChanged)));
		
		/// <summary>
		/// Identifies the <see cref="SyntaxEditor"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty				SyntaxEditorProperty = 
									DependencyProperty.Register("SyntaxEditor",
									typeof(SyntaxEditor), typeof(EditorSearchView), 
									new FrameworkPropertyMetadata((PropertyChangedCallback)null));
		#endregion
		
		#region Routed Events
		/// <summary>Identifies the <see cref="ModeChanged"/> routed event.</summary>
		public static readonly RoutedEvent		ModeChangedEvent =
									EventManager.RegisterRoutedEvent("ModeChanged",
									RoutingStrategy.Bubble,
									typeof(RoutedEventHandler),
									typeof(EditorSearchView));
		#endregion
	
		#region Commands optimization
		/// <summary>Command to find all.</summary>
		private static RoutedCommand			findAllCommand = null;

		/// <summary>Command to find next.</summary>
		private static RoutedCommand			findNextCommand = null;

		/// <summary>Command to replace all.</summary>
		private static RoutedCommand			replaceAllCommand = null;

		/// <summary>Command to replace next.</summary>
		private static RoutedCommand			replaceNextCommand = null;

		/// <summary>Command to set the mode.</summary>
		private static RoutedCommand			setModeCommand = null;

		/// <summary>Command to toggle the options panel expansion.</summary>
		private static RoutedCommand			toggleOptionsPanelExpansionCommand = null;
		#endregion

		#region Part name constants
		/// <summary>
		/// If either text box is missing from the template, focus and select-all behaviour is
		/// simply skipped.
		/// </summary>
		private const string					FindWhatTextBoxPartName = "PART_FindWhatTextBox";
		private const string					ReplaceWithTextBoxPartName = "PART_ReplaceWithTextBox";
		#endregion

		/// <summary>
		/// Initializes static members of the <see cref="EditorSearchView"/> class.
		/// </summary>
		static EditorSearchView() {
			// The panel itself takes no focus or tab stop, so keyboard focus goes to its child
			// text boxes.
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorSearchView), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorSearchView), new FrameworkPropertyMetadata(typeof(EditorSearchView)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorSearchView), new FrameworkPropertyMetadata(false));

			// Register command bindings

			// Find all...
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView),
				new CommandBinding(FindAllCommand, OnFindAllCommandExecuted, OnFindAllCommandCanExecute));

			// Find next...
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView),
				new CommandBinding(FindNextCommand, OnFindNextCommandExecuted, OnFindNextCommandCanExecute));

			// Replace all...
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView),
				new CommandBinding(ReplaceAllCommand, OnReplaceAllCommandExecuted, OnReplaceAllCommandCanExecute));

			// Replace next...
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView),
				new CommandBinding(ReplaceNextCommand, OnReplaceNextCommandExecuted, OnReplaceNextCommandCanExecute));

			// Set mode...
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView),
				new CommandBinding(SetModeCommand, OnSetModeCommandExecuted));

			// Toggle options panel...
			CommandManager.RegisterClassCommandBinding(typeof(EditorSearchView),
				new CommandBinding(ToggleOptionsPanelExpansionCommand, OnToggleOptionsPanelExpansionCommandExecuted));
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="EditorSearchView"/> class.
		/// </summary>
		public EditorSearchView() {
			// This runs with the factory's default value, because the property-changed callback
			// does not fire for defaults.
			UpdateSearchPatternProviders();
		}

		/// <summary>
		/// Called to check whether the target for a given
		/// <see cref="RoutedCommand"/> can execute. 
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnFindAllCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			// The "as" cast assumes the sender is an EditorSearchView, as the class binding
			// guarantees.
			EditorSearchView control = sender as EditorSearchView;
			IEditorSearchOptions search = control.SearchOptions;
			// An empty find text disables the command, so searches never run with a blank pattern.
			e.CanExecute = (control.SyntaxEditor != null) && 
				(search != null) && 
				(!string.IsNullOrEmpty(search.FindText));
			e.Handled = true;
		}

		/// <summary>
		/// Called when the <see cref="RoutedCommand"/> is invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnFindAllCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			SyntaxEditor syntaxEditor = control.SyntaxEditor;
			if ((syntaxEditor == null) || (syntaxEditor.ActiveView == null))
				return;

			// Focus the find text box if needed
			if (control.IsKeyboardFocusWithin)
				control.FocusFindWhatTextBox();

			// Perform the search
			try {
				// Only regex pattern errors are caught and shown to the user; any other search
				// exception propagates.
				syntaxEditor.ActiveView.Searcher.FindAll(control.SearchOptions);
			} 
			catch (InvalidRegexPatternException ex) {
				// The dialog has no owner or title.
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Called to check whether the target for a given
		/// <see cref="RoutedCommand"/> can execute. 
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnFindNextCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			IEditorSearchOptions search = control.SearchOptions;
			e.CanExecute = (control.SyntaxEditor != null) && 
				(search != null) && 
				(!string.IsNullOrEmpty(search.FindText));
			e.Handled = true;
		}

		/// <summary>
		/// Called when the <see cref="RoutedCommand"/> is invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnFindNextCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			SyntaxEditor syntaxEditor = control.SyntaxEditor;
			if ((syntaxEditor == null) || (syntaxEditor.ActiveView == null))
				return;

			// Focus the find text box if needed
			if (control.IsKeyboardFocusWithin)
				control.FocusFindWhatTextBox();

			// Perform the search
			try {
				syntaxEditor.ActiveView.Searcher.FindNext(control.SearchOptions);
			} 
			catch (InvalidRegexPatternException ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Called when the <see cref="Mode"/> dependency property is changed.
		/// </summary>
		/// <param name="obj">The object whose dependency property is changed.</param>
		/// <param name="e">The event data.</param>
		private static void OnModePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			(obj as EditorSearchView).OnModeChanged((EditorSearchMode)e.OldValue, (EditorSearchMode)e.NewValue);
		}

		/// <summary>
		/// Called to check whether the target for a given
		/// <see cref="RoutedCommand"/> can execute. 
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnReplaceAllCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			IEditorSearchOptions search = control.SearchOptions;
			// Replace is disabled on a read-only document, while finding stays enabled.
			e.CanExecute = (control.SyntaxEditor != null) && 
				(!control.SyntaxEditor.Document.IsReadOnly) &&
				(search != null) &&
				(!string.IsNullOrEmpty(search.FindText));
			e.Handled = true;
		}

		/// <summary>
		/// Called when the <see cref="RoutedCommand"/> is invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnReplaceAllCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			SyntaxEditor syntaxEditor = control.SyntaxEditor;
			if ((syntaxEditor == null) || (syntaxEditor.ActiveView == null))
				return;

			// Focus the find text box if needed
			if (control.IsKeyboardFocusWithin)
				control.FocusFindWhatTextBox();

			// Perform the search
			try {
				syntaxEditor.ActiveView.Searcher.ReplaceAll(control.SearchOptions);
			} 
			catch (InvalidRegexPatternException ex) {
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Called to check whether the target for a given
		/// <see cref="RoutedCommand"/> can execute. 
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnReplaceNextCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			IEditorSearchOptions search = control.SearchOptions;
			e.CanExecute = (control.SyntaxEditor != null) && 
				(!control.SyntaxEditor.Document.IsReadOnly) &&
				(search != null) &&
				(!string.IsNullOrEmpty(search.FindText));
			e.Handled = true;
		}

		/// <summary>
		/// Called when the <see cref="RoutedCommand"/> is invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnReplaceNextCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			SyntaxEditor syntaxEditor = control.SyntaxEditor;
			if ((syntaxEditor == null) || (syntaxEditor.ActiveView == null))
				return;

			// Focus the find text box if needed
			if (control.IsKeyboardFocusWithin)
				control.FocusFindWhatTextBox();

			// Perform the search
			try {
				syntaxEditor.ActiveView.Searcher.ReplaceNext(control.SearchOptions);
			} 
			catch (InvalidRegexPatternException ex) {
				MessageBox.Show(ex.Message);
			}
		}
	
		/// <summary>
		/// Called when the <see cref="SearchPatternProviderFactory"/> dependency property is changed.
		/// </summary>
		/// <param name="obj">The object whose dependency property is changed.</param>
		/// <param name="e">The event data.</param>
		private static void OnSearchPatternProviderFactoryPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			(obj as EditorSearchView).UpdateSearchPatternProviders();
		}

		/// <summary>
		/// Called when the <see cref="RoutedCommand"/> is invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnSetModeCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
			EditorSearchView control = sender as EditorSearchView;
			// Non-mode parameters, including null, are ignored silently.
			if (!(e.Parameter is EditorSearchMode))
				return;

			EditorSearchMode mode = (EditorSearchMode)e.Parameter;

			// Set the view mode to the new mode
			control.Mode = mode;
		}

		/// <summary>
		/// Automatically selects all text in the text box for quick typing.
		/// </summary>
		private static void OnTextBoxGotKeyboardFocus(object sender, RoutedEventArgs e) {
			// Selecting all on focus lets typing replace the previous query.
			if (e.OriginalSource is TextBox)
				(e.OriginalSource as TextBox).SelectAll();
		}

		/// <summary>
		/// Gives a text box focus if the user clicks anywhere in it.
		/// </summary>
		private static void OnTextBoxPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if (!(e.OriginalSource is DependencyObject))
				return;

			// The original source may be an inner part of the template, so the click walks up to
			// its TextBox.
			TextBox textBox = VisualTreeHelperExtended.GetAncestor((e.OriginalSource as DependencyObject), typeof(TextBox)) as TextBox;
			if ((textBox != null) && (!textBox.IsKeyboardFocusWithin)) {
				// Marking the event handled stops the click from placing the caret, so the
				// select-all done on focus is kept.
				textBox.Focus();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Called when the <see cref="RoutedCommand"/> is invoked.
		/// </summary>
		/// <param name="sender">The object where the event handler is attached.</param>
		/// <param name="e">The event data.</param>
		private static void OnToggleOptionsPanelExpansionCommandExecuted(object sender, ExecutedRoutedEventArgs e) {

			// Toggle the IsOptionsPanelExpanded property
			(sender as EditorSearchView).IsOptionsPanelExpanded = !(sender as EditorSearchView).IsOptionsPanelExpanded;
		}

		/// <summary>
		/// Updates the <see cref="SearchPatternProviders"/> property.
		/// </summary>
		private void UpdateSearchPatternProviders() {
			// The factory's result is copied so later changes to its collection do not affect this
			// view.
			List<ISearchPatternProvider> providers = new List<ISearchPatternProvider>();
			if (SearchPatternProviderFactory != null) {
				var patternProviderCollection = SearchPatternProviderFactory.CreateProviders();
				if (patternProviderCollection != null)
					foreach (var provider in patternProviderCollection)
						providers.Add(provider);
			}
			// A factory that is null or yields nothing still leaves one usable provider.
			if (providers.Count == 0)
				providers.Add(QuaneniaSoftware.Text.Searching.SearchPatternProviders.Normal);

			searchPatternProviders = providers.AsReadOnly();
		}

		/// <summary>
		/// Gets or sets the duration of the view's animations.
		/// </summary>
		public Duration AnimationDuration {
			get { return (Duration)GetValue(AnimationDurationProperty); }
			set { SetValue(AnimationDurationProperty, value); }
		}

		/// <summary>A routed command that instructs the <see cref="EditorSearchView"/> to find all.</summary>
		public static RoutedCommand FindAllCommand {
			// The command is created lazily so the static constructor's bindings and all callers
			// share one instance.
			get { 
				if (findAllCommand == null)
					findAllCommand = new RoutedCommand("FindAll", typeof(EditorSearchView));
				return findAllCommand;
			}
		}
		
		/// <summary>A routed command that instructs the <see cref="EditorSearchView"/> to find next.</summary>
		public static RoutedCommand FindNextCommand {
			get { 
				if (findNextCommand == null)
					findNextCommand = new RoutedCommand("FindNext", typeof(EditorSearchView));
				return findNextCommand;
			}
		}

		/// <summary>
		/// Focuses the Find What textbox.
		/// </summary>
		/// <returns></returns>
		public bool FocusFindWhatTextBox() {
			if (findWhatTextBox != null) {
				// Selecting before focusing keeps the text selected even when the box already has
				// focus and GotKeyboardFocus does not fire.
				findWhatTextBox.SelectAll();
				return findWhatTextBox.Focus();
			}
			// False means the template has no find text box.
			return false;
		}

		/// <summary>
		/// Gets or sets a value indicating if the find all button is visible.
		/// </summary>
		public bool IsFindAllButtonVisible {
			get { return (bool)GetValue(IsFindAllButtonVisibleProperty); }
			set { SetValue(IsFindAllButtonVisibleProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets a value indicating if the mode tool bar is visible.
		/// </summary>
		public bool IsModeToolBarVisible {
			get { return (bool)GetValue(IsModeToolBarVisibleProperty); }
			set { SetValue(IsModeToolBarVisibleProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating if the options panel is expanded.
		/// </summary>
		public bool IsOptionsPanelExpanded {
			get { return (bool)GetValue(IsOptionsPanelExpandedProperty); }
			set { SetValue(IsOptionsPanelExpandedProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the mode of the view.
		/// </summary>
		public EditorSearchMode Mode {
			get { return (EditorSearchMode)GetValue(ModeProperty); }
			set { SetValue(ModeProperty, value); }
		}
		
		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal
		/// processes (such as a rebuilding layout pass) call <see cref="ApplyTemplate"/>.
		/// In simplest terms, this means the method is called just before a UI element displays in an
		/// application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// Unhook events
			if (findWhatTextBox != null) {
				findWhatTextBox.GotKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnTextBoxGotKeyboardFocus);
				findWhatTextBox.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(OnTextBoxPreviewMouseLeftButtonDown);
			}
			if (replaceWithTextBox != null) {
				replaceWithTextBox.GotKeyboardFocus -= new KeyboardFocusChangedEventHandler(OnTextBoxGotKeyboardFocus);
				replaceWithTextBox.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(OnTextBoxPreviewMouseLeftButtonDown);
			}

			// Get the template parts
			findWhatTextBox = this.GetTemplateChild(FindWhatTextBoxPartName) as TextBox;
			replaceWithTextBox = this.GetTemplateChild(ReplaceWithTextBoxPartName) as TextBox;

			// Wire events
			if (findWhatTextBox != null) {
				findWhatTextBox.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(OnTextBoxGotKeyboardFocus);
				findWhatTextBox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(OnTextBoxPreviewMouseLeftButtonDown);
			}
			if (replaceWithTextBox != null) {
				replaceWithTextBox.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(OnTextBoxGotKeyboardFocus);
				replaceWithTextBox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(OnTextBoxPreviewMouseLeftButtonDown);
			}
		}

		/// <summary>
		/// Provides class handling for the <see cref="E:UIElement.KeyDown"/> event that occurs 
		/// when the user presses a key while the element has focus.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e == null) throw new ArgumentNullException("e");

			base.OnKeyDown(e);
			// Enter with no modifiers acts as find next; a child that already handled the key
			// takes precedence.
			if ((!e.Handled) && (e.Key == Key.Return) && (Keyboard.Modifiers == ModifierKeys.None))
				if (findNextCommand.CanExecute(null, this))
					findNextCommand.Execute(null, this);

		}

		/// <summary>
		/// Raises the <see cref="ModeChanged"/> routed event.
		/// </summary>
		/// <param name="oldValue">Old value of the Mode property.</param>
		/// <param name="newValue">New value of the Mode property.</param>
		protected virtual void OnModeChanged(EditorSearchMode oldValue, EditorSearchMode newValue) {
			// Passing old and new values lets handlers read both from the typed args.
			PropertyChangedRoutedEventArgs<EditorSearchMode> e = new PropertyChangedRoutedEventArgs<EditorSearchMode>(ModeChangedEvent, oldValue, newValue);
			e.Source = this;
			this.RaiseEvent(e);
		}
		
		/// <summary>
		/// Occurs when the <see cref="Mode"/> property is changed.
		/// </summary>
		[Description("Occurs when the Mode property is changed.")]
		public event RoutedEventHandler ModeChanged {
			add { this.AddHandler(ModeChangedEvent, value); }
			remove { this.RemoveHandler(ModeChangedEvent, value); }
		}
	
		/// <summary>A routed command that instructs the <see cref="EditorSearchView"/> to replace all.</summary>
		public static RoutedCommand ReplaceAllCommand {
			get { 
				if (replaceAllCommand == null)
					replaceAllCommand = new RoutedCommand("ReplaceAll", typeof(EditorSearchView));
				return replaceAllCommand;
			}
		}
		
		/// <summary>A routed command that instructs the <see cref="EditorSearchView"/> to replace next.</summary>
		public static RoutedCommand ReplaceNextCommand {
			get { 
				if (replaceNextCommand == null)
					replaceNextCommand = new RoutedCommand("ReplaceNext", typeof(EditorSearchView));
				return replaceNextCommand;
			}
		}
	
		/// <summary>
		/// Gets or sets a snapshot of search options.
		/// </summary>
		public IEditorSearchOptions SearchOptions {
			get { return (IEditorSearchOptions)GetValue(SearchOptionsProperty); }
			set { SetValue(SearchOptionsProperty, value); }
		}

		/// <summary>
		/// Gets the available search pattern providers.
		/// </summary>
		/// <value>The available search pattern providers.</value>
		public ReadOnlyCollection<ISearchPatternProvider> SearchPatternProviders {
			get { return searchPatternProviders; }
		}

		/// <summary>
		/// Gets or sets the search provider factory.
		/// </summary>
		public ISearchPatternProviderFactory SearchPatternProviderFactory {
			get { return (ISearchPatternProviderFactory)GetValue(SearchPatternProviderFactoryProperty); }
			set { SetValue(SearchPatternProviderFactoryProperty, value); }
		}

		/// <summary>A routed command that instructs the <see cref="EditorSearchView"/> to set the mode.</summary>
		public static RoutedCommand SetModeCommand {
			get { 
				if (setModeCommand == null)
					setModeCommand = new RoutedCommand("SetMode", typeof(EditorSearchView));
				return setModeCommand;
			}
		}

		/// <summary>
		/// Gets or sets the source editor.
		/// </summary>
		public SyntaxEditor SyntaxEditor {
			get { return (SyntaxEditor)GetValue(SyntaxEditorProperty); }
			set { SetValue(SyntaxEditorProperty, value); }
		}

		/// <summary>A routed command that instructs the <see cref="EditorSearchView"/> to toggle the options panel expansion status.</summary>
		public static RoutedCommand ToggleOptionsPanelExpansionCommand {
			get { 
				if (toggleOptionsPanelExpansionCommand == null)
					toggleOptionsPanelExpansionCommand = new RoutedCommand("ToggleOptionsPanelExpansion", typeof(EditorSearchView));
				return toggleOptionsPanelExpansionCommand;
			}
		}
	}
}
