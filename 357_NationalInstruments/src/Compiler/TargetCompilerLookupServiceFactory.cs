using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Environment Service Factory for <see cref="ITargetCompilerLookup"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompilerLookup))]
    [BindsToModelDefinitionType("EnvoyManagerRootEnvoy")]
    [ImmediateBind]
    public class TargetCompilerLookupServiceFactory : ProjectEnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new lookup service is created for each bind; it keeps no state of its own beyond
            // the project it is attached to.
            return new TargetCompilerLookupService();
        }
    }

    /// <summary>
    /// Helper methods for <see cref="ITargetCompilerLookup"/>.
    /// </summary>
    public static class TargetCompilerLookupHelper
    {
        /// <summary>
        /// Gets the target compiler lookup service.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns><see cref="ITargetCompilerLookup"/></returns>
        public static ITargetCompilerLookup GetTargetCompilerLookup(this Project project)
        {
            // Returns null when the root envoy has no lookup service bound.
            return project.EnvoyManagerRootEnvoy.QueryService<ITargetCompilerLookup>().FirstOrDefault();
        }
    }
}
