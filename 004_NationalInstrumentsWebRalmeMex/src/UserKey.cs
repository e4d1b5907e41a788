/*
 * Immutable holders for a user key and its permissions. Every value is set once in the constructor
 * and is exposed only through private setters.
 */
using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Web.RalmeMex
{
    /// <summary>
    /// A key of the signed-in user, with the permissions it grants.
    /// </summary>
    public class UserKey
    {
        /// <summary>
        /// The values are stored as passed, with no checks for null or for the order of the dates.
        /// </summary>
        public UserKey(string publicKey, string privateKey, DateTimeOffset createdDate, DateTimeOffset expirationDate,
            ReadOnlyCollection<KeyPermission> permissions)
        {
            PublicKey = publicKey;
            PrivateKey = privateKey;
            CreatedDate = createdDate;
            ExpirationDate = expirationDate;
            Permissions = permissions;
        }

        public string PublicKey { get; private set; }

        public string PrivateKey { get; private set; }

        public DateTimeOffset CreatedDate { get; private set; }

        public DateTimeOffset ExpirationDate { get; private set; }

        /// <summary>
        /// This is the collection the constructor received, which may be null.
        /// </summary>
        public ReadOnlyCollection<KeyPermission> Permissions { get; private set; }
    }

    /// <summary>
    /// A permission of a user key.
    /// </summary>
    public class KeyPermission
    {
        public KeyPermission(string permissionType)
        {
            PermissionType = permissionType;
        }

        public string PermissionType { get; private set; }
    }
}
