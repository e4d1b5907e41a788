using System.Linq;
using NationalInstruments.Dfir;
using Newtonsoft.Json;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Writes a build spec as the JSON text the LEIF builder hands to the native compiler library with a built component: the
    /// target's name, the build spec's source name and its compiler symbols (name, value, kind). Written new (declared in no
    /// part); the native library that reads it is absent, so the layout follows the builder's other JSON arguments.
    /// </summary>
    internal sealed class BuildSpecSerializer
    {
        /// <summary>Serializes the build spec.</summary>
        public string Serialize(BuildSpec buildSpec)
        {
            return JsonConvert.SerializeObject(new
            {
                TargetName = buildSpec.TargetName?.ToSerializedString(),
                BuildSpecSourceName = buildSpec.BuildSpecSourceName?.ToSerializedString(),
                Symbols = buildSpec.CompilerSymbols.Select(symbol => new { symbol.Name, symbol.Value, SymbolType = symbol.SymbolType.ToString() }),
            });
        }
    }
}
