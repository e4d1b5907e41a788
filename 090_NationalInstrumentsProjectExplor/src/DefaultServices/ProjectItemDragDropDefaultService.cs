using System;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using System.Windows;
using NationalInstruments.ProjectExplorer.Modeling;
namespace NationalInstruments.ProjectExplorer.DefaultServices
{
	/// <summary>
	/// Provides default drag and drop capabilities to ProjectItems
	/// </summary>
	[ExportProjectService("NationalInstruments.ProjectExplorer.IProjectDragDropSupport")]
	[BindsToKeywords("ProjectItemDragDropDefaultService")]
	public class ProjectItemDragDropDefaultService : ProjectService, IProjectDragDropSupport
	{
		/// <summary>
		/// Found through the project manager on first use and cached afterwards.
		/// </summary>
		public ProjectExplorerItem AssociatedProjectExplorerItem
		{
			get
			{
				if(_associatedItem == null)
				{
					ProjectManager pm = AssociatedItem.Project.GetProjectManager();

					_associatedItem = pm.FindProjectItem(AssociatedItem);
				}

				return _associatedItem;
			}
		}
		ProjectExplorerItem _associatedItem = null;

		#region IProjectDragDropSupport Members

		/// <summary>
		/// Returns true if ProjectExplorerItem is able to participate in a drag operation
		/// </summary>
		public virtual bool CanDrag()
		{
			return true;
		}

		/// <summary>
		/// Sets the data this ProjectExplorerItem would like to be dragged in dragData
		/// </summary>
		/// <param name="dragData"></param>
		public virtual void OnDrag(IDataObject dragData)
		{
			//Any derived types that wish to attach additional data to the DataObject can do so here.
		}

		/// <summary>
		/// Returns true if ProjectExplorerItem can participate in a drop operation
		/// </summary>
		/// <param name="dropItemData"></param>
		public virtual bool CanDrop(IDataObject dropItemData)
		{
			// Returns false when the data carries no project item, when the target cannot hold
			// children, or when the drop would land on the item itself or inside its own subtree.
			ProjectExplorerItem dragItem = ProjectExplorerItem.GetDragDropData(dropItemData);

			if(dragItem != null)
			{
				ProjectExplorerItem thisItem = null;

				if(this.AssociatedProjectExplorerItem.CanHaveChildren)
				{
					thisItem = this.AssociatedProjectExplorerItem;
				}

				if(thisItem != null)
				{
					if(!Object.ReferenceEquals(dragItem,thisItem))
					{
						if(!thisItem.IsDescendantOf(dragItem))
						{
							// Items shown under type-filtered folders are not true children, so
							// moving them from there is refused.
							if(dragItem.Parent is ProjectFolderItem && ((ProjectFolderItem)dragItem.Parent).ContainerType == ProjectFolder.ProjectFolderContainerType.TypeFilteredFolder)
							{
								// We don't allow items in type filtered project folders to be dragged since they are not really children of the folder
								return false;
							}
							return true;
						}
					}

				}
			}

			return false;
		}

		/// <summary>
		/// Called when a ProjectItem has been dropped on this ProjectItem element
		/// </summary>
		/// <param name="dropItemData"></param>
		public virtual void OnDrop(IDataObject dropItemData)
		{
			ProjectExplorerItem dragItem = ProjectExplorerItem.GetDragDropData(dropItemData);

			if(dragItem != null)
			{
				ProjectExplorerItem thisItem = null;

				if(this.AssociatedProjectExplorerItem.CanHaveChildren)
				{
					thisItem = this.AssociatedProjectExplorerItem;
				}

				if(thisItem != null)
				{
					bool allowInsert = true;

					// Index within this item's children where the drop happened; compared with the
					// current index to skip no-op moves.
					int dropInsertionIndex = ProjectExplorerItem.GetDropInsertionIndexData(dropItemData);
					
					//If dropping an item back at its own position then don't allow drop
					if(dragItem.IsChildOf(thisItem))
					{
						// Same parent and same index means the drop would leave the tree
						// unchanged, so no transaction is opened.
						int dragItemOriginalIndex = thisItem.IndexOfItem(dragItem);

						if(dragItemOriginalIndex == dropInsertionIndex)
						{
							allowInsert = false;
						}
					}

					if(allowInsert)
					{
						// Insert runs in one undoable transaction; the moved item is then selected
						// so focus follows it.
						IActiveTransaction transaction = dragItem.TransactionManager.BeginTransaction("Moving project item", TransactionPurpose.User);

						thisItem.InsertItem(dropInsertionIndex, dragItem, true);
					
						transaction.Commit();

						if(!dragItem.IsSelected)
						{
							dragItem.IsSelected = true;
						}
					}
				}

			}
		}

		#endregion
	}
}
