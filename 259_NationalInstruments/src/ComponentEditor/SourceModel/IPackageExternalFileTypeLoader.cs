using System.Threading.Tasks;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This interface is used to specify the handling of package external text files previously distributed
    /// before we had the first-class concept of text files inside of packages.
    /// </summary>
    public interface IPackageExternalFileTypeLoader
    {
        /// <summary>
        /// Method called when the external package is loaded.
        /// Returns a task to simulate asynchronous loading.
        /// </summary>
        Task HandleLoadAsync();

        /// <summary>
        /// Method called when the external package is unloaded.
        /// Returns a task to simulate asynchronous loading.
        /// </summary>
        Task HandleUnload();

        /// <summary>
        /// The file extension that is to be handled by this plugin.
        /// </summary>
        string FileExtensionHandled { get; }
    }
}
