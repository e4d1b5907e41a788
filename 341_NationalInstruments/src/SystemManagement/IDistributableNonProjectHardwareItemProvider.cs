using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Finds the hardware configuration items outside the project that a hardware distribution can carry, and
    /// exports them to a file.
    /// </summary>
    public interface IDistributableNonProjectHardwareItemProvider
    {
        /// <summary>
        /// Gets the extension of the files <see cref="ExportItemsToFileAsync"/> writes.
        /// </summary>
        string ExportFileExtension { get; }

        /// <summary>
        /// Gets whether the configuration program the provider works through is installed.
        /// </summary>
        bool IsNiMaxInstalled { get; }

        /// <summary>
        /// Finds the items that can be distributed.
        /// </summary>
        Task<IEnumerable<NonProjectHardwareItemInfo>> FindDistributableItemsAsync();

        /// <summary>
        /// Exports the items to a temporary file and returns its path.
        /// </summary>
        Task<string> ExportItemsToFileAsync(IEnumerable<NonProjectHardwareItemInfo> items);
    }
}
