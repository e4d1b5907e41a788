using NationalInstruments.SystemsManagement;
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NationalInstruments.Skyline.SystemManagement
{
    // This is the old simple and RPC agnostic way to inform the server what request to call
    internal sealed class SimpleFunctionRequest : IFunctionRequest
    {
        public SimpleFunctionRequest(string functionName, params object[] argumentValues)
        {
            this.Name = functionName;
            this.Arguments = new SimpleArgs(argumentValues);
        }
        public string Name { get; }
        public IFunctionArgs Arguments { get; }

        private class SimpleArgs : IFunctionArgs
        {
            public SimpleArgs(object[] argumentValues)
            {
                // Builds a JSON-like array. For example, arguments 3, "abc" and true give
                // [3,"abc","True"], and no arguments give [].
                SerializedArgs = "[" + string.Join(",", argumentValues.Select(FormatValue)) + "]";
            }
            public string SerializedArgs { get; }

            private string FormatValue(object value)
            {
                // Only int is emitted unquoted. Other numeric types, such as long or double, are
                // quoted like strings.
                if (value is int)
                {
                    return ((int)value).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    // Invariant formatting keeps decimal separators independent of the current
                    // culture. The value's text is escaped and inserted between quotes.
                    return JsonConvert.ToString(FormattableString.Invariant($"{value}"));
                }
            }
        }
    }
}
