/*
 * Keeps a line fitted to its resized box by moving its right-most and lowest endpoints by the
 * change in width and height.
 */
using System.Windows;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
	/// <summary>
	/// Proxy class for <see cref="NationalInstruments.Controls.LVLine"/>
	/// </summary>
	[HasLocalizableResources("LineProxy")]
	public class LineProxy : ShapeProxy
	{
		/// <summary>
		/// The Size of the line has changed
		/// </summary>
		protected override void OnSizeChanged(Size oldSize, Size newSize)
		{
			base.OnSizeChanged(oldSize, newSize);
			LVLine line = (LVLine)this.ProxiedObject;
			double widthDelta = newSize.Width - oldSize.Width;
			double heightDelta = newSize.Height - oldSize.Height;

			// Width change moves the point with the larger X, the end point on a tie; start (0,0),
			// end (10,5), width 10 to 14 gives end (14,5).
			if (line.StartPoint.X <= line.EndPoint.X)
			{
				line.EndPoint = new Point(line.EndPoint.X + widthDelta, line.EndPoint.Y);
			}
			else
			{
				line.StartPoint = new Point(line.StartPoint.X + widthDelta, line.StartPoint.Y);
			}
			// Height change likewise moves the lower point.
			if (line.StartPoint.Y <= line.EndPoint.Y)
			{
				line.EndPoint = new Point(line.EndPoint.X, line.EndPoint.Y + heightDelta);
			}
			else
			{
				line.StartPoint = new Point(line.StartPoint.X, line.StartPoint.Y + heightDelta);
			}
		} // OnSizeChanged
	}
}
