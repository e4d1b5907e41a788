using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Sets of envoy permissions.
    /// </summary>
    public static class EnvoyPermissionsExtensions
    {
        /// <summary>
        /// Gets the permissions without some.
        /// </summary>
        /// <param name="permissions">The permissions.</param>
        /// <param name="removed">The permissions taken away.</param>
        /// <returns>The permissions left.</returns>
        public static EnvoyPermissions Except(this EnvoyPermissions permissions, EnvoyPermissions removed)
        {
            return permissions & ~removed;
        }

        /// <summary>
        /// Gets whether a permissions service does not grant all the permissions asked for.
        /// </summary>
        /// <param name="permissions">The service.</param>
        /// <param name="permission">The permissions asked for.</param>
        /// <returns>Whether one of them is not granted.</returns>
        public static bool LacksPermission(this IEnvoyPermissions permissions, EnvoyPermissions permission)
        {
            return (permissions.Permissions & permission) != permission;
        }

        /// <summary>
        /// Gets whether a permissions service of an envoy does not grant all the permissions asked for; an envoy with
        /// no permissions service has them all.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <param name="permission">The permissions asked for.</param>
        /// <returns>Whether one of them is not granted.</returns>
        public static bool LacksPermission(this Envoy envoy, EnvoyPermissions permission)
        {
            return envoy.QueryService<IEnvoyPermissions>().Any(permissions => permissions.LacksPermission(permission));
        }

        extension(Envoy envoy)
        {
            /// <summary>Gets whether the envoy may be moved (259/390's component editor asks before a move).</summary>
            public bool CanMove => !envoy.LacksPermission(EnvoyPermissions.Move);

            /// <summary>Gets whether the envoy may be renamed.</summary>
            public bool CanRename => !envoy.LacksPermission(EnvoyPermissions.Rename);

            /// <summary>Gets whether the envoy's content may be changed.</summary>
            public bool CanModify => !envoy.LacksPermission(EnvoyPermissions.Modify);

            /// <summary>Gets whether the envoy is locked: its content may not be changed.</summary>
            public bool IsLocked => envoy.LacksPermission(EnvoyPermissions.Modify);
        }
    }
}
