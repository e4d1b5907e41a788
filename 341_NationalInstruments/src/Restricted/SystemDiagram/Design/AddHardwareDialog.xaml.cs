/*
 * Hosts two tabs, one for discovered hardware and one for remote hardware, both built around the
 * same dialog model. The constructor cross-binds the tabs so that each tab is disabled while the
 * other tab's view model reports IsBusy. Closing the window unsubscribes the model from discovery
 * events.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Core.ValueConverters;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Display the add hardware dialog.
    /// </summary>
    internal partial class AddHardwareDialog : NationalInstruments.Core.BaseWindow
    {
        readonly AddHardwareDialogModel _addHardwareDialogModel;

        /// <summary>
        /// Gets the model of the hardware the dialog adds (its launcher focuses the newly added hardware).
        /// </summary>
        public AddHardwareDialogModel Model => _addHardwareDialogModel;

        /// <summary>
        /// Initializes a new instance of the AddHardwareDialog class.
        /// </summary>
        public AddHardwareDialog(AddHardwareDialogModel addHardwareDialogModel)
        {
            InitializeComponent();
            // XAML bindings in this window resolve against the dialog itself, so properties such
            // as Model are reachable from markup.
            DataContext = this;
            _addHardwareDialogModel = addHardwareDialogModel;
            Closed += AddHardwareDialog_Closed;

            // Both tab contents must exist before the bindings below, because each binding reads
            // its source from the other tab's content DataContext.
            AddDiscoveredHardwareTab.Content = new AddDiscoveredHardwareGridControl(addHardwareDialogModel);
            AddRemoteHardwareTab.Content = new AddRemoteHardwareGridControl(addHardwareDialogModel);

            // IsBusy of the remote tab's view model is inverted, so while a remote connection is
            // busy the discovered tab has IsEnabled false.
            var binding = new Binding("IsBusy");
            binding.Source = ((FrameworkElement)AddRemoteHardwareTab.Content).DataContext;
            binding.Converter = new BooleanToNotBooleanConverter();
            AddDiscoveredHardwareTab.SetBinding(System.Windows.UIElement.IsEnabledProperty, binding);

            // This is the mirror binding: the discovered tab's busy state disables the remote tab.
            var binding2 = new Binding("IsBusy");
            binding2.Source = ((FrameworkElement)AddDiscoveredHardwareTab.Content).DataContext;
            binding2.Converter = new BooleanToNotBooleanConverter();
            AddRemoteHardwareTab.SetBinding(System.Windows.UIElement.IsEnabledProperty, binding2);
        }

        void AddHardwareDialog_Closed(object sender, EventArgs e)
        {
            // The null-conditional call means a dialog built with a null model can still close
            // without throwing.
            _addHardwareDialogModel?.UnsubscribeFromDiscoveryEvents();
        }
    }
}
