/*
 * Builds the SCT toolbar: selection buttons, then the tree commands, then filter controls when the
 * project's feature set allows the filter command. The filter text box is bound two-way to
 * FilterText on SctViewModel. A filter combo box, added only when there are at least two filter
 * options, binds its selected value to SelectedFilter through a converter that maps options to
 * display names and back. SetCustomTextFilter rebuilds the table's filter from the selected option
 * and the typed text, and ClearFilters returns the selection to the show-all option.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Controls.Tables;
    using NationalInstruments.Controls.Tables.View;
    using NationalInstruments.Core;
    using NationalInstruments.Restricted.SystemDiagram.Design;
    using NationalInstruments.Shell;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SystemDiagram.SourceModel;
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    /// <summary>
    /// Tool Bar for the SCT.
    /// </summary>
    internal sealed class SystemDocumentSctToolBarViewModel : SctToolBarViewModel
    {
        /// <summary>
        /// The table that this toolbar is hosting for.
        /// </summary>
        private readonly SystemDocumentSctTableViewModel _tableViewModel;

        /// <summary>
        /// Filter ComboBox.
        /// </summary>
        internal ShellComboBox FilterComboBox { get; private set; }

        /// <summary>
        /// Read through the table view model on each access, so it always reflects that table's
        /// current data source.
        /// </summary>
        private SystemDocumentSctDataSource DataSource => _tableViewModel.SystemDocumentSctDataSource;

      /// <summary>
      /// Initializes a new instance of the <see cref="SystemDocumentSctToolBarViewModel"/> class.
      /// </summary>
      /// <param name="control">The control this tool bar is hosted for.</param>
      public SystemDocumentSctToolBarViewModel(SystemDocumentSctEditControl control)
        : base(control.SctTableViewModel)
      {
        // Keeps the same table view model handed to the base, so the filter methods can reach its
        // data source and filter API.
        _tableViewModel = control.SctTableViewModel;
      }

      /// <summary>
        /// Updates the list of commands.
        /// </summary>
        protected override void UpdateCommands()
        {
            // Items appear in the order they are added: the three selection buttons, a separator,
            // then the tree commands.
            Items.Add(CreateShellButton(SctSelectionCommands.SelectNoneCommand));
            Items.Add(CreateShellButton(SctSelectionCommands.SelectAllCommand));
            Items.Add(CreateShellButton(SctSelectionCommands.SelectInvertCommand));
            Items.Add(CreateVerticalSeparator());

            AddTreebleCommands();

            // When the feature set denies the filter command, no filter controls are added,
            // FilterComboBox stays null and the text box binding is not set.
            if (ShouldShowFilterCommand())
            {
                Items.Add(CreateVerticalSeparator());
                AddFilterControls();
                CreateFilterComboBox();
                SetFilterTextBoxBinding();
                Items.Add(CreateVerticalSeparator());
            }
        }

        private bool ShouldShowFilterCommand()
        {
            IApplicationFeatureSet featureSet = _tableViewModel?.SystemDocumentSctDataSource.SystemDiagramDefinition.ReferencingEnvoy.Project?.FeatureSet;
            bool performCommand = false;
            // performCommand is only an out slot required by the call; its value is ignored and
            // only the returned flag decides.
            return featureSet != null && featureSet.CanExecuteCommand(SctFilterCommandHelper.SctFilterToolBarCommand, null, null, null, ref performCommand);
        }

        private void CreateFilterComboBox()
        {
            // Skip(1).Any() is true only for two or more options, so a single option (or none)
            // gets no combo box and FilterComboBox stays null.
            if (DataSource.FilterOptions.Skip(1).Any())
            {
                var filterCombobox = new ShellComboBox();
                // The combo box holds display-name strings rather than option objects, which is
                // why the selection binding needs a converter.
                filterCombobox.ItemsSource = DataSource.FilterOptions.Select(f => f.DisplayName);
                filterCombobox.Margin = new Thickness(0.0, 5.0, 0.0, 5.0);
                filterCombobox.MinWidth = 80;
                filterCombobox.HorizontalAlignment = HorizontalAlignment.Left;

                FilterComboBox = filterCombobox;

                // Shell tool bar uses shell dark theme, but view combo box should use light theme
                CommonRenderProperties.SetControlDesign(FilterComboBox, ControlDesignConstants.ShellTransparentComboBoxControlDesign);
                ColorTable.SetPalette(FilterComboBox, ControlDesignConstants.DefaultRightRailColorTable);

                // Convert turns the selected option into its DisplayName for the combo box;
                // ConvertBack uses ConverterParameter to look the chosen name up in this table's
                // data source.
                var binding = new Binding("SelectedFilter")
                {
                    Source = SctViewModel,
                    Converter = new SystemDocumentSctFilterOptionToNameConverter(),
                    ConverterParameter = _tableViewModel
                };

                FilterComboBox.SetBinding(Selector.SelectedValueProperty, binding);

                // This separator is added only together with the combo box, so tables with fewer
                // than two options get no extra separator.
                Items.Add(CreateVerticalSeparator());
                Items.Add(filterCombobox);
            }
        }

        private void SetFilterTextBoxBinding()
        {
            // TwoWay lets typed text update FilterText and lets changes to FilterText, such as
            // clearing it, show up in the box.
            var binding = new Binding("FilterText")
            {
                Source = SctViewModel,
                Mode = BindingMode.TwoWay
            };

            FilterTextBox.SetBinding(TextBox.TextProperty, binding);
        }

        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => (SystemDocumentSctTableViewModel)SctViewModel;

        public override void ClearFilters()
        {
            base.ClearFilters();
            // After the base clears the filters, the selection is reset to the show-all option so
            // the selected filter matches the cleared state.
            _tableViewModel.SelectedFilter = DataSource.ShowAllFilterOption;
        }

        protected override void SetCustomTextFilter()
        {
            // Clearing first keeps descriptions from piling up when this runs repeatedly; then one
            // description combining the selected option with the text is added and applied.
            _tableViewModel.ClearFilters();
            _tableViewModel.AddFilterDescriptionWithText(DataSource.SelectedFilterOption.FilterDescription, FilterTextBox.Text);
            _tableViewModel.Filter();
        }

        private sealed class SystemDocumentSctFilterOptionToNameConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Anything that is not a filter option, including null, yields null, leaving the
                // combo box with no selection.
                return (value as SystemDocumentSctFilterOption)?.DisplayName;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The converter parameter must be a SystemDocumentSctTableViewModel, since it is
                // cast directly to reach the data source.
                SystemDocumentSctDataSource dataSource = ((SystemDocumentSctTableViewModel)parameter).SystemDocumentSctDataSource;

                // A null or non-string value maps back to null; otherwise the option is found by
                // its display name.
                return (value as string) == null ? 
                    null : 
                    NationalInstruments.SystemDiagram.SourceModel.SystemDocumentSctFilterOption.GetFilterOptionByDisplayName(dataSource, (string)value);
            }
        }
    }
}
