using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Globalization;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Contains the properties of a host which can be selected
    /// </summary>
    internal sealed class SelectableHost
    {
        #region Construction

        /// <summary>
        /// Creates a new instance from an <see cref="IRemoteSystem"/> instance.
        /// </summary>
        /// <param name="remoteSystem">The remote system instance.</param>
        /// <param name="platformType">The platform type of the remote system.</param>
        public SelectableHost(
            IRemoteSystem remoteSystem,
            PlatformSupportType platformType)
        {
            // Only the remote constructor checks for null; the local constructor takes no argument
            // to check.
            remoteSystem.VerifyArgumentIsNotNull(nameof(remoteSystem));
            Hostname = remoteSystem.Hostname;
            ModelName = remoteSystem.ProductName;
            SerialNumber = remoteSystem.SerialNumber;
            PersistentSystemId = remoteSystem.PersistentSystemId;
            PlatformType = platformType;
        }

        /// <summary>
        /// Creates a new instance representing the Local System.
        /// </summary>
        public SelectableHost()
        {
            // The local system gets localized display texts and no serial number, so SerialNumber
            // stays null for it.
            Hostname = LocalizedStrings.AddHardwareDialog_Localhost;
            ModelName = LocalizedStrings.AddHardwareDialog_PC;
            // The fixed "localhost" ID is what ToString tests to recognise the local system, so
            // these two literals must stay the same.
            PersistentSystemId = "localhost";
            PlatformType = PlatformSupportTypeUtilities.Current;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the localized hostname of the host.
        /// </summary>
        public string Hostname { get; }

        /// <summary>
        /// Gets the localized model name of the host.
        /// </summary>
        public string ModelName { get; }

        /// <summary>
        /// Gets the serial number of the host.
        /// </summary>
        public string SerialNumber { get; }

        /// <summary>
        /// Gets the persistent system associated with the host.
        /// </summary>
        public string PersistentSystemId { get; }

        /// <summary>
        /// Gets the platform type supported by the host.
        /// </summary>
        public PlatformSupportType PlatformType { get; }

        #endregion

        #region Overridden Methods

        /// <inheritdoc />
        public override string ToString()
        {
            // A remote host is shown as hostname plus model through the label and sub-label
            // format; the local system uses its own root label instead.
            return PersistentSystemId == "localhost"
                ? LocalizedStrings.LocalSystemRoot_LabelText
                : string.Format(CultureInfo.CurrentCulture,
                    LocalizedStrings.SystemDiagramCommands_LabelSubLabelFormat, Hostname,
                    ModelName);
        }

        #endregion
    }
}
