/*
 * XmlSerializer models for the features exchange. A Features root holds repeated Feature elements,
 * each with a Name element and an optional Attributes list. Each Attribute item carries a name
 * attribute and holds its value as element text. The same types serve both the request and the
 * reply.
 */
using System;
using System.Xml.Serialization;

namespace NationalInstruments.Web.RalmeMex.Features
{
    [XmlRoot(ElementName = "Features", IsNullable = false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class FeaturesXml
    {
        [XmlElement("Feature")]
        public FeatureXml[] Features { get; set; }
    }

    [XmlRoot(ElementName = "Feature", IsNullable = false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class FeatureXml
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        /// <summary>
        /// When the Attributes element is absent this stays null, which FeaturesServiceClient
        /// treats as no attributes.
        /// </summary>
        [XmlArray(ElementName = "Attributes")]
        [XmlArrayItem(ElementName = "Attribute")]
        public FeatureAttributeXml[] Attributes { get; set; }
    }

    [XmlRoot(ElementName = "Attribute", IsNullable = false)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class FeatureAttributeXml
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
