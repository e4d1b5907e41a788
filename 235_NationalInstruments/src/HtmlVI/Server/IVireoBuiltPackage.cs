using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.HtmlVI.Server
{
    /// <summary>
    /// Interface to declare the Vireo BuiltPackage API
    /// </summary>
    public interface IVireoBuiltPackage : IBuiltPackage
    {
        /// <summary>
        /// Gets a simplified text-based representation of the script dependencies.
        /// </summary>
        /// <param name="callingContext">The <see cref="HtmlVIRunContext"/> creating this text.</param>
        string GenerateScriptDependenciesText(HtmlVIRunContext callingContext);
    }
}
