using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using System.Windows.Media;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.ProjectExplorer.DefaultServices
{
	/// <summary>
	/// This is the default service that will automatically be associated with
	/// designated project items.
	/// </summary>
	[ExportProjectService("NationalInstruments.ProjectExplorer.IProjectItemInfo")]
	[BindsToKeywords("ProjectItemInfoDefaultService")]
	public class ProjectItemInfoDefaultService : ProjectService, IProjectItemInfo
	{
		#region Public Properties

		/// <summary>
		/// Fetches the SourceFileReference object associated with this item.
		/// If the AssociatedItem is not a SourceFileReference, SourceFileReference will return null.
		/// </summary>
		public SourceFileReference SourceFileReference
		{
			get
			{
				// Null for items that are not source files; every member below falls back when so.
				return this.AssociatedItem as SourceFileReference;
			}
		}

		#endregion

		#region IProjectItemInfo Members

		public virtual string FullPath
		{
			get
			{
				if(SourceFileReference != null)
				{
					// Items without a source file report an empty path rather than null.
					return this.SourceFileReference.StoragePath;
				}

				return string.Empty;
			}
		}

		public virtual void EditDocument()
		{
			if(SourceFileReference != null)
			{
				SourceFileReference.Edit();
			}
		}

		public virtual ImageSource Icon
		{
			get
			{
				if(SourceFileReference != null)
				{
					// The icon comes from the document manager for the file's document type;
					// non-file items have no icon.
					IDocumentManager docMgr = SourceFileReference.Host.GetExportedValue<IDocumentManager>();
					return docMgr.GetIconForSourceFileReference(SourceFileReference, DocumentTypeIconKind.smallIcon);
				}

				return null;
			}
		}

		public virtual string DisplayName
		{
			// Only the last segment of the qualified name is shown.
			get { return AssociatedItem.Name.Leaf; }
		}

		public virtual bool CanRename()
		{
			return true;
		}

		/// <param name="name"></param>
		public virtual void OnRename(string name)
		{
		}


        /// <param name="isExpanded"></param>
        public virtual void OnExpanded(bool isExpanded)
        {
        }

		public virtual bool CanHaveChildren
		{
			get
			{
				// Default items are leaves; containers override this, and CanAddChildren follows
				// it unless overridden too.
				return false;
			}
		}

		public virtual bool CanAddChildren
		{
			get
			{
				return this.CanHaveChildren;
			}
		}

		/// <summary>
		/// Flag that indicates whether or not this element is hidden.
		/// </summary>
		public virtual bool Hidden
		{
			get { return false; }
		}
		#endregion
	}
}
