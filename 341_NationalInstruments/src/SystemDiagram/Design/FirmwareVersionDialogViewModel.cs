/*
 * Holds the state behind the firmware version dialog. Each available version string is wrapped in
 * a FirmwareDialogVersionItem paired with the installed version, and the first item is
 * preselected. The message text depends on how many versions are offered and on whether the
 * installed version is known or equal to the single offered one.
 */
using NationalInstruments.Core;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class FirmwareVersionDialogViewModel : NotifyPropertyChangedBase
    {
        public FirmwareVersionDialogViewModel(string installedVersion, IReadOnlyList<string> availableVersions)
        {
            InstalledVersion = installedVersion;
            AvailableVersions = availableVersions;
            // Versions keeps the order of availableVersions. With an empty list the selection is
            // null.
            Versions = AvailableVersions.Select(v => new FirmwareDialogVersionItem(v, InstalledVersion)).ToList();
            SelectedVersionItem = Versions.FirstOrDefault();
        }

        public bool HasMultipleVersions => AvailableVersions.Count > 1;

        public IReadOnlyList<FirmwareDialogVersionItem> Versions { get; }

        public FirmwareDialogVersionItem SelectedVersionItem { get; set; }

        public string SelectedVersion => SelectedVersionItem.Version;

        public string MessageText { get; protected set; }

        protected IReadOnlyList<string> AvailableVersions { get; }

        protected string InstalledVersion { get; }

        /// <summary>
        /// With two or more versions, the message only states the installed version or says it is
        /// unknown. With one version "2.0": installed empty gives the update-from-unknown message,
        /// installed "2.0" gives the reinstall message, and installed "1.0" gives the update
        /// message from 1.0 to 2.0.
        /// </summary>
        public virtual void InitializeMessageText()
        {
            if (HasMultipleVersions)
            {
                MessageText = CreateCurrentlyInstalledFirmwareMessage(InstalledVersion);
            }
            else
            {
                if (string.IsNullOrEmpty(InstalledVersion))
                {
                    MessageText = string.Format(CultureInfo.CurrentCulture,
                        NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareVersionDialog_UpdateFromUnknownMessage, SelectedVersionItem.Version);
                }
                else
                {
                    // This is ordinal string equality, so "2.0" and "2.0.0" count as different
                    // versions.
                    if (AvailableVersions.FirstOrDefault() == InstalledVersion)
                    {
                        MessageText = string.Format(CultureInfo.CurrentCulture,
                            NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareVersionDialog_ReinstallMessage, SelectedVersionItem.Version);
                    }
                    else
                    {
                        MessageText = string.Format(CultureInfo.CurrentCulture,
                            NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareVersionDialog_UpdateMessage, InstalledVersion, SelectedVersionItem.Version);
                    }
                }
            }
        }

        private string CreateCurrentlyInstalledFirmwareMessage(string installedVersion)
        {
            return string.IsNullOrEmpty(installedVersion) ?
                NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareDialog_VersionUnknownMessage :
                string.Format(CultureInfo.CurrentCulture,
                    NationalInstruments.Restricted.SystemDesigner.Resources.LocalizedStrings.FirmwareDialog_CurrentVersionText, installedVersion);
        }
    }
}
