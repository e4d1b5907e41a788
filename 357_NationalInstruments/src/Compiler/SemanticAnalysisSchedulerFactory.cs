using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// One scheduler is created per envoy manager root envoy, because it is bound to that model
    /// definition type and bound immediately rather than on first query.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ISemanticAnalysisScheduler))]
    [BindsToModelDefinitionType("EnvoyManagerRootEnvoy")]
    [ImmediateBind]
    public class SemanticAnalysisSchedulerFactory : ProjectEnvoyServiceFactory
    {
        #region EnvoyServiceFactory Overrides

        /// <summary>
        /// Creates an instance of type <see cref="SemanticAnalysisScheduler"/>.
        /// </summary>
        /// <returns>A new instance of type <see cref="SemanticAnalysisScheduler"/></returns>
        protected override EnvoyService CreateService() => new SemanticAnalysisScheduler();

        #endregion
    }

    internal static class SemanticAnalysisSchedulerExtensions
    {
        /// <summary>
        /// Gets the single instance of type <see cref="ISemanticAnalysisScheduler"/> associated with the <see cref="Project"/>.
        /// </summary>
        /// <param name="project">The <see cref="Project"/> in the relevant <see cref="EnvoyManager"/>.</param>
        /// <returns>The <see cref="ISemanticAnalysisScheduler"/> in the <see cref="EnvoyManager"/>.</returns>
        internal static ISemanticAnalysisScheduler GetSemanticAnalysisScheduler(this Project project) =>
            project.EnvoyManagerRootEnvoy.QueryService<ISemanticAnalysisScheduler>().Single();
    }
}
