/*
 * Builds the toolbar for the system document table: selection buttons and tree commands, then,
 * when the project's feature set allows the filter command, a filter text box and an optional
 * filter combo box. UpdateCommands appends to Items in a fixed order, which is the on-screen
 * order. The combo box lists filter option display names and binds its selected value to the table
 * view model's SelectedFilter through a converter that maps between an option and its name.
 * SetCustomTextFilter rebuilds the table filter from the selected option and the typed text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// SystemDocumentSctToolBarViewModel
    /// </summary>
    internal class SystemDocumentSctToolBarViewModel : SctToolBarViewModel
    {
        /// <summary>
        /// DataSource reads through this field on each access, so it follows whatever data source
        /// the table view model currently holds.
        /// </summary>
        private readonly SystemDocumentSctTableViewModel _tableViewModel;
        private SystemDocumentSctDataSource DataSource => _tableViewModel.SystemDocumentSctDataSource;

        /// <summary>
        /// Gets the Filter Combobox.
        /// </summary>
        internal ShellComboBox FilterComboBox { get; private set; }

        /// <summary>
        /// The same SctTableViewModel goes to the base class as TableViewModel and is kept here
        /// with its concrete type, so members below reach the system-document API without a cast.
        /// </summary>
        public SystemDocumentSctToolBarViewModel(SystemDocumentSctEditControl control) : base(control.SctTableViewModel)
        {
            _tableViewModel = control.SctTableViewModel;
        }

        /// <inheritdoc/>
        protected override void UpdateCommands()
        {
            Items.Add(CreateShellButton(SctToolbarCommands.SelectNoneCommand));
            Items.Add(CreateShellButton(SctToolbarCommands.SelectAllCommand));
            Items.Add(CreateShellButton(SctToolbarCommands.SelectInvertCommand));
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
            AddTreebleCommands();
            // Without a feature set, or when it refuses the command, the toolbar ends after the
            // tree commands and no separators or filter controls are added.
            if (ShouldShowFilterCommand())
            {
                Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
                AddFilterControls();
                // CreateFilterComboBox adds its own leading separator and combo box only when
                // there is a choice to make, so it sits after the base filter controls.
                CreateFilterComboBox();
                SetFilterTextBoxBinding();
                Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
            }
        }
        
        private bool ShouldShowFilterCommand()
        {
            // The null-conditional operators on the table view model and Project let a missing
            // project or feature set hide the filter; the data source and definition in the chain
            // are not guarded.
            var featureSet = _tableViewModel?.SystemDocumentSctDataSource.SystemDiagramDefinition.ReferencingEnvoy.Project?.FeatureSet;
            // CanExecuteCommand requires a ref flag; its value after the call is ignored and only
            // the returned bool decides.
            bool handled = false;
            return featureSet != null && featureSet.CanExecuteCommand(SctFilterCommandHelper.SctFilterToolBarCommand, null, null, null, ref handled);
        }

        private void CreateFilterComboBox()
        {
            // Skip(1).Any() is true only for two or more options; with zero or one option there is
            // nothing to choose, so no combo box or separator is added and FilterComboBox is not
            // assigned.
            if (DataSource.FilterOptions.Skip(1).Any())
            {
                FilterComboBox = new ShellComboBox
                {
                    ItemsSource = DataSource.FilterOptions.Select(f => f.DisplayName),
                    Margin = new Thickness(0, 5, 0, 5),
                    MinWidth = 80,
                    HorizontalAlignment = HorizontalAlignment.Left
                };

                CommonRenderProperties.SetControlDesign(FilterComboBox, ControlDesignConstants.ShellTransparentComboBoxControlDesign);
                ColorTable.SetPalette(FilterComboBox, ControlDesignConstants.DefaultRightRailColorTable);

                // ItemsSource holds display names, so the converter turns the bound option into
                // its name and, on the way back, looks the option up by name, using the table view
                // model passed as the converter parameter.
                var selectedFilterBinding = new Binding("SelectedFilter")
                {
                    Source = TableViewModel,
                    Converter = new SystemDocumentSctFilterOptionToNameConverter(),
                    ConverterParameter = _tableViewModel
                };
                FilterComboBox.SetBinding(Selector.SelectedValueProperty, selectedFilterBinding);

                Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
                Items.Add(FilterComboBox);
            }
        }

        private void SetFilterTextBoxBinding()
        {
            // TwoWay lets typing update FilterText and lets changes to FilterText in the view
            // model show in the box.
            var textBoxTextBinding = new Binding("FilterText")
            {
                Source = TableViewModel,
                Mode = BindingMode.TwoWay
            };
            FilterTextBox.SetBinding(System.Windows.Controls.TextBox.TextProperty, textBoxTextBinding);
        }
        
        private SystemDocumentSctTableViewModel SystemDocumentSctTableViewModel => (SystemDocumentSctTableViewModel)TableViewModel;

        /// <inheritdoc/>
        public override void ClearFilters()
        {
            base.ClearFilters();
            // After the base clearing, the selected filter is reset to the data source's show-all
            // option, which the combo box binding then displays by name.
            _tableViewModel.SelectedFilter = DataSource.ShowAllFilterOption;
        }

        /// <inheritdoc/>
        protected override void SetCustomTextFilter()
        {
            // Existing filters are cleared first so each call replaces the previous text filter
            // instead of stacking a new one on it; one description built from the selected option
            // and the text is then applied.
            _tableViewModel.ClearFilters();
            _tableViewModel.AddFilterDescriptionWithText(DataSource.SelectedFilterOption.FilterDescription, FilterTextBox.Text);
            _tableViewModel.Filter();
        }

        private class SystemDocumentSctFilterOptionToNameConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // A null or non-option value gives null, so the combo box shows no selection.
                return (value as SystemDocumentSctFilterOption)?.DisplayName;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The parameter must be the table view model; any other type throws at the cast,
                // and a null parameter throws when its data source is read.
                var dataSource = ((SystemDocumentSctTableViewModel)parameter).SystemDocumentSctDataSource;
                var displayName = value as string;
                // A null display name maps back to null; otherwise the option is found by its name
                // in the current data source.
                return displayName == null ? null : SystemDocumentSctFilterOption.GetFilterOptionByDisplayName(dataSource, displayName);
            }
        }
    }
}
