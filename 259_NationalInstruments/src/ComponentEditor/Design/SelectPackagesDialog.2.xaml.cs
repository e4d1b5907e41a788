/*
 * Dialog that lets the user pick packages to add, with some packages forced to be chosen. The
 * constructor builds the table data source, its view model and a toolbar view model before the
 * XAML loads. OnInitialized binds them to the controls and sorts the first group. The Add and
 * Cancel handlers only set or leave the results and close the window. OnClosed then reports the
 * results once through the callback given to the constructor.
 */
using NationalInstruments.Controls.Tables.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for SelectPackagesDialog.xaml
    /// </summary>
    public partial class SelectPackagesDialog : BaseWindow
    {
        #region Private Fields

        private readonly SelectPackagesTableViewModel _tableViewModel;
        private readonly SelectPackagesTableToolBarViewModel _tableToolBarViewModel;
        private readonly Action<SelectPackagesDialogResults> _onComplete;
        private SelectPackagesDialogResults _results;

        #endregion Private Fields

        #region Constructor

        public SelectPackagesDialog(IEnumerable<Package> packages, IEnumerable<Package> forceChosenPackages, Action<SelectPackagesDialogResults> onComplete)
        {
            // Forced packages start out checked and cannot be unchecked in the table.
            var dataSourceForTable = SelectPackagesTableDataSource.Create(packages, forceChosenPackages);
            _tableViewModel = new SelectPackagesTableViewModel(dataSourceForTable);
            _tableToolBarViewModel = new SelectPackagesTableToolBarViewModel(_tableViewModel);
            _onComplete = onComplete;
            InitializeComponent();
        }

        #endregion Constructor

        #region Private Methods

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            _sct.DataContext = _tableViewModel;
            _sctToolBar.DataContext = _tableToolBarViewModel;
            // The toolbar view model needs the toolbar control, so this must come after that
            // control exists.
            _tableToolBarViewModel.Initialize(_sctToolBar);

            if (_tableViewModel.AllGroupViewModels.Any())
            {
                // Sorting by display name, ascending, is applied only to the first group, and only
                // when there is a group at all.
                BehaviorHelpers.PerformSort(PackageTableDataSource.DisplayNameColumnDescriptor, ListSortDirection.Ascending, _tableViewModel.AllGroupViewModels.First(), true);
            }

            DataContext = _tableViewModel;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // if no user result has been provided, then user canceled
            if (_results == null)
            {
                _results = new SelectPackagesDialogResults { Canceled = true };
            }
            // The callback runs exactly once, whichever way the window closes.
            _onComplete?.Invoke(_results);
        }

        private void OnAdd(object sender, RoutedEventArgs e)
        {
            // The results are set before Close so that OnClosed finds them and does not report a
            // cancel.
            _results = new SelectPackagesDialogResults
            {
                Canceled = false,
                ChosenPackages = _tableViewModel.GetChosenPackages(),
                UserChosenPackages = _tableViewModel.GetUserChosenPackages()
            };
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Clearing SizeToContent and the layout root's fixed size after the first layout keeps
            // the measured size but no longer ties the window to its content.
            ClearValue(SizeToContentProperty);
            LayoutRoot.ClearValue(WidthProperty);
            LayoutRoot.ClearValue(HeightProperty);
            // Owner must be set before the window loads, because it is read here without a null
            // check.
            double left = Owner.Left;
            double top = Owner.Top;
            // For a maximized owner, the screen's bounds are used as the origin instead of the
            // owner's Left and Top.
            if (Owner.WindowState == WindowState.Maximized)
            {
                var screen = PlatformScreen.ScreenFromVisual(Owner, PlatformMonitorDefaultBehavior.Primary);
                left = screen.Bounds.Left;
                top = screen.Bounds.Top;
            }

            // Centers the dialog on the owner: an owner at Left 100 with width 1000 and a dialog
            // width of 400 gives 100 + 300 = 400.
            Left = left + (Owner.ActualWidth - ActualWidth) / 2;
            Top = top + (Owner.ActualHeight - ActualHeight) / 2;
        }

        #endregion Private Methods
    }

    /// <summary>
    /// The results from the user running SelectPackagesDialog.
    /// </summary>
    public class SelectPackagesDialogResults
    {
        #region Public Properties

        /// <summary>Whether the user canceled the dialog</summary>
        public bool Canceled { get; internal set; }

        /// <summary>The chosen packages by the user and those that must be forced chosen (if any)</summary>
        public IEnumerable<Package> ChosenPackages { get; internal set; }

        /// <summary>The chosen packages by the user that are not forced</summary>
        public IEnumerable<Package> UserChosenPackages { get; internal set; }
        #endregion Public Properties
    }
}
