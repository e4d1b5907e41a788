using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// Marks properties that are persisted; the defaults are an encrypted, public credential.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Visibility", 
        Justification = "Sharing a property, have a similar meaning.")]
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Category", 
        Justification = "Sharing a property, have a similar meaning.")]
    public sealed class PersistentCredentialAttribute: Attribute
    {
        /// <summary>
        /// Construct a public credential
        /// </summary>
        public PersistentCredentialAttribute()
        {
            Visibility = CredentialVisibility.Encrypted;
            Category = CredentialCategory.Public;
        }
        /// <summary>
        /// How should this credential be stored, either encrypted or readable
        /// </summary>
        public CredentialVisibility Visibility { get; set; }
        /// <summary>
        /// Visible to client, or must be queried through another client.
        /// </summary>
        public CredentialCategory Category { get; set; }
    }
}
