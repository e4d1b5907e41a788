using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Permissions service that can be locked to restrict the permissions.
    /// </summary>
    public class SimplePermissionsService : EnvoyService, IEnvoyPermissions, INotifyPropertyChanged
    {
        private bool _isLocked;

        /// <summary>
        /// Gets or sets whether the permissions are locked.
        /// </summary>
        public bool IsLocked
        {
            get { return _isLocked; }
            set
            {
                // Notifies only on an actual change; Permissions is raised too because it derives
                // from IsLocked.
                if (value != _isLocked)
                {
                    _isLocked = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsLocked"));
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Permissions"));
                }
            }
        }

        /// <summary>
        /// Gets the current permissions, depending on whether the service is locked.
        /// </summary>
        public EnvoyPermissions Permissions
        {
            get
            {
                if (!IsLocked)
                {
                    return SupportedPermissions;
                }
                // Changing this flag raises no notification, so bound views see the new value only
                // after IsLocked changes.
                return AllowDeleteRenameAndMoveWhenLocked
                    ? SupportedPermissions.Except(EnvoyPermissions.Modify)
                    : FlagsObject<EnvoyPermissions>.None;
            }
        }

        /// <summary>
        /// Gets the supported permissions.
        /// </summary>
        public EnvoyPermissions SupportedPermissions
        {
            get { return EnvoyPermissions.Standard; }
        }

        /// <summary>
        /// Raised when a property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets whether deleting, renaming and moving stay allowed while locked; true by default.
        /// </summary>
        public bool AllowDeleteRenameAndMoveWhenLocked { get; set; } = true;
    }
}
