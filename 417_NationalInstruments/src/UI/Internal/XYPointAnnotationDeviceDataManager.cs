namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// A snapshot of what a point annotation's layout depends on: its position and whether it hides outside the
	/// plot area (written new: declared nowhere in the tree; built like ComplexRangeAnnotationDeviceDataManager).
	/// </summary>
	internal class XYPointAnnotationDeviceDataManager
	{
		private readonly double xPosition;
		private readonly double yPosition;
		private readonly bool autoHide;

		public XYPointAnnotationDeviceDataManager(XYPointAnnotationElement element)
		{
			xPosition = element.XPosition;
			yPosition = element.YPosition;
			autoHide = element.AutoHide;
		}

		public bool IsDirty(XYPointAnnotationElement element)
		{
			return element.XPosition != xPosition || element.YPosition != yPosition || element.AutoHide != autoHide;
		}
	}
}
