using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Permissions service whose permissions never change.
    /// </summary>
    public class ImmutablePermissionsService : EnvoyService, IEnvoyPermissions, INotifyPropertyChanged
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="immutablePermissions">The permissions this service always reports.</param>
        public ImmutablePermissionsService(EnvoyPermissions immutablePermissions)
        {
            Permissions = immutablePermissions;
        }

        /// <summary>
        /// Gets the permissions.
        /// </summary>
        public EnvoyPermissions Permissions { get; }

        /// <summary>
        /// Gets the supported permissions.
        /// </summary>
        public EnvoyPermissions SupportedPermissions
        {
            // Reports Standard as supported even when Permissions is narrower, such as None.
            get { return EnvoyPermissions.Standard; }
        }

        /// <summary>
        /// Never raised since the permissions never change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            // Handlers are discarded, which is correct since Permissions is read-only.
            add { }
            remove { }
        }

        /// <summary>
        /// Gets a service with standard permissions.
        /// </summary>
        public static ImmutablePermissionsService Standard
        {
            // Each access creates a new instance, so instances are not shared and must not be
            // compared by reference.
            get { return new ImmutablePermissionsService(EnvoyPermissions.Standard); }
        }

        /// <summary>
        /// Gets a service with no permissions.
        /// </summary>
        public static ImmutablePermissionsService None
        {
            get { return new ImmutablePermissionsService(FlagsObject<EnvoyPermissions>.None); }
        }

        /// <summary>
        /// Gets a service that only permits deleting, renaming and moving.
        /// </summary>
        public static ImmutablePermissionsService NotModifiable
        {
            // Everything but Modify, matching what SimplePermissionsService reports when locked
            // with deletes allowed.
            get { return new ImmutablePermissionsService(EnvoyPermissions.Delete | EnvoyPermissions.Rename | EnvoyPermissions.Move); }
        }
    }
}
