using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Parameter = NationalInstruments.ExternalCode.Design.SharedLibraryParameterViewModel;
using ParameterModel = NationalInstruments.ExternalCode.SourceModel.SharedLibraryParameter;

namespace NationalInstruments.Restricted.Matlab.Design
{
  /// <summary>
  /// View model representing the source model element MatlabEntryPoint.
  /// </summary>
  public class MatlabEntryPointViewModel : SharedLibraryEntryPointViewModel
  {
    /// <summary>
    /// Prefix for the UniqueId of each command below, so the ids stay distinct from those of other
    /// view models.
    /// </summary>
    private const string MatlabEntryPointViewModelUniqueIdPrefix =
      "NI.MatlabInterface:MatlabEntryPointViewModel";

    /// <summary>
    /// Command to add a "Function Prototype" group to the config pane.
    /// </summary>
    public static readonly ICommandEx FunctionPrototypeGroupCommand =
      new ShellRelayCommand
      {
        LabelTitle = LocalizedStrings.FunctionPrototypeGroupTitle,
        UniqueId =
          $"{MatlabEntryPointViewModelUniqueIdPrefix}FunctionPrototypeGroupCommand",
        Weight = 0.3f
      };

    /// <summary>
    /// Command representing the "Matlab Text" row in the config pane.
    /// </summary>
    public static readonly ICommandEx MatlabPrototypeCommand =
      new ShellSelectionRelayCommand(null, UpdateMatlabPrototype)
      {
        UniqueId = $"{MatlabEntryPointViewModelUniqueIdPrefix}MatlabPrototypeCommand",
        UIType = "textBox"
      };

    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    [SuppressMessage(
      "Microsoft.Maintainability",
      "CA1502:AvoidExcessiveComplexity",
      Justification = "These methods are all simple UI setup")]
    public MatlabEntryPointViewModel(MatlabEntryPoint entryPoint)
      : base(entryPoint)
    {
      // The base class supplies the add button and generic parameter rows; Single throws unless
      // exactly one button is named "AddParameterButton".
      var addEntryButton = ButtonAndParametersCollection.OfType<ShellButton>()
        .Single(button => button.Name == "AddParameterButton");
      // Drop the button along with the base rows so it can be re-added after the Matlab rows and
      // stay last in the list.
      ButtonAndParametersCollection.RemoveWhere(
        o => o == addEntryButton || o is Parameter);
      // Every entry in Parameters must be a MatlabParameter; any other type makes this cast throw.
      ButtonAndParametersCollection.AddRange(
        Parameters.Select(
          entry => new MatlabParameterViewModel((MatlabParameter)entry)
          {
            ParentViewModel = this
          }));
      addEntryButton.Command = AddMatlabParameterCommand;
      addEntryButton.FontStyle = FontStyles.Normal;
      ButtonAndParametersCollection.Add(addEntryButton);
      // Watch both the input and output diagram parameters of each existing parameter; either may
      // be null, hence the null-conditional call.
      var diagramParameters = Parameters.SelectMany(
        parameter => new[] { parameter.Input, parameter.Output });
      foreach (var diagramParameter in diagramParameters)
      {
        diagramParameter?.AddObserver(this);
      }
    }

    /// <inheritdoc />
    public override void CreateCommandContent(ICommandPresentationContext context)
    {
      // The header shows the icon, name and type commands, plus an icon edit button that has no
      // label.
      using (context.AddConfigurationPaneHeaderContent())
      {
        context.AddConfigurationCustomHeaderContent(
          SharedLibraryEntryPointIconCommand,
          EntryPointNameCommand,
          SharedLibraryTypeNameCommand,
          ConfigurationPaneCommands.HeaderCommand);
        context.Add(
          SharedLibraryEntryPointEditIconCommand,
          new ButtonFactory { CreateLabel = false });
      }

      using (context.AddConfigurationPaneContent())
      {
        // Function prototype group
        using (context.AddGroup(FunctionPrototypeGroupCommand))
        {
          // The prototype is shown as one line of static text and trimmed with an ellipsis when it
          // does not fit.
          context.Add(
            MatlabPrototypeCommand,
            new StaticTextFactory
            {
              CreateLabel = false,
              TextTrimming = TextTrimming.CharacterEllipsis
            });
        }

        // User-created documentation
        context.AddUserCreatedDocumentationCommandContent(EntryPoint);
      }
    }

    /// <summary>
    /// Gets the matlab entry point in the source model.
    /// </summary>
    public MatlabEntryPoint MatlabEntryPoint => (MatlabEntryPoint)Element;

    /// <summary>
    /// Gets the function prototype text of this entry point.
    /// </summary>
    public string FunctionPrototype
    {
      get
      {
        // With no parent view model, or a parent whose DllName is null or empty, the entry point
        // name stands in for the file name. Otherwise only the bare file name is used, so
        // "C:\lib\solver.dll" becomes "solver".
        var fileName = ((MatlabViewModel)ParentViewModel)?.DllName;
        if (string.IsNullOrEmpty(fileName))
        {
          fileName = MatlabEntryPoint.Name.ToUserVisibleString();
        }
        else
        {
          fileName = LongPath.GetFileNameWithoutExtension(fileName);
        }

        return MatlabEntryPoint.GenerateFunctionPrototype(fileName);
      }
    }

    /// <summary>
    /// Notifies the view model that the name of the diagram has changed.
    /// </summary>
    public void MatlabNameChanged()
    {
      // FunctionPrototype is computed on each read, so the UI only picks up a new name after this
      // notification.
      NotifyPropertyChanged(nameof(FunctionPrototype));
    }

    #region IModelObserver

    /// <summary>
    /// Invoked when a component is added to the model.
    /// </summary>
    /// <param name="owner">The owning Element on which a collection changed.</param>
    /// <param name="newComponent">New component added to the model.</param>
    /// <param name="insertedAtIndex">The index at which a component is added.</param>
    /// <param name="transactionItem">The name given to the transaction.</param>
    public override void ComponentAdded(
      Element owner,
      Element newComponent,
      int insertedAtIndex,
      TransactionItem transactionItem)
    {
      // Parameters added later are observed the same way the constructor observes existing ones,
      // both input and output, before the base class handles the change.
      if (newComponent is MatlabParameter parameter)
      {
        var diagramParameter = parameter.Input;
        diagramParameter?.AddObserver(this);
      }

      if (newComponent is MatlabParameter matlabParameter)
      {
        var diagramParameter = matlabParameter.Output;
        diagramParameter?.AddObserver(this);
      }

      base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
    }

    /// <summary>
    /// Invoked when a component is removed from the model.
    /// </summary>
    /// <param name="owner">The owning Element on which a collection changed.</param>
    /// <param name="oldComponent">Old component removed from the model.</param>
    /// <param name="transactionItem">The name given to the transaction.</param>
    public override void ComponentRemoved(
      Element owner,
      Element oldComponent,
      TransactionItem transactionItem)
    {
      // As in ComponentAdded, these calls are null-conditional, since a removed parameter may
      // lack an input or an output.
      if (oldComponent is MatlabParameter parameter)
      {
        var diagramParameter = parameter.Input;
        diagramParameter?.RemoveObserver(this);
      }

      if (oldComponent is MatlabParameter matlabParameter)
      {
        var diagramParameter = matlabParameter.Output;
        diagramParameter?.RemoveObserver(this);
      }

      base.ComponentRemoved(owner, oldComponent, transactionItem);
    }

    /// <summary>
    /// Invoked when a Model property is changed.
    /// </summary>
    /// <param name="modelElement">The model element on which a property changed.</param>
    /// <param name="propertyName">The property that was changed.</param>
    /// <param name="transactionItem">The name given to the transaction.</param>
    public override void ModelPropertyChanged(
      Element modelElement,
      string propertyName,
      TransactionItem transactionItem)
    {
      base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
      // A change of the "Visible" property alters the generated prototype, so the prototype row is
      // told to refresh; other property names are left to the base class.
      if (propertyName == "Visible")
      {
        NotifyPropertyChanged(nameof(FunctionPrototype));
      }
    }

    #endregion IModelObserver

    /// <summary>
    /// Selects the entry point.
    /// </summary>
    public void Select()
    {
      if (EditControl != null)
      {
        // Select the entry point.
        SelectionToolViewModel.GetSelectionTool(EditControl)
          .SelectItem(this, true, DesignerSelectionMode.HardSelect);

        // DE17674: Ensure that the selection property is notifying.
        NotifyPropertyChanged(nameof(IsSelected));
      }
    }

    private static bool UpdateMatlabPrototype(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      NationalInstruments.Composition.ICompositionHost host,
      DocumentEditSite site)
    {
      var entryPoints = selection.OfType<MatlabEntryPointViewModel>();
      // GetCommonItem reduces the prototypes of all selected entry points to one shared value for
      // the text row; selections that are not Matlab entry points are ignored.
      TextCommandParameter.SetText(parameter, EnumerableHelper.GetCommonItem(entryPoints, entryPoint => entryPoint.FunctionPrototype));

      // Always reports the row as handled.
      return true;
    }

    private ICommand _addMatlabParameterCommand;

    /// <summary>
    /// Command to add new parameter.
    /// </summary>
    public ICommand AddMatlabParameterCommand
    {
      get
      {
        // Created on first use and reused afterwards, so the constructor and later bindings share
        // the same command instance.
        return _addMatlabParameterCommand ??
          (_addMatlabParameterCommand = new RelayCommand(a => AddMatlabParameter()));
      }
    }

    /// <summary>
    /// Method to add a matlab parameter to the entry point
    /// </summary>
    public void AddMatlabParameter()
    {
      // The name search and the add share one user transaction, so the addition is a single
      // undoable step and nothing is added unless Commit runs.
      using (var transaction =
        MatlabEntryPoint.TransactionManager.BeginTransaction(
          "Add matlab parameter: ".NotLocalized(),
          TransactionPurpose.User))
      {
        var parameterName = "arg1";
        var count = 1;
        // Probes "arg1", "arg2", ... and takes the first name no existing parameter has, so names
        // are unique but gaps are refilled: with arg1 and arg3 present, the new parameter gets
        // arg2. The comparison is ordinal and case-sensitive, so "ARG1" does not block "arg1".
        while (EntryPoint.Parameters.Any(values => values.Name.Equals(parameterName)))
        {
          count++;
          parameterName = "arg" + count;
        }

        MatlabEntryPoint.AddParameter(parameterName);
        transaction.Commit();
      }
    }
  }
}
