using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Editor used when selecting/creating a new component.
    /// </summary>
    public partial class AddNewComponentDialog
    {
        private readonly Action<AddNewComponentDialogResults> _onComplete;
        private readonly AddNewComponentDialogViewModel _viewModel;
        private AddNewComponentDialogResults _results;

        /// <summary>
        /// Gets or sets a value that identifies the <see cref="IComponentProvider"/>s shown by the dialog.
        /// </summary>
        public AddNewComponentDialogCreationMode CreationMode
        { 
            get { return (AddNewComponentDialogCreationMode)GetValue(CreationModeProperty); }
            set { SetValue(CreationModeProperty, value); }
        }

        /// <summary>
        /// CreationMode property
        /// </summary>
        public static readonly DependencyProperty CreationModeProperty =
            DependencyProperty.Register(nameof(CreationMode), typeof(AddNewComponentDialogCreationMode), typeof(AddNewComponentDialog), new PropertyMetadata(AddNewComponentDialogCreationMode.CreateApplicationOrLibrary));

        /// <summary>
        /// Gets or sets a value that determines whether or not the target combobox is in read-only mode.
        /// </summary>
        public bool SelectedTargetReadOnly
        {
            get { return (bool)GetValue(SelectedTargetReadOnlyProperty); }
            set { SetValue(SelectedTargetReadOnlyProperty, value); }
        }

        /// <summary>
        /// SelectedTargetReadOnly property
        /// </summary>
        public static readonly DependencyProperty SelectedTargetReadOnlyProperty =
            DependencyProperty.Register(nameof(SelectedTargetReadOnly), typeof(bool), typeof(AddNewComponentDialog), new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value that determines whether or not to show the include dependencies option.
        /// </summary>
        public bool ShowIncludeDependencies
        {
            get { return (bool)GetValue(ShowIncludeDependenciesProperty); }
            set { SetValue(ShowIncludeDependenciesProperty, value); }
        }

        /// <summary>
        /// ShowIncludeDependencies property
        /// </summary>
        public static readonly DependencyProperty ShowIncludeDependenciesProperty =
            DependencyProperty.Register(nameof(ShowIncludeDependencies), typeof(bool), typeof(AddNewComponentDialog), new PropertyMetadata(true));

        /// <summary>
        /// Creates an instance of the <see cref="AddNewComponentDialog"/> class.
        /// </summary>
        /// <param name="host">The panel that is showing the dialog.</param>
        /// <param name="options">Configures the dialog.</param>
        /// <param name="onComplete">Called when the dialog is closed.</param>
        public AddNewComponentDialog(ICompositionHost host, AddNewComponentDialogOptions options, Action<AddNewComponentDialogResults> onComplete)
        {
            InitializeComponent();
            // The view model is built before the dependency properties are set and before
            // DataContext is assigned, so bindings resolve against a ready view model.
            _viewModel = new AddNewComponentDialogViewModel(host, options);
            CreationMode = options.CreationMode;
            SelectedTargetReadOnly = options.SelectedTargetReadOnly;
            ShowIncludeDependencies = options.ShowIncludeDependencies;
            DataContext = _viewModel;
            _onComplete = onComplete;

            // The configuration name row is hidden unless multiple configurations are enabled, but
            // its value still flows into the results.
            if (!ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                _configurationName.Visibility = Visibility.Collapsed;
            }

            _componentName.TextChanged += OnTextChangedSelectComponentName;
            Unloaded += AddNewComponentDialogUnloaded;
        }

        private void OnTextChangedSelectComponentName(object sender, TextChangedEventArgs e)
        {
            // The first non-empty text, normally the default name filled in through binding, is
            // selected so typing replaces it; the handler then detaches so later edits are not
            // reselected.
            if (!string.IsNullOrEmpty(_componentName.Text))
            {
                _componentName.Focus();
                _componentName.SelectAll();
                _componentName.TextChanged -= OnTextChangedSelectComponentName; 
            }
        }

        private void AddNewComponentDialogUnloaded(object sender, RoutedEventArgs e)
        {
             // The handler is detached here as well because it stays attached if the name never
             // becomes non-empty.
             _componentName.TextChanged -= OnTextChangedSelectComponentName;
        }

        /// <inheritdoc/>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Closing by any route other than OK (Cancel, Escape or the window's close box) leaves
            // _results null, so results are still built from the current inputs and marked
            // canceled.
            if (_results == null)
            {
                _results = _viewModel.CreateResults();
                _results.Canceled = true;
            }

            // The callback runs exactly once per close, after the base close logic, and always
            // receives non-null results.
            _onComplete?.Invoke(_results);
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            // Results are captured before Close so OnClosed sees them and does not mark the dialog
            // as canceled.
            _results = _viewModel.CreateResults();
            _results.Canceled = false;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
