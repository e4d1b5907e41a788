using System;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataComms.Compiler;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
  /// <summary>
  /// Data Comms Helper Functions, similar to error helpers
  /// </summary>
  internal static class DataCommsNodeHelper
  {
    /// <summary>
    /// Pulls the input type, unless terminal is not wired, or wired with the wrong type
    /// </summary>
    public static void PullInputTypeOrSetDefaultIfWrongTypeOrNotConnected(Terminal terminal, Func<ValriTor, bool> isSupportedType, ValriTor defaultDataType)
    {
      // Only a wired terminal pulls its type. An unwired terminal, or one wired with a type the
      // predicate rejects, ends with defaultDataType.
      if (terminal.IsConnected)
      {
        terminal.PullInputType();
        // A rejected wired type is overwritten below rather than kept, so downstream code only
        // ever sees a supported type or the default.
        if (DataTypesUtilities.IsSupportedDataType(isSupportedType, terminal.DataType))
        {
          return;
        }
      }

      terminal.DataType = defaultDataType;
    }

    /// <summary>
    /// Updates the data type based on the role terminal
    /// </summary>
    public static void UpdateMessageDataTypeBasedOnRole(Terminal roleTerminal, DataCommsTypeBuilderBase outputTypeBuilder)
    {
      ushort roleConstValue = (ushort)MessageEndpointRole.SendAndReceive;
      DataCommsCoreBaseNode.TryGetValueOnSourceConstant(roleTerminal, out roleConstValue);
      // The role is the message endpoint's (MessageEndpointRole): Receive and Send each grant one access. Any
      // other value, SendAndReceive included, falls to the else branch and grants both.
      if (roleConstValue == (ushort)MessageEndpointRole.Receive)
      {
        outputTypeBuilder.AddReadAccess();
      }
      else if (roleConstValue == (ushort)MessageEndpointRole.Send)
      {
        outputTypeBuilder.AddWriteAccess();
      }
      else
      {
        outputTypeBuilder.AddReadAccess().AddWriteAccess();
      }
    }

    /// <summary>
    /// Updates the data type based on the plugin terminal and the suffix parameters
    /// </summary>
    private static void UpdateDataTypeBasedOnPluginWithSuffix(Terminal pluginTerminal, DataCommsTypeBuilderBase outputTypeBuilder, DataCommsRefnumProvider dataCommsProvider, ValriTor defaultPluginType, Func<ValriTor, bool> isSpecificPluginType, string inputTypeSuffix, string outputTypeSuffix)
    {
      // The type is pulled even when unwired. A non-plugin result is replaced by the default
      // plugin type, so the terminal type stays well formed either way.
      pluginTerminal.PullInputType();
      if (!isSpecificPluginType(pluginTerminal.DataType))
      {
        pluginTerminal.DataType = defaultPluginType;
      }
      // The root constraint is only set for a wired plugin. When unwired, the builder keeps
      // whatever constraint it already had.
      if (pluginTerminal.IsConnected)
      {
        string refnumUdrClass = RefnumAttributes.GetRefnumUdrClass(pluginTerminal.DataType);
        // The suffix match ignores case. A class name that does not end with inputTypeSuffix
        // leaves the builder unconstrained.
        if (refnumUdrClass.EndsWith(inputTypeSuffix, StringComparison.OrdinalIgnoreCase))
        {
          // The input suffix is swapped for the output suffix, e.g. "Foo_Plugin" becomes
          // "Foo_Endpoint" or "Foo_Configuration" depending on the caller.
          refnumUdrClass = refnumUdrClass.Substring(0, refnumUdrClass.Length - inputTypeSuffix.Length) + outputTypeSuffix;
          outputTypeBuilder.SetRootConstraint(dataCommsProvider.GetGenericClass(refnumUdrClass));
        }
      }
    }

    /// <summary>
    /// Updates the data type based on the plugin terminal
    /// </summary>
    public static void UpdateMessageEndpointDataTypeBasedOnPlugin(Terminal pluginTerminal, DataCommsTypeBuilderBase outputTypeBuilder, DataCommsRefnumProvider dataCommsProvider)
    {
      // Maps a message "_Plugin" class to its "_Endpoint" class.
      UpdateDataTypeBasedOnPluginWithSuffix(pluginTerminal, outputTypeBuilder, dataCommsProvider, dataCommsProvider.MessagePluginRefnum, DataTypes.MessageInterfaces.IsMessagePlugin, "_Plugin", "_Endpoint");
    }

    /// <summary>
    /// Updates the data type based on the plugin terminal
    /// </summary>
    public static void UpdateMessageConfigurationDataTypeBasedOnPlugin(Terminal pluginTerminal, DataCommsTypeBuilderBase outputTypeBuilder, DataCommsRefnumProvider dataCommsProvider)
    {
      // Maps a message "_Plugin" class to its "_Configuration" class.
      UpdateDataTypeBasedOnPluginWithSuffix(pluginTerminal, outputTypeBuilder, dataCommsProvider, dataCommsProvider.MessagePluginRefnum, DataTypes.MessageInterfaces.IsMessagePlugin, "_Plugin", "_Configuration");
    }

    /// <summary>
    /// Updates the data type based on the plugin terminal
    /// </summary>
    public static void UpdateTagEndpointDataTypeBasedOnPlugin(Terminal pluginTerminal, DataCommsTypeBuilderBase outputTypeBuilder, DataCommsRefnumProvider dataCommsProvider)
    {
      // Maps a tag "_Plugin" class to its "_Endpoint" class.
      UpdateDataTypeBasedOnPluginWithSuffix(pluginTerminal, outputTypeBuilder, dataCommsProvider, dataCommsProvider.TagPluginRefnum, TagInterfaces.IsTagPlugin, "_Plugin", "_Endpoint");
    }

    /// <summary>
    /// Updates the data type based on the plugin terminal
    /// </summary>
    public static void UpdateTagConfigurationDataTypeBasedOnPlugin(Terminal pluginTerminal, DataCommsTypeBuilderBase outputTypeBuilder, DataCommsRefnumProvider dataCommsProvider)
    {
      // Maps a tag "_Plugin" class to its "_Configuration" class.
      UpdateDataTypeBasedOnPluginWithSuffix(pluginTerminal, outputTypeBuilder, dataCommsProvider, dataCommsProvider.TagPluginRefnum, TagInterfaces.IsTagPlugin, "_Plugin", "_Configuration");
    }

    /// <summary>
    /// Gets the bool value of the source constant of a terminal
    /// </summary>
    /// <param name="terminal">DFIR terminal</param>
    /// <returns>false: terminal not connected; true/false: the bool constant value if present; null: if constant value is not present</returns>
    internal static bool? TryGetBooleanValueOnSourceConstant(Terminal terminal)
    {
      // If the terminal is not connected, return false
      if (!terminal.IsConnected)
      {
        // An unwired terminal reads as false, so callers cannot tell it apart from a wired false
        // constant.
        return false;
      }
      else
      {
        bool boolValue;
        // If the terminal is connected and source value is not available, return null
        if (!DataCommsCoreBaseNode.TryGetValueOnSourceConstant<bool>(terminal, out boolValue))
        {
          // Null means the terminal is wired but no bool constant value could be read from its
          // source.
          return null;
        }
        // if the terminal is connected and the source value is available, return value
        else
        {
          return boolValue;
        }
      }
    }
  }
}
