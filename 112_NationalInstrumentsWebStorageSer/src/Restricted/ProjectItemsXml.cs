/*
 * XML form of a project's item list: with XmlElement on the array, each item is written as a
 * repeated ProjectItem element directly inside ProjectItemCollection, with no wrapping array
 * element.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace NationalInstruments.Web.StorageServices.Restricted
{
    [XmlRoot("ProjectItemCollection", IsNullable = false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ProjectItemsXml
    {
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "XML serialization")]
        [XmlElement("ProjectItem")]
        public ProjectItemMetadataXml[] Items
        {
            get; set;
        }
    }
}
