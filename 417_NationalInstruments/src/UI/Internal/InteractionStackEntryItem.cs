/*
 * Pairs a scale element with a range, both fixed at construction and readable through getter-only
 * properties.
 */
namespace NationalInstruments.UI.Internal
{
	internal class InteractionStackEntryItem
	{
		private ScaleElement scaleElement;
		private Range range;
		public ScaleElement ScaleElement
		{
			get
			{
				return scaleElement;
			}
		}
		public Range Range
		{
			get
			{
				return range;
			}
		}
		public InteractionStackEntryItem(ScaleElement scaleElement, Range range)
		{
			this.scaleElement = scaleElement;
			this.range = range;
		}
	}
}
