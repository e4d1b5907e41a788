using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// This view model represents the toolbar for the SCT table created in the UI layer.
    /// Including this toolbar SCT table provides common functionality such as filtering and
    /// copy/paste.
    /// </summary>
    public class SelectPackagesTableToolBarViewModel : SctToolBarViewModel
    {
        #region Public Properties

        public ShellCheckBox ShowHiddenPackagesCheckBox { get; private set; }

        #endregion Public Properties

        #region Private Fields

        private readonly PackageTableViewModel _tableViewModel;

        // Unique identifier for processes to locate the command in its service directory.
        private readonly string _uniqueIdPrefix = "NI.SelectPackagesTableToolBarViewModel:";

        #endregion Private Fields

        #region Constructors

        public SelectPackagesTableToolBarViewModel(PackageTableViewModel packageTableViewModel)
            : base(packageTableViewModel)
        {
            _tableViewModel = packageTableViewModel;
        }

        #endregion Constructors

        #region Command Implementation

        protected override void UpdateCommands()
        {
            // Filter controls must exist before they are aligned and before FilterTextBox is
            // resized.
            AddFilterControls();

            // swap the column orders - make filter text box nearest the edge of the stationary columns
            foreach (FrameworkElement itemElement in Items)
            {
                // Right alignment of every item so far reverses their visual order, putting the
                // filter box nearest the edge.
                itemElement.HorizontalAlignment = HorizontalAlignment.Right;
            }

            IncreaseWidthAndAddRightMarginToFilterTextBox();
            // The checkbox is added after the alignment loop, so it stays left-aligned.
            CreateShowHiddenPackagesCheckBox();
            // Runs after the checkbox exists, because the hidden-package filter reads its state.
            ApplyCustomFilter();
        }

        private void IncreaseWidthAndAddRightMarginToFilterTextBox()
        {
            // The width grows by 100 on top of whatever the base control set.
            FilterTextBox.Width += 100;
            var margin = FilterTextBox.Margin;
            margin.Right = 5;
            FilterTextBox.Margin = margin;
        }

        #endregion Command Implementation

        #region Table Filtering Methods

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
                PackageTableDataSource.CategoryColumnDescriptor.Column,
            };
        }

        internal void ApplyCustomFilter()
        {
            // Filters are rebuilt from scratch each time, so the text filter and hidden-package
            // filter are always applied together without piling up.
            _tableViewModel.ClearFilters();
            _tableViewModel.AddFilterDescription(new FilterDescription(FilterView, null));
            SctFilterCommandHelper.SetCustomTextFilter(_tableViewModel, FilterTextBox.Text, FilterColumns());
            _tableViewModel.Filter();
        }

        /// <summary>
        /// Creates the Show Hidden Packages check box view on the tool bar
        /// </summary>
        private void CreateShowHiddenPackagesCheckBox()
        {
            // The checkbox command only re-runs the filter; the filter reads IsChecked directly.
            var showHiddenPackagesCommand = new ShellRelayCommand(HandleApplyCustomFilter)
            {
                UniqueId = _uniqueIdPrefix + nameof(CreateShowHiddenPackagesCheckBox),
                LabelTitle = LocalizedStrings.SelectPackagesDialog_ShowHiddenPackagesCheckBox,
            };

            ShowHiddenPackagesCheckBox = new ShellCheckBox
            {
                HorizontalAlignment = HorizontalAlignment.Left,
                Command = showHiddenPackagesCommand,
                /* We do not want the native context menu to show up when we right click on the checkbox.*/
                CommandParameter = new SctCommandParameter(TableViewModel),
                ToolTip = showHiddenPackagesCommand.LabelTitle,
                IsChecked = false,
                Margin = new Thickness(5, 5, 5, 5),
            };

            // Add the show hidden packages check box to the toolbar.
            Items.Add(ShowHiddenPackagesCheckBox);
            Items.Add(CreateVerticalSeparator(HorizontalAlignment.Left));
        }

        private void HandleApplyCustomFilter(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ApplyCustomFilter();
        }

        private bool FilterView(object packageObject)
        {
            // Rows that are not package rows pass through unfiltered.
            var rowContent = packageObject as PackageTableRowContent;
            return FilterByUserVisible(rowContent);
        }

        private bool FilterByUserVisible(PackageTableRowContent row)
        {
            return row == null || 
                   !ShowOnlyUserVisible || 
                   row.AssociatedPackage.IsUserVisible();
        }

        /// <summary>
        /// IsChecked.Value throws if the checkbox is unset, and fails before the checkbox is
        /// created; it starts as false.
        /// </summary>
        private bool ShowOnlyUserVisible => !ShowHiddenPackagesCheckBox.IsChecked.Value;

        #endregion Table Filtering Methods
    }
}
