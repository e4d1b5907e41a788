using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using NationalInstruments.SourceModel.Envoys;
using System.Xml;
using NationalInstruments.SourceModel.Naming;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	[Export(typeof(ProjectDataManagerGenerator))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ProjectDataManagerGenerator : XmlModelGenerator
	{
		
		#region Schema Info

		/// <summary>
		/// SchemaUri, ProjectRootItemElementStr, ProjectItemElementStr etc. 
		/// </summary>
		public const string SchemaUri = "http://www.ni.com/ProjectData.xsd";
		internal const string ProjectRootItemElementStr = "ProjectRootItem";
		internal const string ProjectItemElementStr = "ProjectItem";
		internal const string QualifiedNameElementStr = "QualifiedName";
		internal const string ContainerTypeElementStr = "ContainerType";

		internal const string SortTypeElementStr = "SortType";

		#endregion
		
		/// <summary>
		/// Writes ProjectExplorer, then one nested ProjectRootItem holding the ProjectItem tree. A
		/// manager that is not a ProjectDataManager writes nothing.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", Justification = "TODO", MessageId = "0#")]
        public override void Generate(Element element, PropertyContext propertyContext)
		{
			ProjectDataManager dataManager = element as ProjectDataManager;

			// If this generator isn't associated with a datamanager element, fail gracefully.
			if (dataManager == null)
				return;

			// Begin writing the XML for this data manager.
			XmlWriter.WriteStartElement("ProjectExplorer", SchemaUri);

			GenerateProjectExplorerElement(dataManager.ProjectManager.Root);

			XmlWriter.WriteEndElement();
		}

		/// <summary>
		/// Depth-first, one element per item, opened and closed here. An item with no data item
		/// writes no start element yet still writes an end element.
		/// </summary>
		private void GenerateProjectExplorerElement(ProjectExplorerItem currentItem)
		{

			//Start Element

			if (currentItem.DataItem is ProjectRootDataItem)
			{
				XmlWriter.WriteStartElement(ProjectRootItemElementStr);
			}
			else if (currentItem.DataItem != null)
			{
				XmlWriter.WriteStartElement(ProjectItemElementStr);

				XmlWriter.WriteAttributeString(QualifiedNameElementStr, currentItem.QualifiedName.ToString());

				// Set a bool to indicate whether or not a data item is a container or not.
				if (currentItem.DataItem is ProjectFolderDataItem)
				{
					// Only the presence of ContainerType matters to the parser, which ignores its
					// value.
					XmlWriter.WriteAttributeString(ContainerTypeElementStr, true.ToString());     
				}
			}

			// If the sort order of the item is not being inherited from parent ...
			if (currentItem.SortType != ContainerSortType.SameAsParent)
			{	// ... save it in the data file
				XmlWriter.WriteAttributeString(SortTypeElementStr, currentItem.SortType.ToString());
			}

			foreach (ProjectExplorerItem child in currentItem.ProjectItemChildren)
			{
				GenerateProjectExplorerElement(child);
			}

			// End Element
			XmlWriter.WriteEndElement();
		}
	}
}
