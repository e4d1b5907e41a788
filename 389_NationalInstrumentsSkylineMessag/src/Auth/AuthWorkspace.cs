/*
 * Immutable description of a workspace, with value equality over its id, name, enabled flag and
 * default flag. AuthResult relies on it to pick the default workspace and to look workspaces up by
 * id.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class AuthWorkspace
    {
        public string Id { get; }

        public string Name { get; }

        public bool Enabled { get; }

        public bool IsDefault { get; }

        public AuthWorkspace(string id, string name, bool enabled, bool isDefault)
        {
            // Both id and name must be non-empty. An empty string raises ArgumentNullException
            // just as null does.
            if (string.IsNullOrEmpty(id)) { throw new ArgumentNullException(nameof(id)); }
            if (string.IsNullOrEmpty(name)) { throw new ArgumentNullException(nameof(name)); }

            Id = id;
            Name = name;
            Enabled = enabled;
            IsDefault = isDefault;
        }

        public override bool Equals(object obj)
        {
            // String comparison is ordinal and case-sensitive, so ids that differ only in case
            // count as different workspaces.
            return obj is AuthWorkspace workspace &&
                   Id == workspace.Id &&
                   Name == workspace.Name &&
                   Enabled == workspace.Enabled &&
                   IsDefault == workspace.IsDefault;
        }

        public override int GetHashCode()
        {
            // Folds the same four fields that Equals compares in a fixed order, so equal
            // workspaces always produce equal hashes.
            var hashCode = -1075381656;
            hashCode = hashCode * -1224136295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1224136295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1224136295 + EqualityComparer<bool>.Default.GetHashCode(Enabled);
            hashCode = hashCode * -1224136295 + EqualityComparer<bool>.Default.GetHashCode(IsDefault);
            return hashCode;
        }
    }
}
