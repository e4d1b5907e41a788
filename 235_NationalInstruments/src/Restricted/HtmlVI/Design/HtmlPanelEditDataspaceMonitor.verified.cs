using System.Globalization;
using System.Json;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using IHtmlEditorUpdateService = NationalInstruments.PanelCommon.IHtmlEditorUpdateService;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// Monitors changes to the underlying diagram of a VI and sends control updates when the values of the diagram
  /// controls change, so that the HTML side MVC Framework is up to date with the diagram. This is the one-way binding
  /// approach from Diagram -> HTML side framework
  /// </summary>
  internal class HtmlPanelEditDataspaceMonitor
  {
    private readonly VirtualInstrument _vi;

    /// <summary>
    /// Creates a new HtmlPanelEditDataspaceMonitor, which monitors dataspace value changes while in edit mode (when there
    /// is not an active runtime) and sends control updates to the HTML panel if there is a registered Editor Update Service.
    /// Sets up the event listeners
    /// </summary>
    /// <param name="updateService">The Editor Update service to listen to for updates</param>
    /// <param name="vi">The virtual instrument whose HTML panel we are tracking</param>
    public HtmlPanelEditDataspaceMonitor(IHtmlEditorUpdateService updateService, VirtualInstrument vi)
    {
      _vi = vi;
      // The handler stays attached for the life of the update service.
      updateService.ProcessModelUpdate += HandleProcessModelUpdate;
    }

    /// <summary>
    /// async void: the raiser does not wait for the write, and exceptions after the await are not
    /// returned to it.
    /// </summary>
    private async void HandleProcessModelUpdate(object sender, EditorUpdateServiceProcessModelUpdateEventArgs args)
    {
      // Waits for semantic analysis so the dataset and compiled names reflect the current diagram.
      // The envoy must offer a CompilerService, and the first one is used.
      await _vi.Envoy.QueryService<CompilerService>().FirstOrDefault().WaitForSemanticAnalysisAsync();
      IEditDataspace dataspace = _vi.GetCurrentDataSet();

      DataItem dataItem = null;
      var model = NationalInstruments.PanelCommon.SourceModel.HtmlGenerationHelpers.GetControlModelFromHtmlRuntimeIdentifier(_vi.Panel, args.ControlId);
      // A control id with no model, or a model without a default data item, is ignored.
      if (model != null)
      {
        dataItem = ((UIModel)model).ToBindable().GetDefaultPropertyDataItem();
      }

      if (dataItem != null)
      {
        if (!dataspace.PropertyNames.Contains(dataItem.CompiledName))
        {
          // A missing name is only logged; the update still proceeds.
          Log.ReportErrorInternal(0xDC94C968, "HTML DataItem <{0}> sent update but doesn't exist in dataspace.",
            dataItem.CompiledName);
        }
        object value;
        try
        {
          ValriTor valritor = dataspace.GetPropertyType(dataItem.CompiledName);
          value = JsonModelDataTypeParser.ParseValue(args.Value, valritor);
        }
        catch (System.ArgumentException ex)
        {
          // Json value provided wasn't compatible with property type
          Log.ReportErrorInternal(0xB0D11FD2, ex, string.Format(CultureInfo.InvariantCulture,
            "HTML Data Item <{0}> sent value update with value <{1}> but failed with exception {2}",
            dataItem, args.Value, ex));
          // An incompatible value is logged and nothing is written.
          return;
        }
        // Important to use TransactionManager.BeginTransactionIfNecessary before making any changes to the diagram model
        // This method either checks to make sure there is an existing transaction before making the modification, or 
        // creates a transaction for us within the transaction manager before making the modification
        using (var transaction = _vi.TransactionManager.BeginTransactionIfNecessary("Update value", TransactionPurpose.User))
        {
          dataspace.SetPropertyValue(dataItem.CompiledName, value);
          // A null transaction means an enclosing transaction is open, and the change commits with
          // it.
          if (transaction != null)
          {
            transaction.Commit();
          }
        }
      }
    }
  }
}
