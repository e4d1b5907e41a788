/*
 * Rebuilds a ProjectFolderData from the XML element the generator writes, and is keyed by the
 * generator's own schema namespace constant. The composition host creates the folder instance, the
 * attributes are read, then the folder is initialised with its container type and set as the parse
 * result.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;

using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.ProjectExplorer.Modeling;

namespace NationalInstruments.ProjectExplorer.ProjectFolder
{
    [Export(typeof(IModelParser))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ExportMetadata("ParserNamespace", ProjectFolderItemGenerator.SchemaUri)]
    public class ProjectFolderItemParser : XmlModelParser
    {
        /// <summary>
        /// Set by composition; OnParse needs it to create the folder instance.
        /// </summary>
        [Import]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Returns true only when the reader is at a ProjectFolder element with a non-empty name
        /// and a ContainerType attribute; otherwise it returns false and leaves Result unset.
        /// </summary>
        protected override bool OnParse()
        {
            if (XmlReader.IsStartElement(ProjectFolderItemGenerator.ProjectFolderElementStr))
            {
                ProjectFolderData folder = Host.CreateInstance<ProjectFolderData>();

                string qualifiedName = XmlReader.GetAttribute(ProjectFolderItemGenerator.QualifiedNameElementStr);
                string containerTypeAttribute = XmlReader.GetAttribute(ProjectFolderItemGenerator.ContainerTypeElementStr);

                // An empty ContainerType value still passes, because only null is rejected here.
                if (!string.IsNullOrEmpty(qualifiedName) && containerTypeAttribute != null)
                {
                    folder.Name = new QualifiedName(qualifiedName);

                    // Any value other than "Folder", such as "" or "folder", ends up as
                    // TypeFilteredFolder.
                    if (containerTypeAttribute == ProjectFolderContainerType.Folder.ToString())
                    {
                        folder.Init(ProjectFolderContainerType.Folder);
                    }
                    else
                    {
                        folder.Init(ProjectFolderContainerType.TypeFilteredFolder);
                    }
                    Result.RootElement = folder;
                    return true;
                }
            }
            return false;
        }
    }
}
