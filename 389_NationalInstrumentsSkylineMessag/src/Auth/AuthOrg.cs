/*
 * Immutable organisation record holding an id, a name and an owner id, all required. Two instances
 * are equal when all three strings match, and the hash mixes the same three values, so equal
 * records always hash alike and work as dictionary keys or set members.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class AuthOrg
    {
        /// <summary>
        /// Empty strings are rejected the same as null, and both raise ArgumentNullException.
        /// </summary>
        public AuthOrg(string id, string name, string ownerId)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (string.IsNullOrEmpty(ownerId))
            {
                throw new ArgumentNullException(nameof(ownerId));
            }

            Id = id;
            Name = name;
            OwnerId = ownerId;
        }

        public string Id { get; }

        public string Name { get; }

        public string OwnerId { get; }

        public override bool Equals(object obj)
        {
            var policyOrg = obj as AuthOrg;
            return
                policyOrg != null &&
                Id == policyOrg.Id &&
                Name == policyOrg.Name &&
                OwnerId == policyOrg.OwnerId;
        }

        public override int GetHashCode()
        {
            // Each step multiplies the running value and adds one field's hash; overflow wraps in
            // the default unchecked context.
            var hashCode = -1985341697;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OwnerId);
            return hashCode;
        }
    }
}
