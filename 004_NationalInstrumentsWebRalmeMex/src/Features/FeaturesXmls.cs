/*
 * XmlSerializer shapes for the feature request and reply: a Features root with one Feature element
 * per entry, each holding a Name and an optional Attributes list.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;



namespace NationalInstruments.Web.RalmeMex.Features
{
    [XmlRoot("Features", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FeaturesXml
    {

        /// <summary>
        /// XmlElement on an array makes the Feature elements repeat directly under the root, with
        /// no wrapper element.
        /// </summary>
        [XmlElement("Feature")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "XML serialization")]
        public FeatureXml[] Features { get; set; }
    }

    [XmlRoot("Feature", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FeatureXml
    {
        [XmlElement("Name")]
        public string Name { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "XML serialization")]
        [XmlArray("Attributes"), XmlArrayItem("Attribute")]
        public FeatureAttributeXml[] Attributes { get; set; }
    }

    [XmlRoot("Attribute", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FeatureAttributeXml
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The name comes from the name XML attribute and the value from the element text, so an
        /// Attribute element with name x and text y gives Name "x" and Value "y".
        /// </summary>
        [XmlText]
        public string Value { get; set; }
    }


}
