using System.ComponentModel.Composition;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
  /// <summary>
  /// Extension methods to assist Data Comms Nodes processing
  /// </summary>
  internal static class DataCommsDfirExtensions
  {
    /// <summary>
    /// Increments the rank of the data type. Non-array types will be changed to arrays.
    /// </summary>
    /// <param name="dataType">Data type to be incremented</param>
    /// <returns>Rank of the array increases one</returns>
    public static ValriTor IncrementRank(this ValriTor dataType)
    {
      // An array gains one dimension over the same element type rather than being nested. For
      // example, a 1D int array becomes a 2D int array, and a scalar int becomes a 1D int array.
      return dataType.IsArray() ? dataType.GetElementType().MakeArray(dataType.GetRank() + 1) : dataType.MakeArray();
    }

    /// <summary>
    /// Associates a non scripted terminal if it has a connector pane, otherwise if a value is provided it creates a constant
    /// </summary>
    /// <param name="terminalAssociator">DFIR  terminal associator object</param>
    /// <param name="pluginTerminal">The pluginTerminal object</param>
    /// <param name="scriptedTerminal">The terminal object</param>
    /// <param name="value">the default value</param>
    /// <param name="datatype">the default dataype</param>
    /// <param name="diagram">current diagram</param>
    public static void AssociateOrWireConstantWithValue(this DecompositionTerminalAssociator terminalAssociator, Terminal pluginTerminal, Terminal scriptedTerminal, object value, ValriTor datatype, Diagram diagram)
    {
      // When wired, the scripted terminal takes over the outer connection by the plugin terminal's
      // name. When unwired, it is fed a constant of the given value and explicit type.
      if (pluginTerminal.IsConnected)
      {
        terminalAssociator.AssociateTerminalByIdentifier(pluginTerminal.Name, scriptedTerminal);
      }
      else
      {
        WiringHelpers.WireTogether(Constant.Create(diagram, value, datatype).OutputTerminal, scriptedTerminal, default(SourceModelIdSource));
      }
    }

    /// <summary>
    /// Associates a non scripted terminal if it has a connector pane, otherwise if a value is provided it creates a constant
    /// </summary>
    /// <param name="terminalAssociator">DFIR  terminal associator object</param>
    /// <param name="pluginTerminal">The pluginTerminal object</param>
    /// <param name="scriptedTerminal">The terminal object</param>
    /// <param name="value">the default value</param>
    /// <param name="diagram">current diagram</param>
    public static void AssociateOrWireConstantWithValue(this DecompositionTerminalAssociator terminalAssociator, Terminal pluginTerminal, Terminal scriptedTerminal, object value, Diagram diagram)
    {
      // Same as the typed overload, except the constant's type comes from the value itself.
      if (pluginTerminal.IsConnected)
      {
        terminalAssociator.AssociateTerminalByIdentifier(pluginTerminal.Name, scriptedTerminal);
      }
      else
      {
        WiringHelpers.WireTogether(Constant.Create(diagram, value).OutputTerminal, scriptedTerminal, default(SourceModelIdSource));
      }
    }
    /// <summary>
    /// Associates a non scripted terminal if it has a connector pane, otherwise if a value is provided it creates a constant
    /// </summary>
    /// <param name="terminalAssociator">DFIR  terminal associator object</param>
    /// <param name="pluginTerminal">The pluginTerminal object</param>
    /// <param name="scriptedTerminal">The terminal object</param>
    /// <param name="diagram">current diagram</param>
    public static void AssociateOrWireConstantWithDefaultValue(this DecompositionTerminalAssociator terminalAssociator, Terminal pluginTerminal, Terminal scriptedTerminal, Diagram diagram)
    {
      // When unwired, the default constant uses pluginTerminal.DataType, so that type must already
      // be resolved before decomposition.
      if (pluginTerminal.IsConnected)
      {
        terminalAssociator.AssociateTerminalByIdentifier(pluginTerminal.Name, scriptedTerminal);
      }
      else
      {
        //Create default constant
        WiringHelpers.WireTogether(Constant.CreateConstantWithDefaultValue(diagram, pluginTerminal.DataType).OutputTerminal, scriptedTerminal, default(SourceModelIdSource));
      }
    }
  }
}
