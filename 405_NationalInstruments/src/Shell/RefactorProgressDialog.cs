using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PlatformFramework.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation): the runner of the refactorings that update what refers to
    // renamed or moved items, from its callers (the component editor's root namespace rename, the entry point renames,
    // the type definition member renames). Its progress is shown as the edit site's busy state, a failure in a message
    // box under its error title.

    /// <summary>
    /// Runs a refactoring of a project: an <see cref="IRefactorOperation"/>, or a callback handed the dependencies of the
    /// project's linker that resolve to given envoys; the edit site is busy meanwhile, and a failure is shown to the user.
    /// </summary>
    public class RefactorProgressDialog
    {
        /// <summary>Initializes a new instance of the <see cref="RefactorProgressDialog"/> class.</summary>
        /// <param name="project">The project refactored.</param>
        public RefactorProgressDialog(Project project)
            : this(project, LocalizedStrings.RefactorProgress_Title, LocalizedStrings.RefactorProgress_ErrorTitle)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="RefactorProgressDialog"/> class.</summary>
        /// <param name="project">The project refactored.</param>
        /// <param name="title">What the refactoring is called.</param>
        /// <param name="errorTitle">The title a failure is shown under.</param>
        public RefactorProgressDialog(Project project, string title, string errorTitle)
        {
            Project = project;
            Title = title;
            ErrorTitle = errorTitle;
        }

        /// <summary>Gets the project refactored.</summary>
        public Project Project { get; }

        /// <summary>Gets what the refactoring is called.</summary>
        public string Title { get; }

        /// <summary>Gets the title a failure is shown under.</summary>
        public string ErrorTitle { get; }

        /// <summary>Gets how far the last refactoring went, in percent.</summary>
        public int Progress { get; private set; }

        /// <summary>Gets what the last refactoring updated, or null.</summary>
        public RefactorDependencyResults Results { get; private set; }

        /// <summary>Runs a refactoring operation.</summary>
        /// <param name="operation">The operation.</param>
        /// <param name="editSite">The edit site shown busy meanwhile, or null.</param>
        /// <returns>Whether it succeeded.</returns>
        public Task<bool> UpdateDependenciesAndRefactorAsync(IRefactorOperation operation, DocumentEditSite editSite)
        {
            return RunAsync(editSite, async () => Results = await operation.RefactorAsync(ReportProgress));
        }

        /// <summary>Hands the dependencies that resolve to an envoy to a refactoring callback.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="options">Which dependencies.</param>
        /// <param name="editSite">The edit site shown busy meanwhile, or null.</param>
        /// <param name="refactorDependencies">Updates the dependencies (told the progress and the results to fill); the
        /// files it returns are let go after.</param>
        /// <returns>Whether it succeeded.</returns>
        public Task<bool> UpdateDependenciesAndRefactorAsync(
            Envoy envoy,
            FindDependencyFlags options,
            DocumentEditSite editSite,
            Func<IList<IQualifiedDependency>, Action<int>, RefactorDependencyResults, Task<IEnumerable<ILockedSourceFile>>> refactorDependencies)
        {
            return UpdateDependenciesAndRefactorAsync(new[] { envoy }, options, editSite, refactorDependencies);
        }

        /// <summary>Hands the dependencies that resolve to the envoys to a refactoring callback.</summary>
        /// <param name="envoys">The envoys.</param>
        /// <param name="options">Which dependencies.</param>
        /// <param name="editSite">The edit site shown busy meanwhile, or null.</param>
        /// <param name="refactorDependencies">Updates the dependencies (told the progress and the results to fill); the
        /// files it returns are let go after.</param>
        /// <returns>Whether it succeeded.</returns>
        public Task<bool> UpdateDependenciesAndRefactorAsync(
            IEnumerable<Envoy> envoys,
            FindDependencyFlags options,
            DocumentEditSite editSite,
            Func<IList<IQualifiedDependency>, Action<int>, RefactorDependencyResults, Task<IEnumerable<ILockedSourceFile>>> refactorDependencies)
        {
            return RunAsync(editSite, async () =>
            {
                var results = new RefactorDependencyResults();
                var dependencies = RefactorDependencyResults.FindDependencies(Project?.Linker, envoys, options);
                var lockedSourceFiles = await refactorDependencies(dependencies, ReportProgress, results);
                foreach (var lockedSourceFile in lockedSourceFiles ?? Enumerable.Empty<ILockedSourceFile>())
                {
                    lockedSourceFile.Dispose();
                }
                Results = results;
            });
        }

        private void ReportProgress(int percentComplete)
        {
            Progress = Math.Max(0, Math.Min(100, percentComplete));
        }

        private async Task<bool> RunAsync(DocumentEditSite editSite, Func<Task> refactor)
        {
            Progress = 0;
            Results = null;
            using (editSite?.SetBusy())
            {
                try
                {
                    await refactor();
                    ReportProgress(100);
                    return true;
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                    NIMessageBox.Show(e.Message, ErrorTitle);
                    return false;
                }
            }
        }
    }
}
