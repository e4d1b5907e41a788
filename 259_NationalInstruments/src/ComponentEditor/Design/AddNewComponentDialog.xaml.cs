/*
 * Shows a dialog for the settings of a new component and hands the settings back through a
 * callback. The constructor builds a view model from the options and makes it the DataContext. It
 * copies the creation mode, the target read-only flag and the include-dependencies flag into
 * dependency properties so XAML can bind to them. Confirm, Cancel and the title-bar close all end
 * in OnClosed, which passes one results object to the callback, with Canceled telling them apart.
 * The two converters turn the creation mode into a title string and into a Visibility.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.Shell;


namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// A dialog window that contains fields for defining the properties for the creation of a new component.
    /// </summary>
    public partial class AddNewComponentDialog : BaseWindow
    {
        /// <summary>
        /// Called from OnClosed when the window closes, with either the confirmed or the canceled
        /// results; if it is null, results are still built but go nowhere.
        /// </summary>
        private readonly Action<AddNewComponentDialogResults> _onComplete;
        private readonly AddNewComponentDialogViewModel _viewModel;
        /// <summary>
        /// Stays null until OnConfirm sets it, so OnClosed can tell a confirmed close from any
        /// other close.
        /// </summary>
        private AddNewComponentDialogResults _results;

        /// <summary>
        /// CreationMode dependency property used for XAML Binding.
        /// </summary>
        public static readonly DependencyProperty CreationModeProperty = DependencyProperty.Register(nameof(CreationMode),
            typeof(AddNewComponentDialogCreationMode), typeof(AddNewComponentDialog), new PropertyMetadata(AddNewComponentDialogCreationMode.CreateApplicationOrLibrary));

        /// <summary>
        /// SelectedTargetReadOnly dependency property specifying that the target could not be changed.
        /// </summary>
        public static readonly DependencyProperty SelectedTargetReadOnlyProperty = DependencyProperty.Register(nameof(SelectedTargetReadOnly),
            typeof(bool), typeof(AddNewComponentDialog), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to true; the constructor overwrites it from the options.
        /// </summary>
        public static readonly DependencyProperty ShowIncludeDependenciesProperty = DependencyProperty.Register(nameof(ShowIncludeDependencies),
            typeof(bool), typeof(AddNewComponentDialog), new PropertyMetadata(true));

        public bool ShowIncludeDependencies
        {
            get { return (bool)GetValue(ShowIncludeDependenciesProperty); }
            set { SetValue(ShowIncludeDependenciesProperty, value); }
        }

        /// <summary>
        /// Indicate creation mode for this dialog. 
        /// </summary>
        public AddNewComponentDialogCreationMode CreationMode
        {
            get { return (AddNewComponentDialogCreationMode)GetValue(CreationModeProperty); }
            set { SetValue(CreationModeProperty, value); }
        }

        public bool SelectedTargetReadOnly
        {
            get { return (bool)GetValue(SelectedTargetReadOnlyProperty); }
            set { SetValue(SelectedTargetReadOnlyProperty, value); }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public AddNewComponentDialog(ICompositionHost host, AddNewComponentDialogOptions options,
                                     Action<AddNewComponentDialogResults> onComplete)
        {
            // Must run first, because it creates the named elements (_componentName,
            // _configurationName, _selectedTarget) that the lines below use.
            InitializeComponent();
            _viewModel = new AddNewComponentDialogViewModel(host, options);
            // These values are copied onto the window rather than read from the view model, so
            // bindings against the window itself can see them.
            CreationMode = options.CreationMode;
            SelectedTargetReadOnly = options.SelectedTargetReadOnly;
            ShowIncludeDependencies = options.ShowIncludeDependencies;
            DataContext = _viewModel;
            _onComplete = onComplete;

            // With the multiple-configurations toggle off, the configuration name field is
            // collapsed and never shown.
            if (!NationalInstruments.FeatureToggles.ComponentEditorFeatureToggles.IsMultipleComponentConfigurationsEnabled)
            {
                _configurationName.Visibility = Visibility.Collapsed;
            }

            if (NationalInstruments.FeatureToggles.PlatformFrameworkFeatureToggles.IsNewTargetSelectorEnabled)
            {
                // The combo box takes its style from application resources, looked up by the
                // target selector key.
                _selectedTarget.Style = (Style)Application.Current.TryFindResource(TargetSelectorFactory.TargetSelectorComboBoxStyleKey);
            }

            // Waits for the first non-empty name, which can arrive after construction, so it can
            // be focused and selected; Unloaded detaches the handler in case no name ever arrives.
            _componentName.TextChanged += OnTextChangedSelectComponentName;
            Unloaded += AddNewComponentDialogUnloaded;
        }

        /// <summary>
        /// Select the name of component when starting the dialog.
        /// And disables the TextChanged event.
        /// </summary>
        private void OnTextChangedSelectComponentName(object sender, TextChangedEventArgs e)
        {
            // Empty text is ignored, so the handler stays attached until a real name appears.
            if (!string.IsNullOrEmpty(_componentName.Text))
            {
                _componentName.Focus();
                _componentName.SelectAll();
                // Detaching here stops later typing from reselecting the whole name on every
                // keystroke.
                _componentName.TextChanged -= OnTextChangedSelectComponentName;
            }
        }

        private void AddNewComponentDialogUnloaded(object sender, RoutedEventArgs e)
        {
            _componentName.TextChanged -= OnTextChangedSelectComponentName;
        }

        /// <inheritdoc />
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // This check is for the case when they hit the 'x'
            if (_results == null)
            {
                // Cancel and the title-bar close both reach here with _results null. The results
                // are still built from the current view model, so the callback sees the entered
                // values with Canceled set to true.
                _results = _viewModel.CreateResults();
                _results.Canceled = true;
            }

            // Runs after base.OnClosed, once per close, on every close route.
            _onComplete?.Invoke(_results);
        }

        private void OnConfirm(object sender, RoutedEventArgs e)
        {
            // The results must be set before Close, because OnClosed treats null results as a
            // cancel.
            _results = _viewModel.CreateResults();
            _results.Canceled = false;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            // Only closes; OnClosed builds the canceled results.
            Close();
        }
    }

    /// <summary>
    /// ValueConvert a <see cref="AddNewComponentDialogCreationMode"/> to a string.
    /// </summary>
    public class AddNewComponentDialogCreationModeToDisplayStringConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be an AddNewComponentDialogCreationMode; null or any other type makes
            // the cast throw.
            var viewModelValue = (AddNewComponentDialogCreationMode)value;
            switch (viewModelValue)
            {
                case AddNewComponentDialogCreationMode.CreateApplication:
                    return Resources.LocalizedStrings.AddNewComponentDialog_TitleCreateApplication;
                case AddNewComponentDialogCreationMode.CreateLibrary:
                    return Resources.LocalizedStrings.AddNewComponentDialog_TitleCreateLibrary;
                // CreateApplicationOrLibrary, and any mode not listed above, gets the combined
                // title.
                default:
                    return Resources.LocalizedStrings.AddNewComponentDialog_TitleCreateApplicationOrLibrary;
            }
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverses Convert by comparing against the same localized titles; any unmatched text
            // maps back to CreateApplicationOrLibrary. For example, text equal to the library
            // title returns CreateLibrary.
            var dialogTitle = (string)value;
            if (dialogTitle.Equals(Resources.LocalizedStrings.AddNewComponentDialog_TitleCreateApplication))
            {
                return AddNewComponentDialogCreationMode.CreateApplication;
            }
            if (dialogTitle.Equals(Resources.LocalizedStrings.AddNewComponentDialog_TitleCreateLibrary))
            {
                return AddNewComponentDialogCreationMode.CreateLibrary;
            }
            return AddNewComponentDialogCreationMode.CreateApplicationOrLibrary;
        }
    }

    /// <summary>
    /// ValueConvert a <see cref="AddNewComponentDialogCreationMode"/> to a Visibility.
    /// </summary>
    public class AddNewComponentDialogCreationModeToVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var creationMode = (AddNewComponentDialogCreationMode)value;
            switch (creationMode)
            {
                // When the mode fixes one kind, the bound element is collapsed; the combined mode
                // and any unlisted mode show it.
                case AddNewComponentDialogCreationMode.CreateApplication:
                case AddNewComponentDialogCreationMode.CreateLibrary:
                    return Visibility.Collapsed;
                case AddNewComponentDialogCreationMode.CreateApplicationOrLibrary:
                default:
                    return Visibility.Visible;
            }
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way only, so there is no reverse conversion.
            throw new NotSupportedException();
        }
    }
}
