using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// How confidential are the credentials?
    /// </summary>
    public enum CredentialVisibility 
    {
        /// <summary>
        /// Default handling, encrypted
        /// </summary>
        Encrypted, 
        /// <summary>
        /// The credential is stored for user convenience so should not be encrypted, 
        /// the information could be viewed by visiting the site and so does not
        /// represent a security risk.
        /// </summary>
        Readable
    }

    /// <summary>
    /// How accessible are the credentials?
    /// </summary>
    public enum CredentialCategory 
    {
        /// <summary>
        /// Any client can access and update these credentials
        /// </summary>
        Public, 
        /// <summary>
        /// These credentials can only be inspected by the owning client
        /// </summary>
        Private,
        /// <summary>
        /// Not a stored credential, only used to declare Credential names. An event exists, 
        /// but does not have any stored data.
        /// </summary>
        EventOnly
    }
    
    /// <summary>
    /// Credentials for each user
    /// </summary>
    public interface ICredentials
    {
        /// <summary>
        /// Write a text value that represent the requested member
        /// </summary>
        /// <param name="parameter">A member of (Primary address, N, F, CompanyName, JobTitle)</param>
        /// <param name="value">The value to serialize</param>
        /// <returns>The serialized value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Cast not available")]
        string Serialize(string parameter, object value);
        /// <summary>
        /// Recover a typed value an serialized (string) field.
        /// </summary>
        /// <param name="parameter">The name of the parameter to deserialize.</param>
        /// <param name="type">
        /// Allowed types are
        ///     bool 
        ///     string 
        ///     DateTime
        /// </param>
        /// <param name="value">The value to deserialize</param>
        /// <returns>The deserialized value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1007:UseGenericsWhereAppropriate", Justification = "Cast not available")]
        object Deserialize(string parameter, Type type, string value);
    }
}
