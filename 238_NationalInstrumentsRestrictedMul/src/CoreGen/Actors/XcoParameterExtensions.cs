using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors
{
    /// <summary>
    /// Sets the parameters of a Xilinx core's configuration (its XCO parameters, by name) in the text the core generator
    /// reads: numbers in invariant decimal, Booleans as "true" or "false". A parameter set again takes the new value.
    /// </summary>
    public static class XcoParameterExtensions
    {
        public static void SetString(this Dictionary<string, string> parameters, string name, string value)
        {
            parameters[name] = value;
        }

        public static void SetInt(this Dictionary<string, string> parameters, string name, int value)
        {
            parameters[name] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetUInt(this Dictionary<string, string> parameters, string name, uint value)
        {
            parameters[name] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetDouble(this Dictionary<string, string> parameters, string name, double value)
        {
            parameters[name] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static void SetEnum(this Dictionary<string, string> parameters, string name, System.Enum value)
        {
            parameters[name] = value.ToString();
        }

        public static void SetBool(this Dictionary<string, string> parameters, string name, bool value)
        {
            parameters[name] = value ? "true" : "false";
        }
    }
}
