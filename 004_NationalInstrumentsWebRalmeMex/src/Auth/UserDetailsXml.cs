/*
 * XML-serializable UserDetails element; the login handlers read its Username to build the
 * session's user details and fall back to UserDetails.Default when the element is missing.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    [XmlRoot(ElementName = "UserDetails", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class UserDetailsXml
    {
        /// <summary>
        /// Gets or sets the session username.
        /// </summary>
        [XmlElement(ElementName = "Username")]
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Username", Justification = "TODO")]
        public string Username { get; set; }
    }


  
}
