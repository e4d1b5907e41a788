#region Using directives
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
#endregion

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// A factory that creates the <see cref="IProjectItemInfo"/> services for a <see cref="DistributionDefinition"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [BindsToModelDefinitionType("DistributionDefinition")]
    internal class DistributionProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Implementation of the CreateService method to create and return a new dependency project item info service.
        /// </summary>
        /// <returns>A <see cref="ProjectItemInfoSourceFileReferenceDefaultService"/></returns>
        protected override EnvoyService CreateService()
        {
            // Distribution definitions reuse the default source-file-reference project item info.
            // Host.CreateInstance builds the instance so that its composed dependencies are
            // supplied.
            return Host.CreateInstance<ProjectItemInfoSourceFileReferenceDefaultService>();
        }
    }
}
