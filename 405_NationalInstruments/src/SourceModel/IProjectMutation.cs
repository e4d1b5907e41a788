using System;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A change made to a project saved by an older version when it is loaded (written new from the mutations).
    /// </summary>
    public interface IProjectMutation
    {
        /// <summary>Gets when the mutation was added (mutations run in that order).</summary>
        DateTime DateAdded { get; }

        /// <summary>Gets the number of steps the mutation reports progress in; 0 when it has nothing to do.</summary>
        uint NumberOfMutationSteps { get; }

        /// <summary>
        /// Mutates the project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="progress">Told of each step.</param>
        /// <returns>Whether the project changed.</returns>
        Task<bool> MutateAsync(Project project, IProgress<IShowProgress> progress);

        /// <summary>
        /// Gets whether the project must not be loaded because the mutation can't be made.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <param name="customErrorMessage">The message shown to the user when the load is aborted.</param>
        /// <returns>Whether the load is aborted.</returns>
        bool ShouldMutationAbortLoad(Project project, out string customErrorMessage);
    }

    /// <summary>
    /// The progress a project mutation reports (written new: the mutations report it; its members are declared when a
    /// built part shows it).
    /// </summary>
    public interface IShowProgress
    {
    }
}
