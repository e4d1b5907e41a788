using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;


namespace NationalInstruments.Dfir.Plugin
{
    /// <summary>
    /// Helper interface for builders for sufficient access to write the builder.
    /// </summary>
    public interface IPluginNodeDfirBuilderHelper
    {
        /// <summary>
        /// The current build spec that the dfir builder is being used within
        /// </summary>
        BuildSpec BuildSpec { get; }
    }
}
