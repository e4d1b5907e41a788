namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// A snapshot of what a range annotation's layout depends on (written new: declared nowhere in the tree; the
	/// same members as ComplexRangeAnnotationDeviceDataManager). ArrowHeadAlignment is compared by reference.
	/// </summary>
	internal class XYRangeAnnotationDeviceDataManager
	{
		private readonly Range xRange;
		private readonly Range yRange;
		private readonly bool autoHide;
		private readonly float rangeLineWidth;
		private readonly BoundsAlignment arrowHeadAlignment;

		public XYRangeAnnotationDeviceDataManager(XYRangeAnnotationElement element)
		{
			xRange = element.XRange;
			yRange = element.YRange;
			autoHide = element.AutoHide;
			rangeLineWidth = element.RangeLineWidth;
			arrowHeadAlignment = element.ArrowHeadAlignment;
		}

		public bool IsDirty(XYRangeAnnotationElement element)
		{
			return element.XRange != xRange ||
				element.YRange != yRange ||
				element.AutoHide != autoHide ||
				element.RangeLineWidth != rangeLineWidth ||
				!ReferenceEquals(element.ArrowHeadAlignment, arrowHeadAlignment);
		}
	}
}
