using System;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Persistence;
using System.Xml;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export(typeof(IModelParser))]
	[ExportMetadata("ParserNamespace", ProjectDataManagerGenerator.SchemaUri)]
	public class ProjectDataManagerParser : XmlModelParser
	{
		#region Imports
		
		[Import]
		public ICompositionHost Host { get; set; }

		[Import]
		public IDocumentManager DocumentManager { get; set; }

		#endregion

		/// <summary>
		/// Overloaded OnParse() method.
		/// </summary>
		protected override bool OnParse()
		{
			// Handles only a ProjectExplorer start element; otherwise returns false and builds
			// nothing.
			if (this.XmlReader.NodeType != XmlNodeType.Element)
				return false;

			if (!this.XmlReader.IsStartElement("ProjectExplorer"))
				return false;

			ProjectDataManager dataManager = this.Host.CreateInstance<ProjectDataManager>();

			dataManager.Name = new QualifiedName(ProjectDataManager.ProjectExplorerQualifiedName);
			
			// Move to the next element
			this.XmlReader.Read();

			ParseProjectRoots(dataManager);
			
			Result.RootElement = dataManager;

			return true;
		}

		/// <summary>
		/// Only one root is read. Children are added under dataManager.Root, which the root
		/// constructor has already registered, and Init then runs with that root so no default
		/// items are built.
		/// </summary>
		private void ParseProjectRoots(ProjectDataManager dataManager)
		{
			// The a ProjectExplorer element only has two valid children a ProjectRootItem or an EndElement.
			// Therefore either we are at a ProjectRootItem element and we need to start parsing that
			// or we are at the end of the ProjectExplorer element and we can return.
			// At the moment only one project root is supported.
			if (!this.XmlReader.IsStartElement(ProjectDataManagerGenerator.ProjectRootItemElementStr))
				return;

			ProjectRootDataItem projectRoot = new ProjectRootDataItem(dataManager.Name, dataManager);

			ParseSortType(projectRoot);

			// Move to the next element
			this.XmlReader.Read();

			// The loop is for project childen
			while(this.XmlReader.NodeType != XmlNodeType.EndElement || this.XmlReader.Name != "ProjectExplorer")
			{
				// A project root without children ends here; step past its closing tag.
				if (this.XmlReader.MoveToContent() == XmlNodeType.EndElement && this.XmlReader.Name == ProjectDataManagerGenerator.ProjectRootItemElementStr)
				{
					this.XmlReader.Read();
					continue;
				}
				ParseProjectItem(dataManager.Root);
			}

			dataManager.Init(projectRoot);
		}

		/// <summary>
		/// Reads the sibling ProjectItem elements under dataItem, each one's subtree by recursion,
		/// then consumes the closing ProjectItem or ProjectRootItem tag.
		/// </summary>
		private void ParseProjectItem(ProjectDataItem dataItem)
		{
			// We should be at a ProjectItemElement
			// If we are at the end of the ProjectRootElement return.
			if (!this.XmlReader.IsStartElement(ProjectDataManagerGenerator.ProjectItemElementStr)){
                        	return;
            }
			// This loop is for the children of a ProjectItem
			// If we are at the end of an element break out.
			while (this.XmlReader.NodeType != XmlNodeType.EndElement || (this.XmlReader.Name != ProjectDataManagerGenerator.ProjectItemElementStr && this.XmlReader.Name != ProjectDataManagerGenerator.ProjectRootItemElementStr))
			{

                // Each element's QualifiedName becomes its key in DataItemMap, so a duplicated
                // name makes the add in the setter throw.
                string qualifiedName = this.XmlReader.GetAttribute(ProjectDataManagerGenerator.QualifiedNameElementStr);

				ProjectDataItem newDataItem;
				
				if (IsContainerType())
				{
					newDataItem = new ProjectFolderDataItem(new QualifiedName(qualifiedName), dataItem.ProjectDataManager, dataItem);
				}
				else
				{
					newDataItem = new ProjectDataItem(new QualifiedName(qualifiedName), dataItem.ProjectDataManager, dataItem);
				}

				ParseSortType(newDataItem);

                // An empty element has no end tag, so a single Read moves past it; otherwise the
                // recursive call consumes its children and end tag.
                if (!this.XmlReader.IsEmptyElement)
                {
                    // Move to the next "child" element
                    this.XmlReader.Read();
                    ParseProjectItem(newDataItem);
                    // This consumes the end element and moves to the next element
                }
                else
                {
                    // Simpy move to the next element
                    this.XmlReader.Read();
                }
			}

			// Steps past the closing tag so the caller continues at the next sibling.
			this.XmlReader.Read();
		}

		private bool IsContainerType()
		{
			string containerType = this.XmlReader.GetAttribute(ProjectDataManagerGenerator.ContainerTypeElementStr);

			// Any non-empty value marks a folder; "False" also counts.
			if (!string.IsNullOrEmpty(containerType))
			{
				return true;
			}

			return false;
		}

		private void ParseSortType(ProjectDataItem item)
		{
			string storedSortType = this.XmlReader.GetAttribute(ProjectDataManagerGenerator.SortTypeElementStr);

			if (!String.IsNullOrEmpty(storedSortType))
			{
				// Each value the generator writes is read back; other values leave the sort type unchanged.
				if (storedSortType == ContainerSortType.ByName.ToString())
				{
					item.SortType = ContainerSortType.ByName;
				}
				else if (storedSortType == ContainerSortType.SameAsParent.ToString())
				{
					item.SortType = ContainerSortType.SameAsParent;
				}
				else if (storedSortType == ContainerSortType.Custom.ToString())
				{
					item.SortType = ContainerSortType.Custom;
				}
			}
		}
	}
}
