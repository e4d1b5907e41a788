/*
 * Ties a data item's directionality to the type control definition that encloses it. Reading
 * returns the nearest such ancestor's default direction, or Indicator when there is none. Setting
 * stores the value in the base class and also writes it to an ancestor's default direction.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
	public class TypeDefinitionDataItemPanelBindable : DataItemPanelBindable
	{
		public override Directionality Directionality
		{
			get
			{
				GTypeControlDefinition firstAncestorOfType = ((Element)Control).GetFirstAncestorOfType<GTypeControlDefinition>();
				if (firstAncestorOfType == null)
				{
					// Controls outside any type control definition always report Indicator,
					// whatever was last set.
					return Directionality.Indicator;
				}
				return firstAncestorOfType.DefaultDirection;
			}
			set
			{
				base.Directionality = value;
				// This lookup takes a StopAtAncestor argument that the getter's lookup does not,
				// so the setter may not find the same ancestor the getter reads.
				GTypeControlDefinition firstAncestorOfType = ((Element)Control).GetFirstAncestorOfType<GTypeControlDefinition>((StopAtAncestor)1);
				if (firstAncestorOfType != null)
				{
					firstAncestorOfType.DefaultDirection = value;
				}
			}
		}

		public TypeDefinitionDataItemPanelBindable(UIModel control)
			: base(control)
		{
		}
	}
}
