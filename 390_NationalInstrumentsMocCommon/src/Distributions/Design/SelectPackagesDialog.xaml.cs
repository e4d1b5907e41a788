/*
 * Shows a window where the user picks packages from a table, and reports the outcome through an
 * optional callback. The constructor builds the data source, the table view model and the toolbar
 * view model before InitializeComponent, so OnInitialized can bind them to the named table and
 * toolbar controls and sort the first group by display name. The Add button stores a non-canceled
 * result holding the chosen packages, then closes. Any other close, including Cancel or the
 * window's own close button, leaves the result null, which OnClosed turns into a canceled result
 * before invoking the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    /// <summary>
    /// This dialog is used to prompt the user to select 1 or more packages from a package table. The packages returned from SelectPackagesDialogResults.ChosenPackages
    /// will be the chosen packages.
    /// </summary>
    internal partial class SelectPackagesDialog
    {
        private readonly SelectPackagesTableViewModel _tableViewModel;
        private readonly SelectPackagesTableToolBarViewModel _tableToolBarViewModel;
        private readonly Action<SelectPackagesDialogResults> _onComplete;
        /// <summary>
        /// Set only by OnAdd; a null value at close means the window was dismissed without adding.
        /// </summary>
        private SelectPackagesDialogResults _results;

        /// <param name="packages">Packages for the user to select from</param>
        /// <param name="forceChosenPackages">Packages to lock in as selected</param>
        /// <param name="onComplete">Optional event to be called when complete</param>
        public SelectPackagesDialog(
            IEnumerable<Package> packages,
            IEnumerable<Package> forceChosenPackages,
            Action<SelectPackagesDialogResults> onComplete)
        {
            // Packages in forceChosenPackages are flagged per row in the data source; Create turns
            // both sequences into lists before it fills the rows.
            SelectPackagesTableDataSource tableDataSource =
                SelectPackagesTableDataSource.Create(
                    packages,
                    forceChosenPackages);
            _tableViewModel = new SelectPackagesTableViewModel(tableDataSource);
            _tableToolBarViewModel = new SelectPackagesTableToolBarViewModel(_tableViewModel);
            _onComplete = onComplete;

            // The view models must already exist here, because OnInitialized, which binds them, is
            // raised when InitializeComponent finishes loading the markup.
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            _sct.DataContext = _tableViewModel;
            _sctToolBar.DataContext = _tableToolBarViewModel;
            _tableToolBarViewModel.Initialize(_sctToolBar);

            // With no packages there is no group to sort, so the sort is skipped rather than
            // calling First on an empty sequence.
            if (_tableViewModel.AllGroupViewModels.Any())
            {
                BehaviorHelpers.PerformSort(
                    PackageTableDataSource.DisplayNameColumnDescriptor,
                    System.ComponentModel.ListSortDirection.Ascending,
                    _tableViewModel.AllGroupViewModels.First(),
                    true);
            }

            DataContext = _tableViewModel;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            if (_results == null)
            {
                _results = new SelectPackagesDialogResults
                {
                    Canceled = true
                };
            }

            // The callback is optional; when it is null the result is still built but goes
            // nowhere.
            _onComplete?.Invoke(_results);
        }

        private void OnAdd(object sender, RoutedEventArgs e)
        {
            // Built before Close so that OnClosed sees a non-null result and keeps it, instead of
            // replacing it with a canceled one.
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
            // Fixing window placement after removing SizeToContent as indicated here
            // http://stackoverflow.com/a/23432106
            ClearValue(SizeToContentProperty);
            // The root's fixed width and height are cleared together with SizeToContent, so the
            // window keeps its measured size without being locked to it.
            LayoutRoot.ClearValue(WidthProperty);
            LayoutRoot.ClearValue(HeightProperty);

            double offsetLeft = Owner.Left;
            double offsetTop = Owner.Top;
            // The Left and Top of a maximized owner don't give its on-screen position, so the
            // bounds of the nearest screen serve as the origin instead.
            if (Owner.WindowState == WindowState.Maximized)
            {
                var screen = PlatformScreen.ScreenFromVisual(Owner, PlatformMonitorDefaultBehavior.UseNearest);
                offsetLeft = screen.Bounds.Left;
                offsetTop = screen.Bounds.Top;
            }

            // Centers the window on the owner. For example, an owner 1000 wide at Left 100 with a
            // window 600 wide gives Left = 100 + (1000 - 600) / 2 = 300.
            Left = offsetLeft + ((Owner.ActualWidth - ActualWidth) / 2);
            Top = offsetTop + ((Owner.ActualHeight - ActualHeight) / 2);
        }
    }

    /// <summary>
    /// When Canceled is true, both package lists stay null, because only OnAdd fills them.
    /// </summary>
    internal class SelectPackagesDialogResults
    {
        public bool Canceled { get; internal set; }
        public IEnumerable<Package> ChosenPackages { get; internal set; }
        public IEnumerable<Package> UserChosenPackages { get; internal set; }
    }
}
