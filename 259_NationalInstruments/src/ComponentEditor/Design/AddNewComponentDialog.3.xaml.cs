using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Utilities;
using System;
using System.Windows;

namespace NationalInstruments.ComponentEditor.Design
{
    public partial class AddNewComponentDialog : BaseWindow
    {
        readonly Action<AddNewComponentDialogResults> _onComplete;
        readonly AddNewComponentDialogViewModel _viewModel;
        AddNewComponentDialogResults _results;

        /// <summary>
        /// Identifies the CreationMode dependency property.
        /// </summary>
        public static readonly DependencyProperty CreationModeProperty =
            DependencyProperty.Register(
                "CreationMode",
                typeof(AddNewComponentDialogCreationMode),
                typeof(AddNewComponentDialog),
                new PropertyMetadata(AddNewComponentDialogCreationMode.CreateApplicationOrLibrary));

        /// <summary>
        /// Gets or sets the CreationMode property. This dependency property 
        /// indicates the mode to be used during the creation of a component configuration.
        /// </summary>
        public AddNewComponentDialogCreationMode CreationMode
        {
            get { return (AddNewComponentDialogCreationMode)GetValue(CreationModeProperty); }
            set { SetValue(CreationModeProperty, value); }
        }

        /// <summary>
        /// Identifies the SelectedTargetReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedTargetReadOnlyProperty =
            DependencyProperty.Register(
                "SelectedTargetReadOnly",
                typeof(bool),
                typeof(AddNewComponentDialog),
                new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets the SelectedTargetReadOnly property. This dependency property 
        /// indicates whether the user can change the target during the creation of a component configuration.
        /// </summary>
        public bool SelectedTargetReadOnly
        {
            get { return (bool)GetValue(SelectedTargetReadOnlyProperty); }
            set { SetValue(SelectedTargetReadOnlyProperty, value); }
        }

        /// <summary>
        /// Identifies the ShowIncludeDependencies dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowIncludeDependenciesProperty =
            DependencyProperty.Register(
                "ShowIncludeDependencies",
                typeof(bool),
                typeof(AddNewComponentDialog),
                new PropertyMetadata(true));

        /// <summary>
        /// Gets or sets the ShowIncludeDependenciesProperty property. This dependency property 
        /// indicates whether including dependencies is an option to user.
        /// </summary>
        public bool ShowIncludeDependencies
        {
            get { return (bool)GetValue(ShowIncludeDependenciesProperty); }
            set { SetValue(ShowIncludeDependenciesProperty, value); }
        }

        /// <summary>
        /// Creates a new instance of <see name="AddNewComponentDialog"/>.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="options">Configuration values the dialog will use to start.</param>
        /// <param name="onComplete">The delegate to run when the dialog is closed with the results of the dialog.</param>
        public AddNewComponentDialog(ICompositionHost host, AddNewComponentDialogOptions options, Action<AddNewComponentDialogResults> onComplete)
        {
            // Focuses the name box and selects its text on load, so typing replaces the proposed
            // default name.
            Loaded += OnLoadedSelectComponentName;

            InitializeComponent();
            _viewModel = new AddNewComponentDialogViewModel(host, options);

            // These are window properties because the XAML reaches CreationMode and
            // ShowIncludeDependencies through a RelativeSource on the window, not through the
            // DataContext.
            CreationMode = options.CreationMode;
            SelectedTargetReadOnly = options.SelectedTargetReadOnly;
            ShowIncludeDependencies = options.ShowIncludeDependencies;

            // The DataContext is set after the view model has finished its constructor refreshes,
            // so the first binding pass reads complete choices and selections.
            DataContext = _viewModel;
            _onComplete = onComplete;

            // Only the row is hidden. The view model still checks DefaultConfigurationName and
            // still returns it in the results.
            if (!FeatureToggles.ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                _configurationName.Visibility = Visibility.Collapsed;
            }
        }

        private void OnLoadedSelectComponentName(object sender, RoutedEventArgs e)
        {
            _componentName.Focus();
            _componentName.SelectAll();
        }

        /// <summary>
        /// This runs for every way the window closes: OK, Cancel, Escape or the title bar. When
        /// OnConfirm has not stored results, the current state is returned marked as canceled.
        /// _onComplete always gets a non-null result.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (_results == null)
            {
                _results = _viewModel.CreateResults();
                _results.Canceled = true;
            }

            _onComplete?.Invoke(_results);
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            // Results are stored before Close, so OnClosed finds them set and leaves Canceled
            // false.
            _results = _viewModel.CreateResults();
            _results.Canceled = false;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // OnClosed supplies the canceled results.
            Close();
        }
    }
}
