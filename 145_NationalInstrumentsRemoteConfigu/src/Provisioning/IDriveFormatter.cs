using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteConfiguration.Wpf.Provisioning
{
    /// <summary>
    /// Interface for a specific device type to do two tasks: find which SimpleVolumes are applicable
    /// to format, and update or provision the device regarding a particular system image.
    /// </summary>
    interface IDriveFormatter
    {
        /// <summary>
        /// When formatting the device, the system image installer supports applying a specific system image to the
        /// device, or updating a preconfigured device with an update cab file.
        /// </summary>
        string SourceDiskImagePath
        {
            // FormatAsync takes no image argument and applies the file named here, so set this
            // before calling it. It may be a full system image or an update cab file.
            // FindDiskImages can list candidate paths, and IsDiskImageSupported can check one.
            get; set;
        }

        /// <summary>
        /// When formatting the device, in some cases, we need to operate on a specific drive to format. In some
        /// systems, this does not need to be set since the entire device will be formatted, for example a preconfigured
        /// cRIO.
        /// </summary>
        SimpleVolume TargetDrive
        {
            // Also read by FormatAsync, so assign it before starting a format. Choose it from
            // GetSupportedDrives, calling RefreshSupportedDrives first if attached volumes may
            // have changed. Some devices are formatted as a whole and leave this unset, so an
            // implementation must not assume a drive is always present.
            get; set;
        }

        /// <summary>
        /// Manual trigger for the object to rescan the system to find applicable devices.
        /// </summary>
        void RefreshSupportedDrives();

        /// <summary>
        /// Find the SimpleVolumes of this device type.
        /// </summary>
        IEnumerable<SimpleVolume> GetSupportedDrives();

        /// <summary>
        /// Search a folder that is expected to containing system image disk image files or update cab
        /// files, and return a list full paths to all files of the expected extensions for this device.
        /// </summary>
        /// <param name="searchPath">The path to search for disk image files.</param>
        IEnumerable<string> FindDiskImages(string searchPath);

        /// <summary>
        /// Indicates if the given file representing a system image disk image or update cab file
        /// is supported by DIP formatters that own this interface.
        /// </summary>
        /// <remarks>Equivalent to opening the <paramref name="diskImagePath"/> in Package Manager.</remarks>
        bool IsDiskImageSupported(string diskImagePath);

        /// <summary>
        /// Applies the specified system image located at <see cref="SourceDiskImagePath"/> to the
        /// <see cref="TargetDrive"/>.
        /// </summary>
        /// <param name="cancellationToken">Token to abort the formatting task.</param>
        /// <param name="progress">An object to be notified of progress updates.</param>
        /// <returns><see cref="Task"/></returns>
        Task FormatAsync(IProgress<int> progress, CancellationToken cancellationToken);
    }
}
