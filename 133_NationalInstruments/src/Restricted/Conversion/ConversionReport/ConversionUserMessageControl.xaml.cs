using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.ConversionReport.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Conversion.ConversionReport
{
  /// <summary>
  /// Row item for the conversion message table. Columns bind to these properties by name, so
  /// renaming one breaks its XAML binding.
  /// </summary>
  internal class ConversionUserMessage
  {
    //For each column in the display, we need to add a property here
    //Then add a binding path to the XAML to display the property
    //This class can also be used as the backing row item for Display if required.
    public string MessageId { get; set; }

    public string Description { get; set; }

    public string Severity { get; set; }
    public string Category { get; set; }

    public QualifiedName NextGenFileAbsoluteQualifiedName { get; set; }
    /// <summary>
    /// Throws if NextGenFileAbsoluteQualifiedName is null, so it must be set before the table reads
    /// this column.
    /// </summary>
    public string NextGenFileName => NextGenFileAbsoluteQualifiedName.Last;

    public string SourceFilePath { get; set; }

    public string SourceFileName => NationalInstruments.Core.IO.LongPath.GetFileName(SourceFilePath);

    public bool Resolved { get; set; }

    public string ConversionInfoCapture { get; set; }

    public string SourceObjectName { get; set; }

    public string SourceObjectId { get; set; }
    public ContentId NextGenObjectId { get; set; }
    public string Notes { get; set; }
  }

  /// <summary>
  /// Interaction logic for ConversionUserMessageControl.xaml
  /// </summary>
  public sealed partial class ConversionUserMessageControl : UserControl
  {
    private ConversionMessagesTableViewModel ConversionMessagesTableViewModel { get; set; }

    /// <summary>
    /// The toolbar must be initialized after InitializeComponent, because _conversionReportToolBar
    /// does not exist before then.
    /// </summary>
    internal ConversionUserMessageControl(ConversionUserMessageControlViewModel viewModel)
    {
      InitializeComponent();

      viewModel.ConversionMessagesToolBarViewModel.Initialize(_conversionReportToolBar);

      DataContext = viewModel;
      // Cached so the context-menu handler can reach the table commands without going back through
      // DataContext.
      ConversionMessagesTableViewModel = viewModel.ConversionMessagesTableViewModel;

      //Right click menu handling 
      ContextMenuSupport.AddCreateContextMenuHandler(_displayConversionMessages, HandleCreateContextMenu);
    }
    
    private void HandleCreateContextMenu(object sender, RoutedEventArgs e)
    {
      var createMenuArgs = e as CreateContextMenuRoutedEventArgs;
      // Other routed events can reach this handler; only context-menu creation is acted on.
      if (createMenuArgs == null)
        return;
      
      // A fresh command instance is built on every menu open, with the table view model as the
      // command target.
      foreach (ICommandEx command in ConversionMessagesTableViewModel.Commands.OfType<ICommandEx>())
      {
        createMenuArgs.Add((ICommandEx)BuildCommand(command));
      }
    }

    private ShellCommandInstance BuildCommand(ICommandEx command)
    {
      var instance = new ShellCommandInstance(command, ConversionMessagesTableViewModel);

      return instance;
    }
  }
}
