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
    }
}
