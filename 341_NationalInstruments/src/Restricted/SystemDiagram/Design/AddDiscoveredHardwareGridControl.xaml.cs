/*
 * Code-behind for the grid that lists discovered hardware. Each button handler takes its row's
 * HardwareDetails from the sender's DataContext and returns early when there is none. It then
 * forwards the request to the view model that the constructor builds from the dialog model. The
 * connect, forget and launch work is started without being awaited.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal partial class AddDiscoveredHardwareGridControl : Grid
  {
    /// <summary>
    /// This is an explicit cast, so a null DataContext gives null and a DataContext of another type
    /// throws.
    /// </summary>
    public AddDiscoveredHardwareViewModel AddDiscoveredHardwareViewModel => (AddDiscoveredHardwareViewModel)DataContext;

    internal AddDiscoveredHardwareGridControl(AddHardwareDialogModel addHardwareDialogModel)
    {
      InitializeComponent();

      // The view model is assigned after InitializeComponent, so the XAML bindings resolve against
      // it only once this line runs.
      DataContext = new AddDiscoveredHardwareViewModel(addHardwareDialogModel);

      NonDiscoverableDevicesDataGrid.ItemsSource = new int[1]; // Just one row is necessary
    }

    private void AddButton_OnClick(object sender, RoutedEventArgs e)
    {
      var item = ((FrameworkElement)sender).DataContext as HardwareDetails;

      if (item == null)
      {
        return;
      }

      // The selection is replaced by a one-item collection, so only the clicked row is connected
      // and added.
      AddDiscoveredHardwareViewModel.SelectedDiscoveredSystems = new ObservableCollection<HardwareDetails> { item };
      AddDiscoveredHardwareViewModel.HardwareAddress = item.HardwareInfo.NetworkConnectionAddress;
      AddDiscoveredHardwareViewModel.ShowAddChosenHardwareGrid = true;

      // The connect runs fire-and-forget, so the handler returns at once and the grid flag set
      // above is already on.
      AsyncHelpers.IgnoreAwait(AddDiscoveredHardwareViewModel.ConnectToNetworkHardwareAndTryToAddAsync());
    }

    private void ForgetButton_OnClick(object sender, RoutedEventArgs e)
    {
      var item = ((FrameworkElement)sender).DataContext as HardwareDetails;

      if (item == null)
      {
        return;
      }

      var result = NIMessageBox.Show(
        string.Format(CultureInfo.CurrentCulture, LocalizedStrings.AddHardwareDialog_ForgetDialogMessage, item.HardwareInfo.DisplayName),
        LocalizedStrings.AddHardwareDialog_ForgetDialogCaption,
        NIMessageBoxButton.OKCancel);

      // Only OK forgets the device; Cancel or dismissing the box leaves it listed.
      if (result == MessageBoxResult.OK)
      {
        AsyncHelpers.IgnoreAwait(AddDiscoveredHardwareViewModel.ForgetHardwareAsync(item));
      }
    }

    private void LaunchNiMax(object sender, RoutedEventArgs e)
    {
      AsyncHelpers.IgnoreAwait(NiMaxLauncherUtilities.LaunchApplicationAsync("{445BED7A-A46D-419A-83AF-EB9A5F6E63ED}", 5000));
    }

    private void CloseButton_OnClick(object sender, RoutedEventArgs e)
    {
      // This closes the first open AddHardwareDialog, and does nothing when none is open.
      var dialog = Application.Current.Windows.OfType<AddHardwareDialog>()
        .FirstOrDefault();

      dialog?.Close();
    }
  }
}
