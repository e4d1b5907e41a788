using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Saves a project (written new from its caller, a project mutation that must save what it moved): saving a project is
    /// its envoys' services saving what they hold, as the document manager saves the active project.
    /// </summary>
    public static class ProjectSaveExtensions
    {
        /// <summary>
        /// Tells the services of every envoy of the project, breadth first, that the project is saved, one after another.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>The save.</returns>
        public static async Task SaveAsync(this Project project)
        {
            foreach (var envoy in project.GetDescendantsBreadthFirst().OfType<Envoy>().ToList())
            {
                foreach (var service in envoy.QueryService<EnvoyService>().ToList())
                {
                    await service.OnProjectSaveAsync().ConfigureAwait(true);
                }
            }
        }
    }
}
