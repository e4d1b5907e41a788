using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// Class that determines ZOrder behavior for SystemDesigner.
	/// </summary>
	internal class SystemDesignerZOrderHelper : ZOrderHelper
	{
        /// <summary>
        /// Determines whether can bring element forward/front/back/to the end based on current context
        /// </summary>
		public override bool CanChangeZOrder()
		{
			IEnumerable<System.Windows.FrameworkElement> selectedViews = GetActiveSelectionViews(DocumentEditSite);

			// Don't re-order if there is more than one object selected.
			if(selectedViews.HasExactly(1) == false)
			{
				return false;
			}

			var element = DesignerNodeHelpers.GetModelForVisual(selectedViews.First());
			// An element with no model falls through to the base check.
			if (element != null && !CanOrderElement(element))
			{
				return false;
			}

			return base.CanChangeZOrder();
		}

		private bool CanOrderElement(Element element)
		{
			// Only top-level diagram elements can be reordered; lines and cable wires never can.
			return element.Owner is RootDiagram && !(element is LineModel) && !(element is CableWire);
		}

		/// <summary>
		/// Determines whether the selected element can signficantly impact the location of the selection.
		/// Certain element types such as wires don't apply here.
		/// </summary>
		/// <param name="viewElement">View element to test</param>
		/// <returns>Whether the element is significant</returns>
		protected override bool ContributesToPosition(IViewElement viewElement)
		{
			// Cable wires never count toward the selection's position.
			return (base.ContributesToPosition(viewElement) &&
				!(viewElement is CableWire));
		}
	}
}
