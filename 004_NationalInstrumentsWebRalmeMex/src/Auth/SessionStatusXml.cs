using System.ComponentModel;
using System.Xml.Serialization;
using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    /// <summary>
    /// XML for a session status query.
    /// </summary> 
    [XmlRoot(ElementName = "AuthStatus", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class SessionStatusXml
    {
        /// <summary>
        /// Gets or sets authentication token.
        /// </summary>
        [XmlElement(ElementName = "AuthToken")]
        public string AuthToken { get; set; }

        /// <summary>
        /// Gets or sets secret.
        /// </summary>
        [XmlElement(ElementName = "Secret")]
        public string Secret { get; set; }

        /// <summary>
        /// Gets or sets remmember me token.
        /// </summary>
        [XmlElement(ElementName = "RememberMeToken")]
        public string RememberMeToken { get; set; }

        /// <summary>
        /// Gets or sets User details
        /// </summary>
        [XmlElement(ElementName = "UserDetails")]
        public UserDetailsXml UserDetails { get; set; }
    }
}
