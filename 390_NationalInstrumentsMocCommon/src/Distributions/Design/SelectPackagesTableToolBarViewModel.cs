/*
 * Builds the toolbar over the package table: a filter text box, a checkbox for showing hidden
 * packages and a separator. It also keeps a single combined filter on the table. Whenever the
 * commands are rebuilt, the text changes or the checkbox is toggled, ApplyCustomFilter clears the
 * table's filters and adds a visibility filter and a text filter over display name, maintainer,
 * version and category, then filters again. The checkbox has to exist before that first filter
 * runs, because the visibility filter reads its checked state.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class SelectPackagesTableToolBarViewModel : SctToolBarViewModel
    {
        private readonly PackageTableViewModel _tableViewModel;
        /// <summary>
        /// Prefixed to the checkbox command's UniqueId so that it is distinct from ids used by
        /// other toolbars.
        /// </summary>
        private readonly string _uniqueIdPrefix = "NI.SelectPackagesTableToolBarViewModel:";

        public ShellCheckBox ShowHiddenPackagesCheckBox { get; private set; }

        public SelectPackagesTableToolBarViewModel(PackageTableViewModel packageTableViewModel)
            : base(packageTableViewModel)
        {
            _tableViewModel = packageTableViewModel;
        }

        protected override void UpdateCommands()
        {
            AddFilterControls();

            // Only the items present at this point are right-aligned. The checkbox and separator
            // are added afterwards with left alignment, so they keep it.
            foreach (var item in Items)
            {
                item.HorizontalAlignment = HorizontalAlignment.Right;
            }
            IncreaseWidthAndAddRightMarginToFilterTextBox();
            // Must run before ApplyCustomFilter, because FilterView reads
            // ShowHiddenPackagesCheckBox and would otherwise dereference null.
            CreateShowHiddenPackagesCheckBox();
            ApplyCustomFilter();
        }

        private void IncreaseWidthAndAddRightMarginToFilterTextBox()
        {
            // Adds 100 to whatever width the base toolbar gave the box.
            FilterTextBox.Width += 100;

            var margin = FilterTextBox.Margin;
            margin.Right = 5;
            FilterTextBox.Margin = margin;
        }

        protected override void SetCustomTextFilter()
        {
            ApplyCustomFilter();
        }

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
            // keeping behaviors from using the filters added by the toolbar
            _tableViewModel.ClearFilters();

            // Added again on every call because ClearFilters has just removed it.
            _tableViewModel.AddFilterDescription(new FilterDescription(item => FilterView(item), null));

            // filter according to the textbox input
            SctFilterCommandHelper.SetCustomTextFilter(_tableViewModel, FilterTextBox.Text, FilterColumns());

            // Filters are only collected up to this point; the table is re-evaluated here, once.
            _tableViewModel.Filter();
        }

        private void CreateShowHiddenPackagesCheckBox()
        {
            // Toggling the checkbox runs the same full filter rebuild as editing the text.
            var checkboxCommand = new ShellRelayCommand(
                HandleApplyCustomFilter)
            {
                UniqueId = _uniqueIdPrefix + "CreateShowHiddenPackagesCheckBox",
                LabelTitle = LocalizedStrings.SelectPackagesDialog_ShowHiddenPackagesCheckBox
            };

            ShowHiddenPackagesCheckBox = new ShellCheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Command = checkboxCommand,
                CommandParameter = new SctCommandParameter(SctViewModel),
                ToolTip = checkboxCommand.LabelTitle,
                IsChecked = false,
                Margin = new Thickness(5)
            };

            Items.Add(ShowHiddenPackagesCheckBox);
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
        }

        private void HandleApplyCustomFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ApplyCustomFilter();
        }

        private bool FilterView(object packageObject)
        {
            // Items that are not PackageTableRowContent become null, and FilterByUserVisible keeps
            // them.
            var packageRow = packageObject as PackageTableRowContent;
            return FilterByUserVisible(packageRow);
        }

        private bool FilterByUserVisible(PackageTableRowContent row)
        {
            // A row is kept if it is not a package row, if hidden packages are being shown, or if
            // its package is user visible; hidden packages are dropped only while the box is
            // unchecked.
            return row == null || !ShowOnlyUserVisible || NipkgHelpers.IsUserVisible(row.AssociatedPackage);
        }

        /// <summary>
        /// The checkbox starts unchecked, so by default only user-visible packages are listed.
        /// </summary>
        private bool ShowOnlyUserVisible => !ShowHiddenPackagesCheckBox.IsChecked.Value;
    }
}
