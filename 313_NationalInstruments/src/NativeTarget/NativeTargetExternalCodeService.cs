using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Service that returns functions exported from various native modules.
    /// </summary>
    [TargetModel(NativeTargetDefinition.ModelDefinitionTypeLocalName, typeof(NativeTargetCompilerServices), RunSequence.AfterClassicTarget, typeof(IExternalCodeTarget))]
    public class NativeTargetExternalCodeService : EnvoyService, IExternalCodeTarget
    {
        /// <summary>
        /// Returns exported functions from a binary file
        /// </summary>
        /// <param name="libraryPath">Path to the binary file </param>
        /// <returns>readonly collection of exported function name and definition in string</returns>
        public IReadOnlyDictionary<string, string> GetExportedFunctions(string libraryPath)
        {
            // keys and values arrive as parallel sequences: the i-th key is the name of the i-th
            // definition.
            NativeCompilerLibrary.Instance.ReadSharedLibraryExports(libraryPath, out var keys, out var values);
            
            var exportedFunctionNames = keys.ToList();
            var exportedFunctionDefinition = values.ToList();
            // Zip stops at the shorter sequence. ToDictionary throws ArgumentException on a
            // duplicate name. Example: keys [a, b] and values [x, y] give {a: x, b: y}.
            return exportedFunctionNames.Zip(exportedFunctionDefinition, (k, v) => new { k, v })
                                      .ToDictionary(x => x.k, x => x.v);
        }
    }
}
