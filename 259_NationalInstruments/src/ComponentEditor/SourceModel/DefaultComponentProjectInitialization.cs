/*
 * Ensures that each new project gets a null target and a top-level default component, creating
 * both inside one application-logic transaction that is committed once both calls return. The
 * other initialization hooks do nothing. The command-line and parse callbacks are empty, the
 * background-load callback returns an already completed task, and no default target scope service
 * is supplied.
 */
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Default project initialization for root components.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartMetadata("ExportIdentifier", "{54DF32DD-BDDE-41A0-B8CA-491962CAAA20}")]
    [ExportProjectInitialization]
    public sealed class DefaultComponentProjectInitialization : IProjectInitialization
    {
        void IProjectInitialization.InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            // Commit is the last statement in the block, so an exception from either creation call
            // skips it before the transaction is disposed.
            using (var transaction = project.TransactionManager.BeginTransaction("Creating null target and default component", TransactionPurpose.ApplicationLogic))
            {
                project.GetOrCreateNullTarget();

                // Creates the top-level component of the project.
                project.GetOrCreateDefaultComponent();

                transaction.Commit();
            }
        }

        void IProjectInitialization.InitFromCommandLine(Project project, CommandLineArguments arguments) { }

        /// <inheritdoc />
        void IProjectInitialization.OnProjectParsed(Project project, DynamicProperties.IParsableVersionInformation parsedVersionInfo)
        {
        }

        /// <inheritdoc />
        Task IProjectInitialization.OnSourceFileBackgroundLoadCompleteAsync(Project project)
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        ITargetScopeService IProjectInitialization.CreateDefaultTarget(Project project)
        {
            // Returning null means this initializer contributes no default target.
            return null;
        }
    }
}
