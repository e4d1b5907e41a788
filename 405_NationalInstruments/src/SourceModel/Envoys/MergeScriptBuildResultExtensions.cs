using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Merges a script of envoys into a scope (written new from its caller, the data items of an old project moved into
    /// the data scope of its data index file).
    /// </summary>
    public static class MergeScriptBuildResultExtensions
    {
        /// <summary>
        /// Adds copies of the script's envoys, with their definitions and child envoys, under a scope envoy; a name the
        /// scope already holds gets a number.
        /// </summary>
        /// <param name="result">The script.</param>
        /// <param name="scope">The scope envoy.</param>
        /// <returns>The envoys added.</returns>
        public static MergeResult MergeInto(this MergeScriptBuildResult result, Envoy scope)
        {
            var script = MergeScript.FromString(result.Script, scope.Host);
            var options = new ModelParserOptions { ParseReason = ParseReason.Copy };
            var added = new List<Element>();
            foreach (var envoy in script.Root.Elements().Select(element => UniversalParser.ParseRoot(scope.Host, element.CreateReader(), options)).OfType<Envoy>())
            {
                envoy.Name = EnvoyExtensions.MakeUniqueName(scope, envoy.Name, NameUniqueness.LocalToScope);
                scope.AddEnvoy(envoy);
                added.Add(envoy);
            }
            return new MergeResult { ElementsAdded = added };
        }
    }
}
