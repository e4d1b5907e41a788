/*
 * View model for a JavaScript library definition, between the document editor and the model. At
 * construction it fills a JSLibraryDataSource at once but creates the table view model only when
 * TableViewModel is first read. It also wires the Enter-key command to the editor's add-function
 * handler and registers as an observer of the library scope and the dependencies text box. Model
 * callbacks raise change notifications for HasNoEntryPoints and ScriptAndLinkDependencies.
 * Dependency edits and new entry points are written inside user transactions.
 */
namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
  using ExternalCode.Design;
  using ExternalCode.SourceModel;
  using FeatureToggles;
  using Core;
  using NationalInstruments.Design;
  using LabVIEW.VireoTarget.JSLibrary.Compiler;
  using LabVIEW.VireoTarget.Resources;
  using NationalInstruments.SourceModel;
  using SourceModel;
  using System;
  using System.Linq;
  using System.Windows.Input;
  using UsageDataLogging;
  using Type = System.Type;

  public class JSLibraryViewModel : ElementViewModel
  {
    /// <summary>
    /// Created on first access; by then the data source is already populated.
    /// </summary>
    private readonly Lazy<ExternalLibraryTableViewModel> _sourceTableViewModel;

    public ExternalLibraryTableViewModel TableViewModel => _sourceTableViewModel?.Value;
    public JSLibraryDefinition Library => (JSLibraryDefinition)Element;
    public ICommand HandleEnterKeypress { get; set; }
    public string ScriptAndLinkDependencies
    {
      get
      {
        return Library.ScriptAndLinkDependencies;
      }
      set
      {
        // Writes only when the toggle is on and the text differs, so re-pushing the same text
        // opens no transaction. With the toggle off, the value is ignored.
        if (HtmlVIFeatureToggles.IsAutoInjectDependenciesEnabled && value != Library.ScriptAndLinkDependencies)
        {
          using (var transaction = Library.TransactionManager.BeginTransaction(
            "Update HTML dependencies string", TransactionPurpose.User))
          {
            Library.UpdateScriptAndLinkDependencies(value);
            transaction.Commit();
          }
        }
      }
    }

    public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      // Forwards only changes to the dependencies text box, so the bound editor text follows model
      // changes made outside the view.
      if (modelElement == Library.DependenciesTextBox && propertyName == nameof(ScriptAndLinkDependencies))
      {
        NotifyPropertyChanged(nameof(ScriptAndLinkDependencies));
      }
    }

    public bool HasNoEntryPoints => !Library.LoadedEntryPoints.Any();

    public JSLibraryViewModel(ExternalLibraryDefinition definition)
      : base(definition)
    {
      {
        var dataSource = new JSLibraryDataSource(definition);
        dataSource.PopulateSourceTable();
        _sourceTableViewModel = new Lazy<ExternalLibraryTableViewModel>(() => new JSLibraryTableViewModel(dataSource));
      }

      // Enter reaches the editor through TableViewModel.LibraryDocumentEditControl, which must be
      // a JSLibraryDocumentEditor; the command can always execute.
      HandleEnterKeypress = new RelayCommand(p => ((JSLibraryDocumentEditor)TableViewModel.LibraryDocumentEditControl).AddFunctionButtonClickHandler(null, null), p => true);

      Library.Scope.AddObserver(this);
      Library.DependenciesTextBox.AddObserver(this);
    }

    public JSLibraryEntryPoint AddEntryPoint(string userFacingName, string jsGlobalName)
    {
      try
      {
        // An invalid name shows a message box and returns null before any transaction is opened.
        ExternalLibraryEntryPoint.ValidateName(userFacingName);
      }
      catch (UserVisibleException e)
      {
        NIMessageBox.Show(e.UserVisibleMessage, LocalizedStrings.JSLibraryEntryPoint_InvalidCharacters);
        return null;
      }
      JSLibraryEntryPoint entryPoint;
      using (var transaction = Library.TransactionManager.BeginTransaction("Add entry point", TransactionPurpose.User))
      {
        // Creating the entry point, adding its default "return" parameter of JavaScript undefined
        // type and setting Symbol share one transaction, committed as a single user action.
        entryPoint = (JSLibraryEntryPoint)Library.AddEntryPoint(userFacingName).ReferenceDefinition;
        var returnParameter = JSLibraryParameter.Create(ElementCreateInfo.ForNew, true);
        returnParameter.Name = "return";
        var parameterDataType = JSLibraryParameterDataType.CreateDefault(ElementCreateInfo.ForNew, JSTypes.Undefined);
        returnParameter.ParameterDataType = parameterDataType;
        entryPoint.AddParameter(returnParameter);
        entryPoint.Symbol = jsGlobalName;
        transaction.Commit();
      }

      // The usage event is logged after the commit, with the new entry point's identifier.
      ReportCeipData(entryPoint.Identifier);
      return entryPoint;
    }

    public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
    {
      // Any added or removed component raises the notification, whatever its kind.
      NotifyPropertyChanged(nameof(HasNoEntryPoints));
      base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
    }

    public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
    {
      NotifyPropertyChanged(nameof(HasNoEntryPoints));
      base.ComponentRemoved(owner, oldComponent, transactionItem);
    }

    private static void ReportCeipData(ContentId entryPointId)
    {
      // Records the action name, the menu as source, the library location, and the entry point id
      // under the EntryPointID key.
      var metadata = UserActionMetadataHelper.Create("JSLibrary:AddEntryPoint", CommandSourceType.Menu,
      JSLibraryDefinition.JSLibraryCeipLocation);
      metadata.AddCustomMetadata(JSLibraryDefinition.JSLibraryCeipKeys.EntryPointID.ToString(), entryPointId.ToString());
      UserActionUsageEvent.LogUserAction(metadata);
    }
  }
}
