using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Handles loading new file types in package.
    /// </summary>
    public interface IPackageExternalFileTypeLoader
    {
        /// <summary>
        /// Handles if a new load event needs to be handled.
        /// </summary>
        Task HandleLoadAsync();

        /// <summary>
        /// Handles if a new unload event needs to be handled.
        /// </summary>
        Task HandleUnloadAsync();

        /// <summary>
        /// Gets the file extension that this package handles.
        /// </summary>
        string FileExtensionHandled { get; }
    }
}
