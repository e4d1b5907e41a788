using System.Collections.Generic;
using System.Windows;
using System.Threading.Tasks;
using System.Threading;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Interface providing data import capabilities.
    /// </summary>
    public interface IImportData
    {
        /// <summary>
        /// Gets the weight of the import. Not guaranteed to be in a certain range and may change between releases.
        /// </summary>
        double Weight { get; }

        /// <summary>
        /// Gets the file extension of files that are supported by the import data.
        /// </summary>
        string FileExtension { get; }

        /// <summary>
        /// Determines whether or not the items in the specified path can be imported.
        /// </summary>
        /// <param name="path">The full path to the data to import.</param>
        /// <returns><c>true</c> if path contains data that can be imported, otherwise <c>false</c>.</returns>
        bool CanImport(string path);

        /// <summary>
        /// Imports data from the specified path.
        /// </summary>
        /// <param name="project">The project to import data items into.</param>
        /// <param name="path">The full path to the file to import.</param>
        /// <param name="token">A token associated with the import. Used to cancel the import.</param>
        /// <returns>The data items imported from the file.</returns>
        Task<IEnumerable<Envoy>> ImportDataAsync(Project project, string path, CancellationToken token);

        /// <summary>
        /// Gets a value indicating whether or not the import can be cancelled.
        /// </summary>
        bool CanCancel { get; }
    }
}
