/*
 * Builds the right-rail configuration pane for data comms resource elements from two entry points.
 * AddDefaultPropertiesRightRailGroup adds the element group: data type, separator, the
 * scalar/array radio group and Beta array-size controls. AddInitialValuesCommand adds the
 * initial-value group: primitive editors, a default/custom radio group, a combo box of data pane
 * items and a view command. Callers pass one ContextStatesParameter to both, so every command
 * added in one pane build carries the same instance. Helpers read dynamic properties from
 * ISystemModelContent with fallbacks. Writes go through the content's system model facade inside a
 * user transaction that is committed before the using block disposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.DataComms.Resources;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.DataComms.SystemModel;
namespace NationalInstruments.Restricted.DataComms.SystemDesigner.SystemDiagram.Design
{
internal static partial class DataCommsResourceCommands 
{

    /// <summary>
    /// Each nested using scope closes its group, so commands added inside it become that group's
    /// members. The separator and shape commands get the shared states parameter through
    /// SetParameter.
    /// </summary>
    public static void AddDefaultPropertiesRightRailGroup(this ICommandPresentationContext context, ContextStatesParameter statesParameter)
    {
      using (var rightRailElementSection = context.AddGroup(NationalInstruments.SystemDiagram.Design.ResourceCommands.ElementGroup))
      {
        context.AddTypePicker(DataTypeCommand);
        context.Add(ElementSubgroupSeparator.SetParameter(statesParameter), SeparatorFactory.ForConfigurationPane);
        using (var rightRailArraySection = context.AddGroup(SetShapeCommand.GroupCommand.SetParameter(statesParameter), RadioGroupLayoutFactory.ForConfigurationPane))
        {
          context.Add(SetShapeCommand.ScalarShapeCommand.SetParameter(statesParameter));
          context.Add(SetShapeCommand.ArrayShapeCommand.SetParameter(statesParameter));
        }
        // The array controls appear only at Beta readiness. The size box accepts 1 through
        // Int32.MaxValue as uint, so zero is rejected and every accepted size still fits a signed
        // int.
        if(CodeReadinessSupport.AllowReadiness(CodeReadiness.Beta))
        {
          context.Add(FixedArraySizeCommand.Command.SetParameter(statesParameter), CheckBoxFactory.ForConfigurationPane);
          context.Add(SetArraySizeCommand.Command.SetParameter(statesParameter), new NumericTextBoxFactory(PFTypes.UInt32, new NationalInstruments.Controls.Range<uint>(1, (uint)Int32.MaxValue)){ UnitAnnotations = LocalizedStrings.DataCommsSystemDiagramConstants_ElementsUnitDisplayName});
        }
      }
    }
    /// <summary>
    /// Typedef data types get none of the boolean, numeric or text editors. Only the default/custom
    /// choice, the source combo box and the view command remain for them.
    /// </summary>
    public static void AddInitialValuesCommand(this ICommandPresentationContext context, ISystemModelContent content, ContextStatesParameter statesParameter)
    {
      using (var rightRailInitialValueSection = context.AddGroup(NationalInstruments.SystemDiagram.Design.ResourceCommands.InitialValueGroup))
      {
          var dataType = GetSystemContentDataType(content);
        if(!dataType.IsTypedef()){
          using (var rightRailInitialValueSubSection = context.AddGroup(ResourceBooleanInitialValueCommand.GroupCommand, RadioGroupLayoutFactory.ForConfigurationPane))
          {            
            context.Add(ResourceBooleanInitialValueCommand.TrueCommand);
            context.Add(ResourceBooleanInitialValueCommand.FalseCommand);
          }          
            // An array uses its element type for the numeric box, so an array of Double gets a
            // Double box. A non-numeric or enum type falls back to an Int32 box.
            var type = (dataType.IsArray())? dataType.GetElementType() : dataType;
                      context.Add(ResourceNumericInitialValueCommand.Command, 
                         new NumericTextBoxFactory(IsNumericExceptEnum(type)? type : PFTypes.Int32));
          context.Add(ResourceTextInitialValueCommand.Command);
          statesParameter.AssumedValriTor = PFTypes.Unknown; 
        }
        // This runs before AddDataDepotItems reads TagInitialValuesSource. A source stored only by
        // id is resolved to an envoy first, so the combo box can match it against the listed
        // items.
        if(!IsSimplePrimitiveType(dataType))
        {
          InitializeValueSourceSelectionFromId(content, dataType, statesParameter);
        }
        using (var initialValueArraySection = context.AddGroup(ResourceComplexInitialValueCommand.GroupCommand.SetParameter(statesParameter), RadioGroupLayoutFactory.ForConfigurationPane))
        {
          context.Add(ResourceComplexInitialValueCommand.DefaultCommand.SetParameter(statesParameter));
          context.Add(ResourceComplexInitialValueCommand.CustomCommand.SetParameter(statesParameter));
        }
        using (var initialValueComboBoxSection = context.AddGroup(CreateNewValueCommand.GroupCommand.SetParameter(statesParameter), ComboBoxLayoutFactory.ForConfigurationPane))
        {
          context.AddDataDepotItems(content, dataType, statesParameter);
          context.Add(CreateNewValueCommand.NewValueCommand.SetParameter(statesParameter));
        }
        context.Add(ResourceViewInitialValuesCommand.Command.SetParameter(statesParameter));
      }
    }
    
    /// <summary>
    /// Simple primitive types return at once and get no combo box entries. Otherwise each data pane
    /// element of the type whose data DataServices can convert becomes a TagCopyValueCommand,
    /// labelled with its group name qualified by its display name. When the stored source envoy
    /// matches none of them, an unknown-source entry is added. That entry carries the stored envoy
    /// if one exists. With no envoy, it is added only when UseInitialValueDefault is stored false
    /// and an InitialValue is set. Without an IDataPaneProvider nothing is added.
    /// </summary>
    private static void AddDataDepotItems(this ICommandPresentationContext context, ISystemModelContent content, ValriTor dataType, ContextStatesParameter statesParameter)
    {
      // The content must be an Element for this cast to succeed.
      var project = Project.GetProject((Element)content);
      
      if(IsSimplePrimitiveType(dataType))
      return;
      
      var piProvider = project.Host.GetSharedExportedValueOrDefault<IDataPaneProvider>();
      if (piProvider != null)
      {
        var availableDataItems = piProvider.GetDataElementsOfType(project, new[] { dataType });

        var currentValueDataItem = GetContentInitialValueSource(content) as Envoy;

        IDataElement dataElementForInitialValue = null;
        foreach (var dataElement in availableDataItems)
        {
          if (!NationalInstruments.DataTypes.DataServices.CanConvertData(dataType, dataElement.DataType))
            continue;

          // First throws if a data element exposes no IDataPaneItem service.
          var valueEnvoy = dataElement.QueryService<IDataPaneItem>().First().Envoy;

          if (valueEnvoy == currentValueDataItem)
          {
            dataElementForInitialValue = dataElement;
          }

          var command = TagCopyValueCommand.Command.SetParameter(new TagCopyValueCommandParameter(dataElement, dataType, valueEnvoy, statesParameter));
          command.LabelTitle = new QualifiedName(valueEnvoy.GetDataPaneDataItemInfo().GroupInfo.GroupName, piProvider.GetDisplayName(valueEnvoy)).ToUserVisibleString();
          context.Add(command);
        }
        if (dataElementForInitialValue == null)
        {
          if (currentValueDataItem != null)
          {
            var command = TagCopyValueCommand.Command.SetParameter(new TagCopyValueCommandParameter(dataType, currentValueDataItem, statesParameter));
            command.LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_UnknownSourceDisplayName;
            context.Add(command);
          }
          else
          {
            // This local is true only when UseInitialValueDefault is stored as false. A missing
            // value defaults to true, which makes the local false.
            var useInitialValueDefault = !content.GetValueOrReturnDefault(SharedResourceSymbols.UseInitialValueDefault, defaultValue: true);
            var initialValueHasBeenSet = content.GetValueOrReturnDefault(NationalInstruments.SystemModel.Symbols.InitialValue, defaultValue: null) != null;

            if (useInitialValueDefault && initialValueHasBeenSet)
            {
              var command = TagCopyValueCommand.Command.SetParameter(new TagCopyValueCommandParameter(dataType, statesParameter));
              command.LabelTitle = LocalizedStrings.DataCommsSystemDiagramConstants_UnknownSourceDisplayName;
              context.Add(command);
            }
          }
        }
      }
    }
  
    /// <summary>
    /// Acts only when no source envoy is stored, a non-empty source id is stored and a data pane
    /// provider exists. It scans the provider's elements of the type for the first envoy whose
    /// Identifier equals the stored id. That envoy is written to TagInitialValuesSource in a
    /// committed user transaction, and the method returns true. In every other case it writes
    /// nothing and returns false.
    /// </summary>
    private static bool InitializeValueSourceSelectionFromId(ISystemModelContent content, ValriTor dataType, ContextStatesParameter statesParameter)
    {
      var sourceInitialized = false;
      var project = Project.GetProject((Element)content);
      var currentValueDataItem = GetContentInitialValueSource(content);
      var currentvalueId = GetContentSourceId(content);

      var piProvider = project.Host.GetSharedExportedValueOrDefault<IDataPaneProvider>();
      if (currentValueDataItem == null && currentvalueId != ContentId.EmptyId && piProvider != null)
      {
        var availableDataItems = piProvider.GetDataElementsOfType(project, dataType);
        foreach (var dataElement in availableDataItems)
        {          
          var valueEnvoy = dataElement.QueryService<IDataPaneItem>().First().Envoy;

          if (valueEnvoy.Identifier == currentvalueId)
          {
            //update the content init value source to match the id that was loaded
            var facade = content.FindSystemModelFacade();
            using (var txn = facade.TransactionManager.BeginTransaction("First time set resource initial value",TransactionPurpose.User))
            {
              facade.SetValue(content, DataCommsResourceSymbols.TagInitialValuesSource, valueEnvoy);
              txn.Commit();
            }
            sourceInitialized = true;
            break;
          }
        }
      }
      
      return sourceInitialized;
    }

    
    
    
    /// <summary>
    /// Both CanExecute results are discarded; only their effect on parameter.Visible matters. The
    /// group command is asked first, and the array-size command only if the parameter was left
    /// hidden. The method itself always returns true.
    /// </summary>
    private static bool CanExecuteElementSubgroupSeparator(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      ((ShellSelectionCommand)SetShapeCommand.GroupCommand).CanExecute(parameter, selection, host, site);
      if(!parameter.Visible)
      {
        ((ShellSelectionCommand)SetArraySizeCommand.Command).CanExecute(parameter, selection, host, site);
      }
      return true;
    }
    /// <summary>
    /// For a DataTypeCommandParameter, the picker is limited to selections that provide system
    /// document content. It hides Auto, shows fixed point and typedef types, and offers only
    /// Boolean and String as other types.
    /// </summary>
    private static bool CanSetDataType(
      ICommandParameter parameter,
      IEnumerable<IViewModel> selection,
      ICompositionHost host,
      DocumentEditSite site)
    {
      if (parameter is DataTypeCommandParameter dataTypeCommandParameter)
      {
        dataTypeCommandParameter.SelectionFilter = e => e is IProvideSystemDocumentContent;
        dataTypeCommandParameter.ShowAuto = false;
        dataTypeCommandParameter.ShowFixedPoint = true;
        dataTypeCommandParameter.ShowOtherTypes = true;
        dataTypeCommandParameter.ShowTypeDefinitionTypes = true;
        dataTypeCommandParameter.CustomOtherTypes = new[] { PFTypes.Boolean, PFTypes.String };
      }
      return IsElementSectionEnabled(selection);
    }
    /// <summary>
    /// True for a simple primitive, or a one-dimensional array of one. For example, a 1-D Double
    /// array is true, while a 2-D Double array or an array of enums is false.
    /// </summary>
    public static bool IsSimpleType(ValriTor valriTor)
    {
      return IsSimplePrimitiveType(valriTor) || (valriTor.IsArray() && valriTor.GetRank() == 1 && IsSimplePrimitiveType(valriTor.GetElementType()));
    }
    /// <summary>
    /// True for a non-typedef numeric that is not an enumeration, or for a non-typedef string or
    /// boolean. A typedef of Int32 and any enum are therefore false.
    /// </summary>
    internal static bool IsSimplePrimitiveType(ValriTor valriTor)
    {
      return !valriTor.IsTypedef() && ((valriTor.IsNumeric() && !valriTor.IsEnumeration()) || valriTor.IsString() || valriTor.IsBoolean());
    }
    /// <summary>
    /// Returns false at the first selected content whose UseInitialValueDefault is stored false. A
    /// missing value counts as true, and an empty selection returns true.
    /// </summary>
    internal static bool IsElementSectionEnabled(IEnumerable<IViewModel> selection)
    {
      foreach (var initValueContent in selection.GetSelectedSystemModelContents())
      {
        if (!initValueContent.GetValueOrReturnDefault(SharedResourceSymbols.UseInitialValueDefault, defaultValue: true))
        {
          return false;
        }
      }
      return true;
    }
    /// <summary>
    /// Falls back to defaultValue whenever TryGetValue fails, including when the property was never
    /// set.
    /// </summary>
    internal static T GetValueOrReturnDefault<T>(this ISystemModelContent content, DynamicPropertySymbol<T> symbol, T defaultValue)
    {
      T value;
      return content.TryGetValue(symbol, out value) ? value : defaultValue;
    }
    /// <summary>
    /// Yields null when the stored source is not an Envoy.
    /// </summary>
    internal static object GetContentInitialValueSource(ISystemModelContent modelContent)
    {
      return modelContent.GetValue(DataCommsResourceSymbols.TagInitialValuesSource) as Envoy;
    }
    /// <summary>
    /// Holds the identifier form of the source. InitializeValueSourceSelectionFromId uses it when
    /// no envoy is stored.
    /// </summary>
    private static ContentId GetContentSourceId(ISystemModelContent modelContent)
    {
      return modelContent.GetValue(DataCommsResourceSymbols.TagInitialValuesSourceId);
    }
    
    internal static bool IsNumericExceptEnum(ValriTor dataType)
    {
      return dataType.IsNumeric() && !dataType.IsEnumeration();
    }
    /// <summary>
    /// A null content reports PFTypes.Unknown rather than throwing.
    /// </summary>
    internal static ValriTor GetSystemContentDataType(ISystemModelContent modelContent)
    {
      if (modelContent == null)
      {
        return PFTypes.Unknown;
      }

      return modelContent.GetValue(NationalInstruments.SystemModel.Symbols.DataType);
    }
    /// <summary>
    /// Takes the first selected view model that provides document content. It returns null when
    /// there is none.
    /// </summary>
    internal static ISystemModelContent GetSelectionModelContent(IEnumerable<IViewModel> selection)
    {
      return selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault()?.SystemModelContent;
    }
    internal static object GetSystemContentInitialValue(ISystemModelContent modelContent)
    {
      return modelContent.GetInitialValue(NationalInstruments.SystemModel.Symbols.InitialValue);
    }
    /// <summary>
    /// Returns null when the content is null or the property is not set, because initialValue keeps
    /// its null start value.
    /// </summary>
    internal static object GetInitialValue(this ISystemModelContent modelContent, DynamicPropertySymbol<object> initialValueSymbol)
    {
      object initialValue = null;
      modelContent?.TryGetValue(initialValueSymbol, out initialValue);

      return initialValue;
    }
    
    /// <summary>
    /// The symbol is chosen per content by symbolGetter. The parameter must be an
    /// IValueCommandParameter whose Value is a bool, or the casts throw. With no selected content
    /// nothing is written.
    /// </summary>
    internal static void HandleCheckbox(ICommandParameter parameter, IEnumerable<IViewModel> selection, Func<ISystemModelContent, DynamicPropertySymbol<bool>> symbolGetter, string transactionDescription)
    {
      var modelContent = GetSelectionModelContent(selection);
      if (modelContent != null)
      {
        var isSelected = (bool)((IValueCommandParameter)parameter).Value;
        using (var txn = modelContent.FindSystemModelFacade().TransactionManager.BeginTransaction(transactionDescription, TransactionPurpose.User))
        {
          modelContent.FindSystemModelFacade().SetValue(modelContent, symbolGetter(modelContent), isSelected);
          txn.Commit();
        }
      }
    }
    
    /// <summary>
    /// First throws on an empty selection. Unset is returned when the data types have no common
    /// value or when reading them throws ArgumentException.
    /// </summary>
    internal static ValriTor GetElementDataType(IEnumerable<IViewModel> selection)
    {
      var modelContent = selection.GetSelectedSystemModelContents().First();
      ValriTor valriTor;
      try
      {
        var dataType = modelContent.GetValue(NationalInstruments.SystemModel.Symbols.DataType).ToEnumerable<ValriTor>();
        if(!dataType.TryGetCommonValue(out valriTor))
        {
          valriTor = ValriTor.Unset;
        }
      }
      catch (ArgumentException)
      {
          valriTor = ValriTor.Unset;
      }
      
      return valriTor;
    }
    /// <summary>
    /// A null value from getValue skips the write, so this path can never clear InitialValue.
    /// </summary>
    internal static void SetResourceInitialValue(IEnumerable<IViewModel> selection, ICommandParameter parameter, Func<ICommandParameter, object> getValue)
    {
      var modelContent = GetSelectionModelContent(selection);
      if (modelContent != null)
      {
        var facade = modelContent.FindSystemModelFacade();

        var value = getValue(parameter);

        if (value != null)
        {
          using (var txn = facade.TransactionManager.BeginTransaction("Update initial value", TransactionPurpose.User))
          {
            facade.SetValue(modelContent, NationalInstruments.SystemModel.Symbols.InitialValue, value);
            txn.Commit();
          }
        }
      }
    }
}
}
