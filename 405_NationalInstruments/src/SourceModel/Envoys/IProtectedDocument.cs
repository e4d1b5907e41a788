using System.ComponentModel;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (no part declares them; 124's, 130's, 162's and 298's caches name them as provided interfaces): the envoy
    // services of protected documents (a protected VI's permissions; the model definition type a file's protected form has),
    // which 351's protected VI services implement and 351's, 259's and 390's commands ask for.

    /// <summary>
    /// The permissions of a protected document's envoy: what it supports and what it currently allows.
    /// </summary>
    public interface IProtectedDocument : IEnvoyPermissions, INotifyPropertyChanged
    {
        /// <summary>Gets the permissions the document supports when nothing restricts it.</summary>
        EnvoyPermissions SupportedPermissions { get; }
    }

    /// <summary>
    /// Tells the model definition type of the protected form of a file's document.
    /// </summary>
    public interface IProtectedFileService
    {
        /// <summary>Gets the model definition type of the protected form.</summary>
        BindingKeyword ProtectedModelDefinitionType { get; }
    }

    /// <summary>
    /// Permission checks over several permission services.
    /// </summary>
    public static class EnvoyPermissionsEnumerableExtensions
    {
        /// <summary>
        /// Gets whether any of the services lacks the permission.
        /// </summary>
        /// <param name="permissions">The services.</param>
        /// <param name="permission">The permission.</param>
        /// <returns>Whether one of them lacks it.</returns>
        public static bool AnyLackPermission(this System.Collections.Generic.IEnumerable<IEnvoyPermissions> permissions, EnvoyPermissions permission)
        {
            foreach (var item in permissions)
            {
                if (item != null && item.LacksPermission(permission))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
