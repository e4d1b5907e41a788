/*
 * Hooks the compare target family into project initialization. Its only active behavior is
 * choosing the default target. The command-line, new-project and project-parsed callbacks do
 * nothing.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.SourceModel
{
    /// <summary>
    ///  Handles the CompareTarget project intialization.
    /// </summary>
    [ExportProjectInitialization]
    public class CompareProjectInitialization : IProjectInitialization
    {
        /// <summary> Create the default target for the CompareTarget target family.</summary>
        /// <inheritdoc/>
        public ITargetScopeService CreateDefaultTarget(Project project)
        {
            // Picks the first project target whose envoy has the CompareTarget definition type. If
            // the project has none, the result is null, so callers must handle a missing default
            // target.
            return project.GetTargets().FirstOrDefault(target => target.Envoy.ModelDefinitionType == CompareTarget.ModelDefinitionTypeKeyword);
        }

        /// <inheritdoc/>
        public void InitFromCommandLine(Project project, CommandLineArguments arguments)
        {
            //not applicable
        }

        /// <inheritdoc/>
        public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            //not applicable
        }

        /// <inheritdoc/>
        public void OnProjectParsed(Project project, IParsableVersionInformation parsedVersionInfo)
        {
            //not applicable
        }

        /// <inheritdoc/>
        public Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            // Returns an already completed task, so awaiting it after background loading finishes
            // at once.
            return Task.CompletedTask;
        }
    }
}
