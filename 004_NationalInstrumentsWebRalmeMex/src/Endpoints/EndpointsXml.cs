/*
 * XmlSerializer models for the service list that EndpointPreValidate reads. A services root
 * carries a description attribute and repeated service child elements, and each service has name,
 * version, enabled and base attributes.
 */
using System;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Endpoints
{
    [XmlRoot(ElementName="services", IsNullable=false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ServicesXml
    {
        [XmlAttribute("description")]
        public string Description
        {
            get;
            set;
        }

        [XmlElement("service")]
        public ServiceXml[] Services
        {
            get;
            set;
        }
    }

    [XmlRoot(ElementName = "service", IsNullable = false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ServiceXml
    {
        [XmlAttribute("name")]
        public string Name
        {
            get;
            set;
        }

        [XmlAttribute("version")]
        public string Version
        {
            get;
            set;
        }

        /// <summary>
        /// XmlSerializer accepts only XML boolean text here; any other text makes deserialization
        /// fail, which DeserializeXmlFromStream reports as a malformed response.
        /// </summary>
        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get;
            set;
        }

        /// <summary>
        /// Used by EndpointPreValidate only when it is a well-formed absolute URI.
        /// </summary>
        [XmlAttribute("base")]
        public string Base
        {
            get;
            set;
        }
    }
}
