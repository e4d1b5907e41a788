/*
 * Carries diagram-side state from removed system hardware over to the content that replaces it,
 * pairing the two arrays by position. For each pair where both sides are SystemHardware, it copies
 * the bounds (only when asked) and tells the layout manager, then copies the facades, the view
 * facade and the sub label.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Moves the system diagram properties(e.g. position, sub label, facades)
	/// from one system diagram to another.
	/// </summary>
	internal class SystemHardwarePropertyMover : IMoveSystemDesignerProperties
	{
		/// <inheritdoc/>
		public void CopySystemDiagramProperties(ISystemDocumentContent[] newContentSet, ISystemDocumentContent[] removedContentSet, bool copyBounds)
		{
			var i = 0;
			foreach (var oldContent in removedContentSet)
			{
				// The index advances on every removed item, even when a pair is skipped, so
				// newContentSet must be at least as long as removedContentSet.
				var newContent = newContentSet[i++];
				if (oldContent is SystemHardware oldSystemDiagram && newContent is SystemHardware newSystemDiagram)
				{
					CopyOverNodeAttributes(oldSystemDiagram, newSystemDiagram, copyBounds);
					CopyOverStructureAttributes(oldSystemDiagram, newSystemDiagram);
					newSystemDiagram.SubLabel = oldSystemDiagram.SubLabel;
				}
			}
		}

		private void CopyOverNodeAttributes(SystemHardware removedContent, SystemHardware newContent, bool copyBounds)
		{
			if (copyBounds)
			{
				newContent.Bounds = removedContent.Bounds;
				// The layout manager is told about the new bounds only when one is attached.
				if (newContent.LayoutManager != null)
				{
					newContent.LayoutManager.OnBoundsChanged();
				}
			}
		}

		private void CopyOverStructureAttributes(SystemDiagramStructure removedContent, SystemDiagramStructure newContent)
		{
			newContent.CopySystemDiagramFacades(removedContent);
			newContent.ViewFacade=removedContent.ViewFacade;
		}
	}
}
