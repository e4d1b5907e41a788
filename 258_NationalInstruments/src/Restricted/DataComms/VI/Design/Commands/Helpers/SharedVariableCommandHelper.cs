/*
 * Supplies the shared variable configuration pane and the type tables its commands draw on.
 * PopulateContext fills the Settings group of a configuration pane with the class selection, data
 * type, read, write and timestamp controls, and it registers the model's service. GetDataType
 * rebuilds a shared variable reference type from an existing model type: it keeps the access
 * interfaces and swaps in a newly chosen data type. The other static tables are wrapped in Lazy,
 * so each one is built on first use and then shared by all callers. They hold the allowed data
 * types, the class-name-to-reference-type maps and the class choice lists, which are split into
 * PSP and IO groups.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.MocCommon.Design;

namespace NationalInstruments.Restricted.DataComms.VI.Design.Commands.Helpers
{
  /// <summary>
  /// Has no instance state; every member is static, so callers use it without creating an instance.
  /// </summary>
  internal class SharedVariableCommandHelper
  {
    #region Add SCC controls/ commands to context

    /// <summary>
    /// Adds controls inside the configuration pane content and inside its Settings group. Each
    /// using block closes its scope when it is disposed, so every control added below ends up in
    /// that group.
    /// </summary>
    public static void PopulateContext(DataCommsRightRailBaseModel model, ICommandPresentationContext context)
    {
      using (context.AddConfigurationPaneContent())
      {
        // Settings
        using (context.AddGroup(MocCommonCommands.SettingsRibbonGroupCommand))
        {
          context.Add(SharedVariableClassSelectionCommand.Command, ChoiceComboBoxFactory.ForConfigurationPane);
          context.Add(CommandHelpers.SeparatorItem);
          context.Add(ToggleDataTypeCommand.CommandSharedVariable, CheckBoxFactory.ForConfigurationPane);
          // The picker command is chosen by the model's runtime type from GetType(), not by its
          // declared base type.
          context.AddTypePicker(DataTypePickerCommand.GetDataTypeCommandByRightRailModel(model.GetType()));
          // Runs on every PopulateContext call, right after the type picker is added.
          model.RegisterService();

          context.Add(CommandHelpers.SeparatorItem);
          context.Add(SharedVariableReadCommand.Command, CheckBoxFactory.ForConfigurationPane);
          context.Add(SharedVariableWriteCommand.Command, CheckBoxFactory.ForConfigurationPane);

          context.Add(CommandHelpers.SeparatorItem);
          context.Add(SharedVariableTimestampCommand.Command, CheckBoxFactory.ForConfigurationPane);
        }
      }
    }
    #endregion

    #region Complex types

    /// <summary>
    /// Twenty types: string and Boolean scalars, two waveforms, eleven numeric and Boolean 1D
    /// arrays, two waveform arrays, a string array, Variant and Timestamp. The array is built on
    /// the first read of PossibleDataType.
    /// </summary>
    private static readonly Lazy<ValriTor[]> _possibleDataType = new Lazy<ValriTor[]>(() => new[]
    {
      PFTypes.String,
      PFTypes.Boolean,
      PFTypes.DoubleAnalogWaveform,
      PFTypes.Int16AnalogWaveform,
      PFTypes.BooleanArray1D,
      PFTypes.Int8Array1D,
      PFTypes.UInt8Array1D,
      PFTypes.Int16Array1D,
      PFTypes.UInt16Array1D,
      PFTypes.Int32Array1D,
      PFTypes.UInt32Array1D,
      PFTypes.Int64Array1D,
      PFTypes.UInt64Array1D,
      PFTypes.SingleArray1D,
      PFTypes.DoubleArray1D,
      PFTypes.DoubleAnalogWaveformArray1D,
      PFTypes.Int16AnalogWaveformArray1D,
      PFTypes.StringArray1D,
      PFTypes.Variant,
      PFTypes.Timestamp
    });

    /// <summary>
    /// The eleven 1D array types that also appear in _possibleDataType, in the same order. It has
    /// no scalar, waveform, string, Variant or Timestamp entry.
    /// </summary>
    private static readonly Lazy<ValriTor[]> _ioVariableContainerPossibleDataType = new Lazy<ValriTor[]>(() => new[]
    {
      PFTypes.BooleanArray1D,
      PFTypes.Int8Array1D,
      PFTypes.UInt8Array1D,
      PFTypes.Int16Array1D,
      PFTypes.UInt16Array1D,
      PFTypes.Int32Array1D,
      PFTypes.UInt32Array1D,
      PFTypes.Int64Array1D,
      PFTypes.UInt64Array1D,
      PFTypes.SingleArray1D,
      PFTypes.DoubleArray1D,
    });

    /// <summary>
    /// Both properties return the same cached array on every read, so a change to an element is
    /// seen by every later caller.
    /// </summary>
    public static ValriTor[] PossibleDataType { get { return _possibleDataType.Value; } }
    public static ValriTor[] IoVariableContainerPossibleDataType { get { return _ioVariableContainerPossibleDataType.Value; } }
    #endregion

    #region Shared Utilities

    /// <summary>
    /// Builds a reference type that has the class family and access interfaces of modelDataType but
    /// carries the data type held in dataTypeOption.
    /// </summary>
    public static ValriTor GetDataType(ValriTor modelDataType, DataTypeOption dataTypeOption)
    {
      ValriTor newDataType = dataTypeOption.DataType;

      // Stays Unset when modelDataType matches none of the four families below. The checks run in
      // order and the first match wins, so a type that passes more than one check takes the
      // earlier family.
      ValriTor resolutionType = ValriTor.Unset;
      if (SharedVariableRefnumDataType.IsPSPVariableType(modelDataType))
      {
        resolutionType = SharedVariableRefnumDataType.PSPVariableGenericDefaultType;
      }
      else if (SharedVariableRefnumDataType.IsIOVariableType(modelDataType))
      {
        resolutionType = SharedVariableRefnumDataType.IOVariableGenericDefaultType;
      }
      else if (SharedVariableRefnumDataType.IsVariableType(modelDataType))
      {
        resolutionType = SharedVariableRefnumDataType.VariableGenericDefaultType;
      }
      else if (SharedVariableRefnumDataType.IsIOVariableContainerType(modelDataType))
      {
        resolutionType = SharedVariableRefnumDataType.IOVariableContainerGenericDefaultType;
      }

      // Each access flag is checked on its own, so any mix of read, write and timestamps carries
      // over. Example: a PSP variable type with read and write interfaces but no timestamp gives a
      // builder on PSPVariableGenericDefaultType with read and write access only.
      var typeBuilder = new SharedVariableTypeBuilder(resolutionType);
      if (SharedVariableRefnumDataType.IsSharedVariableReadInterface(modelDataType))
      {
        typeBuilder.AddReadAccess();
      }

      if (SharedVariableRefnumDataType.IsSharedVariableWriteInterface(modelDataType))
      {
        typeBuilder.AddWriteAccess();
      }

      if (SharedVariableRefnumDataType.IsSharedVariableReadTimestampInterface(modelDataType))
      {
        typeBuilder.AddTimestamps();
      }

      // The built generic type is specialized with newDataType. In the example above, with
      // PFTypes.String chosen, the result is a read/write PSP variable reference of String.
      return ReferencesTypeUtilities.SpecializeReferenceType(typeBuilder.CreateType(), newDataType);
    }

    public static bool IsSupported(ValriTor type)
    {
      return SharedVariableRefnumDataType.IsSharedVariableClassHierarchyType(type);
    }

    #endregion

    #region Variable Class Mapping

    /// <summary>
    /// Maps each of the ten class names to its concrete reference type. The keys are the same ten
    /// names that NamesMap yields and that the two choice lists offer between them.
    /// </summary>
    public static readonly Lazy<Dictionary<string, ValriTor>> ReferenceMap = new Lazy<Dictionary<string, ValriTor>>(() =>
    {
      return new Dictionary<string, ValriTor>
      {
        { VariableClassNames.VariableObject, SharedVariableRefnumDataType.VariableObjectType },
        { VariableClassNames.Variable, SharedVariableRefnumDataType.VariableType },
        { VariableClassNames.PSPVariable, SharedVariableRefnumDataType.PSPVariableType },
        { VariableClassNames.IOVariable, SharedVariableRefnumDataType.IOVariableType },
        { VariableClassNames.VariableContainer, SharedVariableRefnumDataType.VariableContainerType },
        { VariableClassNames.PSPVariableContainer, SharedVariableRefnumDataType.PSPVariableContainerType },
        { VariableClassNames.IOVariableContainer, SharedVariableRefnumDataType.IOVariableContainerType },
        { VariableClassNames.VariableEngine, SharedVariableRefnumDataType.VariableEngineType },
        { VariableClassNames.PSPVariableEngine, SharedVariableRefnumDataType.PSPVariableEngineType },
        { VariableClassNames.IOVariableEngine, SharedVariableRefnumDataType.IOVariableEngineType }
      };
    });

    /// <summary>
    /// Holds only the four classes that GetDataType has generic defaults for. VariableObject, the
    /// engines and the other containers have no entry, so the indexer throws KeyNotFoundException
    /// for them and TryGetValue returns false.
    /// </summary>
    public static readonly Lazy<Dictionary<string, ValriTor>> GenericReferenceMap = new Lazy<Dictionary<string, ValriTor>>(() =>
    {
      return new Dictionary<string, ValriTor>
      {
        { VariableClassNames.Variable, SharedVariableRefnumDataType.VariableGenericDefaultType },
        { VariableClassNames.PSPVariable, SharedVariableRefnumDataType.PSPVariableGenericDefaultType },
        { VariableClassNames.IOVariable, SharedVariableRefnumDataType.IOVariableGenericDefaultType },
        { VariableClassNames.IOVariableContainer, SharedVariableRefnumDataType.IOVariableContainerGenericDefaultType }
      };
    });

    /// <summary>
    /// Keys are literal strings and values are the matching VariableClassNames constants. This
    /// turns a plain name such as "PSPVariable" into the form that ReferenceMap uses as a key.
    /// </summary>
    public static readonly Lazy<Dictionary<string, string>> NamesMap = new Lazy<Dictionary<string, string>>(() =>
    {
      return new Dictionary<string, string>
      {
        { "VariableObject", VariableClassNames.VariableObject },
        { "Variable", VariableClassNames.Variable },
        { "PSPVariable", VariableClassNames.PSPVariable },
        { "IOVariable", VariableClassNames.IOVariable },
        { "VariableContainer", VariableClassNames.VariableContainer },
        { "PSPVariableContainer", VariableClassNames.PSPVariableContainer },
        { "IOVariableContainer", VariableClassNames.IOVariableContainer },
        { "VariableEngine", VariableClassNames.VariableEngine },
        { "PSPVariableEngine", VariableClassNames.PSPVariableEngine },
        { "IOVariableEngine", VariableClassNames.IOVariableEngine }
      };
    });

    /// <summary>
    /// Seven choices covering the base, PSP, container and engine classes but no IO class. Each
    /// choice passes the class name twice, with a null image.
    /// </summary>
    public static readonly Lazy<IEnumerable<ChoiceCommandParameterChoice>> PSPClassesChoices =
            new Lazy<IEnumerable<ChoiceCommandParameterChoice>>(
                () => new List<ChoiceCommandParameterChoice>
                {
                  new ChoiceCommandParameterChoice(VariableClassNames.VariableObject, PlatformImage.NullImage, VariableClassNames.VariableObject),
                  new ChoiceCommandParameterChoice(VariableClassNames.Variable, PlatformImage.NullImage, VariableClassNames.Variable),
                  new ChoiceCommandParameterChoice(VariableClassNames.PSPVariable, PlatformImage.NullImage, VariableClassNames.PSPVariable),
                  new ChoiceCommandParameterChoice(VariableClassNames.VariableContainer, PlatformImage.NullImage, VariableClassNames.VariableContainer),
                  new ChoiceCommandParameterChoice(VariableClassNames.PSPVariableContainer, PlatformImage.NullImage, VariableClassNames.PSPVariableContainer),
                  new ChoiceCommandParameterChoice(VariableClassNames.VariableEngine, PlatformImage.NullImage, VariableClassNames.VariableEngine),
                  new ChoiceCommandParameterChoice(VariableClassNames.PSPVariableEngine, PlatformImage.NullImage, VariableClassNames.PSPVariableEngine)
                });

    /// <summary>
    /// The three IO classes. Together with PSPClassesChoices they cover all ten names in
    /// ReferenceMap, and the non-IO base classes appear only in the PSP list.
    /// </summary>
    public static readonly Lazy<IEnumerable<ChoiceCommandParameterChoice>> IOClassesChoices =
            new Lazy<IEnumerable<ChoiceCommandParameterChoice>>(
                () => new List<ChoiceCommandParameterChoice>
                {
                  new ChoiceCommandParameterChoice(VariableClassNames.IOVariable, PlatformImage.NullImage, VariableClassNames.IOVariable),
                  new ChoiceCommandParameterChoice(VariableClassNames.IOVariableContainer, PlatformImage.NullImage, VariableClassNames.IOVariableContainer),
                  new ChoiceCommandParameterChoice(VariableClassNames.IOVariableEngine, PlatformImage.NullImage, VariableClassNames.IOVariableEngine)
                });
    #endregion
  }
}
