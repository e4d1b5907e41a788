/*
 * Builds the toolbar above the package table, with a text filter box and a checkbox that controls
 * whether hidden packages are shown. UpdateCommands adds the filter controls and right-aligns
 * them, widens the text box, adds the checkbox with a separator, and then applies the filter. Text
 * changes and checkbox clicks both end in ApplyCustomFilter, which rebuilds the table's filters
 * from scratch. It first adds a view filter that drops rows whose package isn't user visible while
 * the box is unchecked. It then adds the text filter over name, maintainer, version and category.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Windows;
using static NationalInstruments.ComponentEditor.Resources.LocalizedStrings;
using ColumnDescriptor = NationalInstruments.Controls.Tables.Model.ColumnDescriptor;
using IDataColumn = NationalInstruments.Controls.Tables.Model.IDataColumn;
using FilterDescription = NationalInstruments.Controls.Tables.Model.FilterDescription;
using TableViewModel = NationalInstruments.Controls.Tables.ViewModel.TableViewModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The ToolBarViewModel class for the SelectPackages SCT
    /// </summary>
    public class SelectPackagesTableToolBarViewModel : SctToolBarViewModel
    {
        readonly PackageTableViewModel _tableViewModel;
        /// <summary>
        /// Indicates if we need to show only user visible package
        /// </summary>
        public ShellCheckBox ShowHiddenPackagesCheckBox { get; private set; }
        readonly string _uniqueIdPrefix = "NI.SelectPackagesTableToolBarViewModel:";

        /// <inheritdoc/>
        public SelectPackagesTableToolBarViewModel(PackageTableViewModel packageTableViewModel) : 
            base (packageTableViewModel)
        {
            _tableViewModel = packageTableViewModel; 
        }

        /// <inheritdoc/>
        protected override void UpdateCommands()
        {
            AddFilterControls();
            // Only the items present so far, the filter controls, are right-aligned; the checkbox
            // added below sets its own left alignment.
            foreach (var item in Items)
            {
                item.HorizontalAlignment = HorizontalAlignment.Right;
            }

            IncreaseWidthAndAddRightMarginToFilterTextBox();
            // The checkbox must exist before ApplyCustomFilter runs, because the view filter reads
            // its IsChecked state.
            CreateShowHiddenPackagesCheckBox();
            ApplyCustomFilter();
        }

        void IncreaseWidthAndAddRightMarginToFilterTextBox()
        {
            // The width grows by 100 from its current value, e.g. 150 becomes 250.
            FilterTextBox.Width += 100;
            var margin = FilterTextBox.Margin;
            margin.Right = 5;
            FilterTextBox.Margin = margin;
        }

        /// <inheritdoc/>
        protected override void SetCustomTextFilter()
        {
            ApplyCustomFilter();
        }

        /// <inheritdoc/>
        protected override IEnumerable<IDataColumn> FilterColumns()
        {
            return new List<IDataColumn>
            {
                PackageTableDataSource.DisplayNameColumnDescriptor.Column,
                PackageTableDataSource.MaintainerNameColumnDescriptor.Column,
                PackageTableDataSource.PackageVersionColumnDescriptor.Column,
                PackageTableDataSource.CategoryColumnDescriptor.Column
            };
        }

        internal void ApplyCustomFilter()
        {
            // Clearing first keeps filters from earlier calls from stacking. Both filters are then
            // added afresh and applied in a single Filter call.
            _tableViewModel.ClearFilters();
            _tableViewModel.AddFilterDescription(new FilterDescription(FilterView));
            SctFilterCommandHelper.SetCustomTextFilter(_tableViewModel, FilterTextBox.Text, FilterColumns());
            _tableViewModel.Filter();
        }

        void CreateShowHiddenPackagesCheckBox()
        {
            var handleApplyCustomFilterCommand = new ShellRelayCommand(HandleApplyCustomFilter)
            {
                UniqueId = _uniqueIdPrefix + "CreateShowHiddenPackagesCheckBox",
                LabelTitle = SelectPackagesDialog_ShowHiddenPackagesCheckBox
            };

            // IsChecked starts false, so hidden packages are filtered out until the user checks
            // the box; clicking runs the command, which reapplies the filter.
            var showHiddenPackagesCheckBox = new ShellCheckBox
            {
                Command = handleApplyCustomFilterCommand,
                CommandParameter = new SctCommandParameter(TableViewModel),
                ToolTip = handleApplyCustomFilterCommand.LabelTitle,
                IsChecked = false,
                HorizontalAlignment = HorizontalAlignment.Left,
                Margin = new Thickness(5, 5, 5, 5)
            };

            ShowHiddenPackagesCheckBox = showHiddenPackagesCheckBox;
            Items.Add(ShowHiddenPackagesCheckBox);
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
        }

        void HandleApplyCustomFilter(
            ICommandParameter parameter,
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            ApplyCustomFilter();
        }

        bool FilterView(object packageObject)
        {
            var row = (packageObject as PackageTableRowContent);
            return FilterByUserVisible(row);
        }

        bool FilterByUserVisible(PackageTableRowContent row)
        {
            // Rows that aren't PackageTableRowContent are kept. Any other row passes when hidden
            // packages are shown or when its package is user visible.
            return (row == null) || !ShowOnlyUserVisible || ComponentEditor.PackageBuilder.
                NipkgHelpers.IsUserVisible(row.AssociatedPackage);
        }

        /// <summary>
        /// An unchecked box means only user-visible packages pass the view filter.
        /// </summary>
        bool ShowOnlyUserVisible => !ShowHiddenPackagesCheckBox.IsChecked.Value;
    }
}
