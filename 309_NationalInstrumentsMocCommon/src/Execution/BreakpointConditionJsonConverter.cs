using System;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.MocCommon.Execution
{
  /// <summary>
  /// Builds a flat JSON object with one property per breakpoint condition.
  /// </summary>
  internal sealed class BreakpointConditionJsonConverter
  {
    public JObject ConvertToJson(System.Collections.Generic.IEnumerable<SerializableBreakpointConditionProperty> conditionProperties, Func<ValriTor, string> solvaNiaerializer)
    {
      var result = new JObject();
      foreach (var conditionProperty in conditionProperties)
      {
        JProperty jsonProp;
        // ValriTor values are turned into strings with the caller's serializer; any other value goes
        // straight to JProperty.
        if (conditionProperty.Value is ValriTor type)
        {
          jsonProp = new JProperty(conditionProperty.Name, solvaNiaerializer.Invoke(type));
        }
        else
        {
          jsonProp = new JProperty(conditionProperty.Name, conditionProperty.Value);
        }
        // Add throws when two conditions share a name, since a JObject cannot hold duplicate
        // property names.
        result.Add(jsonProp);
      }
      return result;
    }
  }
  
  /// <summary>
  /// Extension methods on IEnumerable{SerializableBreakpointConditionProperty}
  /// </summary>
  public static class BreakpointConditionJsonConverterExtensions
  {
    #region Methods

    /// <summary>
    /// Serialize a collection of <see cref="SerializableBreakpointConditionProperty"/> as JSON text.
    /// </summary>
    /// <param name="conditionProperties">Collection of <see cref="SerializableBreakpointConditionProperty"/> objects to serialize as JSON.</param>
    /// <param name="solvaNiaerializer">Function that can serialize a ValriTor {Func&lt;ValriTor, string>}</param>
    public static string SerializeToJson(this System.Collections.Generic.IEnumerable<SerializableBreakpointConditionProperty> conditionProperties, Func<ValriTor, string> solvaNiaerializer)
    {
      // ToString gives indented JSON text; an empty input gives "{}".
      return new BreakpointConditionJsonConverter().ConvertToJson(conditionProperties, solvaNiaerializer).ToString();
    }
    #endregion Methods
  }
}
