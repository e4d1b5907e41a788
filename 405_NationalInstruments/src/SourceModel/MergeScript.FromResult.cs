using NationalInstruments.Composition;

namespace NationalInstruments.SourceModel
{
    // Written new: a merge script read from a built one (309's literals and 318's control definitions replace models
    // by the scripts they build).
    public partial class MergeScript
    {
        /// <summary>Reads a merge script from the result of a build.</summary>
        /// <param name="result">The result of a build.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The merge script.</returns>
        public static MergeScript FromResult(MergeScriptBuildResult result, ICompositionHost host)
        {
            return FromString(result.Script, host);
        }
    }
}
