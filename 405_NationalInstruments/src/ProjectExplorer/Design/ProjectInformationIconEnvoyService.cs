using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Provides the functionality to save the project information icon when the project is saved.
    /// </summary>
    public class ProjectInformationIconEnvoyService : EnvoyService
    {
        /// <summary>
        /// Saves the project information icon when the project is saved.
        /// </summary>
        protected override Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            // The icon is only written when the service has an envoy; the passed-in envoy
            // parameter is not used.
            if (this.AssociatedEnvoy != null)
            {
                ((ProjectInformationIcon)this.AssociatedEnvoy.ReferenceDefinition).WriteToStorage();
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
