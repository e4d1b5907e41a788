using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The firmware dialog that chooses between updating to one of the available versions and browsing for an image
    /// file: the version choice is selected when there is a version to choose, the browse choice otherwise.
    /// </summary>
    internal sealed class FirmwareRadioButtonDialogViewModel : NotifyPropertyChangedBase
    {
        private readonly string _installedVersion;
        private bool _isVersionRadioButtonSelected;
        private bool _isBrowseRadioButtonSelected;
        private string _selectedVersion;

        public FirmwareRadioButtonDialogViewModel(string installedVersion, IReadOnlyList<string> availableVersions)
        {
            _installedVersion = installedVersion;
            AvailableVersions = availableVersions;
            _selectedVersion = availableVersions.FirstOrDefault();
            _isVersionRadioButtonSelected = _selectedVersion != null;
            _isBrowseRadioButtonSelected = !_isVersionRadioButtonSelected;
        }

        public IReadOnlyList<string> AvailableVersions { get; }

        public string SelectedVersion
        {
            get { return _selectedVersion; }
            set { SetPropertyValue(ref _selectedVersion, value); }
        }

        public bool IsVersionRadioButtonSelected
        {
            get { return _isVersionRadioButtonSelected; }
            set { SetPropertyValue(ref _isVersionRadioButtonSelected, value); }
        }

        public bool IsBrowseRadioButtonSelected
        {
            get { return _isBrowseRadioButtonSelected; }
            set { SetPropertyValue(ref _isBrowseRadioButtonSelected, value); }
        }

        /// <summary>
        /// Gets the text telling which firmware version is installed.
        /// </summary>
        public string MessageText { get; private set; }

        public void InitializeMessageText()
        {
            MessageText = string.IsNullOrEmpty(_installedVersion)
                ? LocalizedStrings.FirmwareDialog_VersionUnknownMessage
                : string.Format(CultureInfo.CurrentCulture, LocalizedStrings.FirmwareDialog_CurrentVersionText, _installedVersion);
        }
    }
}
