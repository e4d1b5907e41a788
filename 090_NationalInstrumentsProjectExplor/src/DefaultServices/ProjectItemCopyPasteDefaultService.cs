using System;
using System.Linq;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using NationalInstruments.ProjectExplorer.Modeling;
namespace NationalInstruments.ProjectExplorer.DefaultServices
{
	/// <summary>
	/// Default copy, cut and paste for a project item; every Can/On member is virtual so derived
	/// services can narrow it.
	/// </summary>
	[ExportProjectService("NationalInstruments.ProjectExplorer.IProjectCopyPasteSupport")]
	[BindsToKeywords("ProjectItemCopyPasteDefaultService")]
	public class ProjectItemCopyPasteDefaultService : ProjectService, IProjectCopyPasteSupport
	{	
		/// <summary>
		/// Resolved lazily on first use and cached, so the item lookup runs once per service
		/// instance.
		/// </summary>
		public ProjectExplorerItem ProjectExplorerItem
		{
			get
			{
				if(_projectItem == null)
				{
					_projectItem = AssociatedItem.GetProjectItem() as ProjectExplorerItem;
				}

				return _projectItem;
			}
		}
		ProjectExplorerItem _projectItem = null;

		#region IProjectCopyPasteSupport Members

		public virtual bool CanCopy()
		{
			return true;
		}

		public virtual void OnCopy()
		{
			// Copying clears any pending cut, so a later paste copies instead of moving an earlier
			// cut item.
			ProjectExplorerItem.ProjectManager.ClearCutStateList();
			ProjectExplorerItem.SetClipboardText();
		}

		public virtual bool CanCut()
		{
			return true;
		}

		public virtual void OnCut()
		{
			// Only one cut set is live at a time: earlier cut marks are cleared before this item
			// is marked.
			ProjectExplorerItem.ProjectManager.ClearCutStateList();
			ProjectExplorerItem.IsInCutState = true;
			ProjectExplorerItem.SetClipboardText();
		}

		public virtual bool CanPaste()
		{	
			// Items that cannot hold children pass the request to their parent, so pasting onto a
			// file pastes into its folder.
			if(ProjectExplorerItem.CanHaveChildren)
			{

				ProjectExplorerItem pasteItem = ProjectExplorerItem.ProjectManager.GetItemFromClipboard();

				if(pasteItem != null)
				{
					//We need to make sure that we are not trying to paste an item
					//that has been cut itself or is a child of an item that has
					//been cut.

					if(pasteItem.IsInCutState)
					{
					
						// Any of these would move an item onto itself, back where it is, or into
						// its own subtree; the cut is dropped and paste refused.
						if(Object.ReferenceEquals(pasteItem, ProjectExplorerItem)					// We are trying to paste to an item that has been cut
							|| pasteItem.IsChildOf(ProjectExplorerItem)								//or we are trying to paste a cut item to its current location
							|| ProjectExplorerItem.IsDescendantOf(pasteItem)						//or we are trying to paste to a child of an item that has been cut
						)
						{

							ProjectExplorerItem.ProjectManager.ClearCutStateList();
							return false;
						}
					}

					return true;
				}

				// Nothing usable on the clipboard, so any stale cut marks are cleared too.
				ProjectExplorerItem.ProjectManager.ClearCutStateList();
				return false;
			}
			else
			{
				//Can't add children to this ProjectItem, try the parent.
				ProjectExplorerItem parent = ProjectExplorerItem.Parent;
				// Parent is not checked for null; the root is expected to accept children.
				return parent.CanPaste();
			}
		}

		public virtual void OnPaste()
		{
			if(ProjectExplorerItem.CanHaveChildren)
			{
				ProjectExplorerItem pasteItem = ProjectExplorerItem.ProjectManager.GetItemFromClipboard();

				if(pasteItem != null)
				{
					ProjectExplorerItem thisItem = this.ProjectExplorerItem;

					IActiveTransaction transaction;

					// A cut item is moved, then unmarked, inside one undoable transaction.
					if(pasteItem.IsInCutState)
					{
						transaction = thisItem.TransactionManager.BeginTransaction("Paste items", TransactionPurpose.User);

						thisItem.Move(pasteItem, true);

						pasteItem.IsInCutState = false;

						transaction.Commit();
					}
					else
					{
						// This has been pasted from outside of the project - copy the item into the project
						
						transaction = AssociatedItem.Project.TransactionManager.BeginTransaction("Paste items", TransactionPurpose.User);

						// Anything not in cut state is copied as a whole hierarchy, and the target
						// is expanded so the copy is visible.
						thisItem.CopyItemHierarchy(pasteItem);

						thisItem.Expanded = true;

						transaction.Commit(); 
					}


				}
			}
			else
			{
				//Can't add children to this ProjectItem, try the parent.
				ProjectExplorerItem parent = ProjectExplorerItem.Parent;
				parent.OnPaste();
			}
		}

		#endregion
	}
}
