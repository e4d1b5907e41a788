using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Shell;
using System.Windows;
using NationalInstruments.Composition;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	/// <summary>
	/// Model for the project tree layout; NonShared, so each import gets its own instance.
	/// </summary>
	[ModelDefinitionType(ProjectDataManager.ModelDefinitionTypeString)]
	[Export(typeof(ProjectManager))]
	[Export(typeof(Definition))]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	public class ProjectDataManager : Definition, IModel
	{
		#region Constants

		public const string ModelDefinitionTypeString = "NationalInstruments.ProjectExplorer.Modeling.ProjectDataManager";

		internal const string ProjectExplorerQualifiedName = "ProjectExplorer";

		#endregion

		#region Internal Properties

		[Import]
		public IDocumentManager DocumentManager { get; set; }

		[Import]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// DataItemMap stores an map between the Qualified Name of an element on the Project
		/// and a ProjectDataItem that holds all the information associated with that element.
		/// </summary>
		internal Dictionary<QualifiedName, ProjectDataItem> DataItemMap { get; set; }

		/// <summary>
		/// Throws if no root has been added; Init or the parser must run first.
		/// </summary>
		internal ProjectRootDataItem Root
		{
			get
			{
				return this.Children.OfType<ProjectRootDataItem>().First();
			}
		}
		
		/// <summary>
		/// Null when the manager is not in a file or that file's main definition is not a Project.
		/// </summary>
		internal Project AssociatedProject
		{
			get
			{
				if(this.File != null)
				{
					// At the moment only one top-level element can be defined within a SourceFile.
					if(this.File.MainDefinition is Project)
					{
						return this.File.MainDefinition as Project;
					}
				}
				return null;
			}
		}

		#region RegisteredExtensions
		/// <summary>
		/// A Map between defined file extension and the default owner (based on extension.)
		/// </summary>
		internal Dictionary<string, ProjectDataItem> RegisteredExtensionsMap { get; set; }

		#endregion

        #endregion



		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the ProjectDataManager class.
		/// </summary>
		public ProjectDataManager()
		{
			// Initialize the attributes' default values.
			DataItemMap = new Dictionary<QualifiedName,ProjectDataItem>();

			RegisteredExtensionsMap = new Dictionary<string, ProjectDataItem>();
		}
		#endregion

		#region Internal Properties

		internal ProjectManager ProjectManager { get; set; }

		#endregion


		#region Internal Methods

		/// <summary>
		/// Initializes the ProjectDataManager with a ProjectRootDataItem.
		/// </summary>
		/// <param name="root"></param>
		internal void Init(ProjectRootDataItem root = null)
		{
			// A null root means no saved layout: one data item is built for each project item that
			// offers IProjectItemInfo.
			if(root == null)
			{
                            root = new ProjectRootDataItem(this.Name, this);

							// Create a dataItem for each item on the AssociatedProject
							foreach (Envoy projectItem in this.AssociatedProject.DefaultTarget.Children.OfType<Envoy>())
							{
								//Cannot display the ProjectDataManager File on the ProjectExplorer;
								//this will cause infinite recursion.
								if (projectItem != null && projectItem.DocumentTypeIdentifier != ModelDefinitionTypeString)
								{
									IProjectItemInfo itemInfo = projectItem.QueryService<IProjectItemInfo>().FirstOrDefault();
								
									if (itemInfo != null)
									{
										this.CreateDataItem(projectItem, root);                                     
									}
								}
							}
			}

			// Created after the tree is complete, so the ProjectManager sees every item.
			this.ProjectManager = new ProjectManager(this);
		}

		/// <param name="item"></param>
		/// <param name="parent"></param>
		internal ProjectDataItem CreateDataItem(Envoy item, ProjectDataItem parent)
		{
			ProjectDataItem dataItem = null;

			// Folder items are recognised by document type; all others become plain data items.
			if(item.DocumentTypeIdentifier.Equals("NationalInstruments.ProjectExplorer.ProjectFolder.ProjectFolderData"))
			{
				dataItem = new ProjectFolderDataItem(item.Name, this, parent);
			}
			else
			{
				dataItem = new ProjectDataItem(item.Name, this, parent);
			}

			return dataItem;
		}
		#endregion

		#region IModel Members

		public IModelGenerator CreateGenerator()
		{
			return this.Host.CreateInstance<ProjectDataManagerGenerator>();
		}

		public IList<ModelBatchRule> ModelBatchRules
		{
			get
			{
				// A new list is built on every read.
				return new List<ModelBatchRule>(){new ItemAddedToProjectBatchRule()};
			}
		}

		public string ModelName
		{
			get
			{
				return "Project Explorer";
			}
		}
		
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
		public IWiringBehavior WiringBehavior
		{
			get
			{
				// The ProjectDataManager wiring behavior is irrelevant since UI and models are defined separately.
				return null;
			}
		}

		public IWiringBehavior DefaultWiringBehavior
		{
			get { return null; }
		}

		#endregion
	}
}
