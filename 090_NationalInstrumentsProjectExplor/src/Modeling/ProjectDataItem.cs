using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.ProjectExplorer.Modeling
{
	/// <summary>
	/// Tree-layout node keyed by qualified name; each node registers itself in its manager's
	/// DataItemMap.
	/// </summary>
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal class ProjectDataItem : Content
	{
		#region Private Members

		private QualifiedName _qualifiedName;

		#endregion

		#region Internal Properties

		internal QualifiedName QualifiedName
		{
			get
			{
				return _qualifiedName;
			}
			// Keeps DataItemMap in step: the old key is dropped before the new one is added. Add
			// throws if another item already owns the new name.
			set
			{
				// First, remove any other items from the list that point to our SourceElement
				if(_qualifiedName != null)
				{
					if(this.ProjectDataManager.DataItemMap.ContainsKey(_qualifiedName))
					{
						this.ProjectDataManager.DataItemMap.Remove(_qualifiedName);
					}
				}

				_qualifiedName = value;

				// Add a new entry in the Map
				this.ProjectDataManager.DataItemMap.Add(_qualifiedName, this);
			}
		}
		internal ProjectDataManager ProjectDataManager { get; set; }

		#endregion

		#region Constructor

		internal ProjectDataItem(QualifiedName itemName, ProjectDataManager dataManager, ProjectDataItem parent)
		{
			// The manager must be set before QualifiedName, whose setter writes to the manager's
			// map.
			this.ProjectDataManager = dataManager;
			// QualifiedName will remove the previous Element from the ProjectDataManager.DataItemMap
			// and then add an entry for this element and it's qualified name on the
			// end of the ProjectDataManager.DataItemMap.

			this.QualifiedName = itemName;

			// If parent is null, this is the root node of the project
			if(parent != null)
			{
				// A null parent means this is the root and is attached to the manager instead.
				parent.Children.Add(this);
			}
		}
		#endregion

		#region Public Properties

		public ContainerSortType SortType { get; internal set; }

		#endregion

		#region Internal Methods

		/// <summary>
		/// Unmaps this item and all its descendants before detaching it, so no stale names stay in
		/// the map.
		/// </summary>
		internal void RemoveItem()
		{
			// We need to remove all children from the map.
			// ProjectDataItem.QualifiedName.set removes the element from ProjectDataManager.
			// DataItemMap whenever QualifiedName is replaced.
			foreach(ProjectDataItem projectDataItem in this.GetSelfAndDescendantsBreadthFirst(null).OfType<ProjectDataItem>())
			{
				ProjectDataManager.DataItemMap.Remove(projectDataItem.QualifiedName);
			}

			Remove();
		}

		#endregion
	}
}
