using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Design;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;
using static NationalInstruments.ComponentEditor.Resources.LocalizedStrings;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for SelectPackagesDialog.xaml
    /// </summary>
    public partial class SelectPackagesDialog : NationalInstruments.Core.BaseWindow
    {
        readonly SelectPackagesTableViewModel _tableViewModel;
        readonly SelectPackagesTableToolBarViewModel _tableToolBarViewModel;
        readonly Action<SelectPackagesDialogResults> _onComplete;
        SelectPackagesDialogResults _results;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectPackagesDialog"/> class.
        /// </summary>
        /// <param name="packages"><see cref="Package"/> enumerable</param>
        /// <param name="forceChosenPackages"><see cref="Package"/> enumerable</param>
        /// <param name="onComplete">Action to take when the select packages dialog closes</param>
        public SelectPackagesDialog(IEnumerable<Package> packages, IEnumerable<Package> forceChosenPackages, Action<SelectPackagesDialogResults> onComplete)
        {
            // Data
            var tableDataSource = SelectPackagesTableDataSource.Create(packages, forceChosenPackages);
            _tableViewModel = new SelectPackagesTableViewModel(tableDataSource);
            _tableToolBarViewModel = new SelectPackagesTableToolBarViewModel(_tableViewModel);
            _onComplete = onComplete;

            // This runs after the view models are assigned. OnInitialized reads them, and it is
            // raised while the XAML loads inside InitializeComponent.
            InitializeComponent();
        }

        /// <inheritdoc/>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Init Scalable Configuration Table
            _sct.DataContext = _tableViewModel;
            _sctToolBar.DataContext = _tableToolBarViewModel;
            _tableToolBarViewModel.Initialize(_sctToolBar);

            // Default Sort on First Group
            if (_tableViewModel.AllGroupViewModels.Any())
            {
                // The sort runs only when a group exists, because First() on an empty sequence
                // throws.
                BehaviorHelpers.PerformSort(PackageTableDataSource.DisplayNameColumnDescriptor, ListSortDirection.Ascending,
                    _tableViewModel.AllGroupViewModels.First(), true);
            }

            // Base data context
            DataContext = _tableViewModel;
        }

        /// <inheritdoc/>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            // A null result means the window closed without Add, through Cancel or the title bar,
            // so it is reported as canceled.
            if (_results == null)
            {
                _results = new SelectPackagesDialogResults
                {
                    Canceled = true
                };
            }

            // onComplete is optional. When set, it receives exactly one result for each close.
            _onComplete?.Invoke(_results);
        }

        void OnAdd(object sender, RoutedEventArgs e)
        {
            // The result must be stored before Close, because OnClosed reads _results and would
            // otherwise report a cancellation.
            _results = new SelectPackagesDialogResults
            {
                Canceled = false,
                ChosenPackages = _tableViewModel.GetChosenPackages(),
                UserChosenPackages = _tableViewModel.GetUserChosenPackages()
            };
            Close();
        }

        void OnCancel(object sender, RoutedEventArgs e)
        {
            // No result is set here, so OnClosed reports Canceled = true.
            Close();
        }

        void WindowLoaded(object sender, RoutedEventArgs e)
        {
            // Just in case we did some stuff to set WidthAndHeight to some fixed
            // size, nuke it so we can calculate the sizeToContent stuff
            ClearValue(Window.SizeToContentProperty);
            LayoutRoot.ClearValue(FrameworkElement.WidthProperty);
            LayoutRoot.ClearValue(FrameworkElement.HeightProperty);

            var ownerWindow = Owner;

            // Owner must be set before the window loads; a null owner throws here.
            var targetLeft = ownerWindow.Left;
            var targetTop = ownerWindow.Top;
            // A maximized window's Left and Top give its restore position rather than where it
            // appears, so the screen bounds are used instead.
            if (ownerWindow.WindowState == WindowState.Maximized)
            {
                var screen = PlatformScreen.ScreenFromVisual(ownerWindow, PlatformMonitorDefaultBehavior.DefaultToPrimary);
                targetLeft = screen.Bounds.Left;
                targetTop = screen.Bounds.Top;
            }

            // Set the left and top so that we're centered
            // Must do it now as a post-size, since SizeToContent changed us.
            Left = targetLeft + (ownerWindow.ActualWidth - ActualWidth) / 2;
            // For example, an owner at Left 100 and 1000 wide with a dialog 600 wide gives Left =
            // 100 + (1000 - 600) / 2 = 300.
            Top = targetTop + (ownerWindow.ActualHeight - ActualHeight) / 2;
        }
    }
}
