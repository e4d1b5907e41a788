using System.Threading.Tasks;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// The awaitable save of the active project (309's project optimizer saves the project it filled before compressing
    /// its settings). Written new: declared in no part of this generation.
    /// </summary>
    public static class DocumentManagerSaveExtensions
    {
        /// <summary>
        /// Saves the active project (<see cref="IDocumentManager.SaveProject"/>); the task ends with whether the project was
        /// saved, or fails with the error of the save.
        /// </summary>
        /// <param name="documentManager">The document manager.</param>
        /// <returns>The task of the save.</returns>
        public static Task<bool> SaveProjectAsync(this IDocumentManager documentManager)
        {
            var completion = new TaskCompletionSource<bool>();
            documentManager.SaveProject((saved, error) =>
            {
                if (error != null)
                {
                    completion.TrySetException(error);
                }
                else
                {
                    completion.TrySetResult(saved);
                }
            });
            return completion.Task;
        }
    }
}
