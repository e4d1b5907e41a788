using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Linking;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (the component editor's dependency upgrades call it on the project, without the shell's progress
    // dialog; declared in no part): the refactoring of the dependencies that resolve to envoys.
    public partial class Project
    {
        /// <summary>
        /// Finds the dependencies of the project's linker that resolve to the envoys (as the options say) and hands them to
        /// a refactoring callback, which updates them and fills the results; the files it returns are let go after.
        /// </summary>
        /// <param name="envoys">The envoys.</param>
        /// <param name="options">Which dependencies.</param>
        /// <param name="progress">Told how far the refactoring went, or null.</param>
        /// <param name="refactorDependencies">Updates the dependencies (told the progress and the results to fill).</param>
        /// <returns>The task of the results.</returns>
        public async Task<RefactorDependencyResults> UpdateDependenciesAndRefactorAsync(
            IEnumerable<Envoy> envoys,
            FindDependencyFlags options,
            RefactorOperationProgress progress,
            Func<IList<IQualifiedDependency>, Action<int>, RefactorDependencyResults, Task<IEnumerable<ILockedSourceFile>>> refactorDependencies)
        {
            var results = new RefactorDependencyResults();
            var dependencies = RefactorDependencyResults.FindDependencies(Linker, envoys, options);
            var lockedSourceFiles = await refactorDependencies(dependencies, percent => progress?.Invoke(Math.Max(0, Math.Min(100, percent))), results).ConfigureAwait(true);
            foreach (var lockedSourceFile in lockedSourceFiles ?? Enumerable.Empty<ILockedSourceFile>())
            {
                lockedSourceFile.Dispose();
            }
            return results;
        }

        /// <summary>
        /// Finds the dependencies of the project's linker that resolve to the envoys and hands them to a refactoring
        /// callback that keeps no files.
        /// </summary>
        /// <param name="envoys">The envoys.</param>
        /// <param name="options">Which dependencies.</param>
        /// <param name="progress">Told how far the refactoring went, or null.</param>
        /// <param name="refactorDependencies">Updates the dependencies (told the progress and the results to fill).</param>
        /// <returns>The task of the results.</returns>
        public Task<RefactorDependencyResults> UpdateDependenciesAndRefactorAsync(
            IEnumerable<Envoy> envoys,
            FindDependencyFlags options,
            RefactorOperationProgress progress,
            Func<IList<IQualifiedDependency>, Action<int>, RefactorDependencyResults, Task> refactorDependencies)
        {
            return UpdateDependenciesAndRefactorAsync(envoys, options, progress, async (dependencies, report, results) =>
            {
                await refactorDependencies(dependencies, report, results).ConfigureAwait(true);
                return Enumerable.Empty<ILockedSourceFile>();
            });
        }
    }
}
