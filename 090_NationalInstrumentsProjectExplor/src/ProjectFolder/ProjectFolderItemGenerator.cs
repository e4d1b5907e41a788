/*
 * Writes a project folder as one empty XML element in its schema namespace, carrying two
 * attributes: the folder's qualified name and its container type as the enum name.
 * ProjectFolderItemParser reads these same constants back, so any change to an element or
 * attribute name here changes the saved format on both sides. The NonShared policy gives every
 * import its own generator instance.
 */
using System;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;

using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer.ProjectFolder
{
    /// <summary>
    /// Serializes a folder container as XML
    /// </summary>
    [Export(typeof(ProjectFolderItemGenerator))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ProjectFolderItemGenerator : XmlModelGenerator
    {
        #region Schema Constants

        /// <summary>
        /// The schema Uri under which the component is serialized.
        /// </summary>
        public const string SchemaUri = "http://www.vendor.example/ProjectFolder.xsd";

        /// <summary>
        /// Element and attribute names shared with the parser; they are part of the saved file
        /// format.
        /// </summary>
        internal const string ProjectFolderElementStr = "ProjectFolder";
        internal const string QualifiedNameElementStr = "QualifiedName";
        internal const string ContainerTypeElementStr = "ContainerType";

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#", Justification = "TODO")]
        public override void Generate(Element element, PropertyContext propertyContext)
        {
            ProjectFolderData folder = element as ProjectFolderData;
            XmlWriter.WriteStartElement(ProjectFolderElementStr, SchemaUri);
            XmlWriter.WriteAttributeString(QualifiedNameElementStr, folder.Name.ToString());
            // Enum ToString yields "Folder" or "TypeFilteredFolder", which the parser compares
            // against Folder.ToString().
            XmlWriter.WriteAttributeString(ContainerTypeElementStr, folder.FolderType.ToString());
            XmlWriter.WriteEndElement();
        }
    }
}
