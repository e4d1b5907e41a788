/*
 * Immutable user record with an id, an organisation id, a login and optional first name, last name
 * and email. Equality compares all six strings, and the hash combines the same six, so two users
 * with the same login but a different email are distinct.
 */
using System;
using System.Collections.Generic;

namespace NationalInstruments.Skyline.MessageBus.Auth
{
    public class AuthUser
    {
        /// <summary>
        /// Only id, orgId and login are checked, and null or empty for any of them raises
        /// ArgumentNullException; the name and email parts may be null.
        /// </summary>
        public AuthUser(string id, string orgId, string login, string firstName, string lastName, string email)
        {
            if (string.IsNullOrEmpty(id))
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (string.IsNullOrEmpty(orgId))
            {
                throw new ArgumentNullException(nameof(orgId));
            }

            if (string.IsNullOrEmpty(login))
            {
                throw new ArgumentNullException(nameof(login));
            }

            Id = id;
            OrgId = orgId;
            Login = login;
            FirstName = firstName;
            LastName = lastName;
            Email = email;
        }

        public string Id { get; }

        public string OrgId { get; }

        public string Login { get; }

        public string FirstName { get; }

        public string LastName { get; }

        public string Email { get; }

        public override bool Equals(object obj)
        {
            var policyUser = obj as AuthUser;
            return
                policyUser != null &&
                Id == policyUser.Id &&
                OrgId == policyUser.OrgId &&
                Login == policyUser.Login &&
                FirstName == policyUser.FirstName &&
                LastName == policyUser.LastName &&
                Email == policyUser.Email;
        }

        public override int GetHashCode()
        {
            // A null optional field adds zero through EqualityComparer, so users missing a name or
            // email still hash without error; overflow wraps in the unchecked default.
            var hashCode = -1085281887;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(OrgId);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Login);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(FirstName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(LastName);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Email);
            return hashCode;
        }
    }
}
