using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// A specialization of the credentials that gives a definition of User Credentials
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "String is needed")]
    public class UserCredentials : Credentials
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public UserCredentials()
        {
        }

        /// <summary>
        /// The first (given) name of the signed in user
        /// </summary>
        public virtual string GivenName { get; set; }

        /// <summary>
        /// The last/family/surname of the currently signed in user
        /// </summary>
        public virtual string FamilyName { get; set; }

        /// <summary>
        /// The primary email address of the currently signed in user
        /// </summary>
        public virtual string Email { get; set; }

        /// <summary>
        /// The user's alias
        /// </summary>
        public virtual string AliasName { get; set; }

        /// <summary>
        /// The name of the company the user is affiliated with
        /// </summary>
        public virtual string CompanyName { get; set; }

        /// <summary>
        /// The unique numerical id of the user.
        /// </summary>
        public virtual string PrimaryAddressId { get; set; }

        /// <summary>
        /// Job title
        /// </summary>
        public virtual string JobTitle { get; set; }

        /// <summary>
        /// Unique user identifier - this maps onto the existing Profile Id and is exposed here to give a more meaningful API.
        /// A method to access the existing data. It is recommended that UserIdentifier is used instead.
        /// </summary>
        public virtual string ProfileId { get; set; }

        /// <summary>
        /// Unique user identifier - alias of the profile Id and replaces it.
        /// </summary>
        public virtual string UserIdentifier { get; set; }

        /// <summary>Copy the user credential's state to this object</summary>
        /// <param name="credentials">Copy to this object</param>
        public virtual void CopyFrom(UserCredentials credentials)
        {
            // Is each property read/write, because if it is then should be copied
            foreach (var property in typeof(UserCredentials).GetProperties().Where(item => item.CanWrite))
            {
                // Uses the base type's writable properties; a derived instance resolves to its
                // overrides, but properties added only in a derived class are not copied.
                property.SetValue(this, property.GetValue(credentials));
            }
        }

        /// <summary>Remove previously stored user credentials</summary>
        /// <remarks>Use with extreme caution. This object is expected to be shared by the whole instance, so null valued properties have a different meaning than empty properties.</remarks>
        public virtual void Clear()
        {
            // Every writable property must be a string; a property of another type would make
            // SetValue throw.
            foreach (var property in typeof(UserCredentials).GetProperties().Where(item => item.CanWrite))
            {
                property.SetValue(this, string.Empty);
            }
        }
    }
}
