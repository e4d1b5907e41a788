using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// A snapshot of what an XY annotation's layout depends on: its bounds and the ranges of its axes (written new:
	/// declared nowhere in the tree; built like the complex annotations' device data managers). The annotation is
	/// dirty when any of them differs from the snapshot.
	/// </summary>
	internal class XYAnnotationDeviceDataManager
	{
		private readonly Rectangle bounds;
		private readonly Range xRange;
		private readonly Range yRange;

		public XYAnnotationDeviceDataManager(Rectangle bounds, XYAnnotationElement element)
		{
			this.bounds = bounds;
			xRange = element.XAxis == null ? null : element.XAxis.Range;
			yRange = element.YAxis == null ? null : element.YAxis.Range;
		}

		public bool IsDirty(Rectangle bounds, XYAnnotationElement element)
		{
			Range currentXRange = element.XAxis == null ? null : element.XAxis.Range;
			Range currentYRange = element.YAxis == null ? null : element.YAxis.Range;
			return bounds != this.bounds || !Equals(currentXRange, xRange) || !Equals(currentYRange, yRange);
		}
	}
}
