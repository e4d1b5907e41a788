using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Keeps per-segment drawn lengths beside the base mapping so arrows can be placed along the
	/// plot.
	/// </summary>
	internal class ComplexDeviceDataManager : XYDeviceDataManager
	{
		private ComplexPlotElement element;
		private float[] plotLength;
		public ComplexDeviceDataManager(IXYDataProvider xyDataProvider, ComplexPlotElement element)
			: base(xyDataProvider)
		{
			this.plotLength = new float[HistoryCount];
			this.element = element;
		}

		public float[] Length { get { return plotLength; } }

		private static bool IsPointTooLarge(PointF tempInputData)
		{
			float highestSingle = NationalInstruments.Restricted.GraphicsInternal.ConvertToSingle(Double.MaxValue);
			float lowestSingle = NationalInstruments.Restricted.GraphicsInternal.ConvertToSingle(Double.MinValue);
			if ((tempInputData.X >= highestSingle || tempInputData.X <= lowestSingle)
				|| (tempInputData.Y >= highestSingle || tempInputData.Y <= lowestSingle))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the length of the plot from startindex to endindex.
		/// </summary>
		/// <param name="startIndex">Start index.</param>
		/// <param name="endIndex">End index.</param>
		/// <returns>Plot length between start and endIndex.</returns>
		public float GetPlotLength(int startIndex, int endIndex)
		{
			float plotlength = 0;
			for (int i = startIndex; i < endIndex; i++)
			{
				// Skips NaN lengths, so a gap adds nothing to the total; endIndex is exclusive.
				if (!MathInternal.IsSpecialValue(plotLength[i]))
				{
					plotlength += plotLength[i];
				}
			}
			return plotlength;
		}

		/// <summary>
		/// Updates the plot's length based on the displayed data.
		/// </summary>
		/// <param name="points">The displayed points.</param>
		public void UpdateLength(PointF[] points)
		{
			// Replaces the array rather than clearing it, so a caller still holding the old Length
			// array keeps the earlier values.
			plotLength = new float[HistoryCount];
			for (int i = 0; i < (HistoryCount - 1); i++)
			{
				// A segment gets a length only when both ends are finite and in single range;
				// otherwise NaN marks the gap.
				if (!MathInternal.IsPointSpecial(points[i]) && !MathInternal.IsPointSpecial(points[i + 1])
					&& !IsPointTooLarge(points[i]) && !IsPointTooLarge(points[i + 1]))
				{
					// Euclidean segment length, e.g. from (0,0) to (3,4) it is 5. plotLength[i]
					// belongs to the segment from point i to point i+1, so the last slot stays 0.
					plotLength[i] = (float)Math.Sqrt((Math.Pow(points[i].X - points[i + 1].X, 2)) +
											(Math.Pow(points[i].Y - points[i + 1].Y, 2)));
				}
				else
				{
					plotLength[i] = float.NaN;
				}
			}
		}

		/// <summary>
		/// Maps the data points to screen points. The results are under mappedData.
		/// </summary>
		/// <param name="fromXDomain">From x-axis domain.</param>
		/// <param name="fromYDomain">From y-axis domain.</param>
		/// <param name="bounds">Device bounds.</param>
		/// <param name="invertedX">Whether the x-axis is inverted.</param>
		/// <param name="invertedY">Whether the y-axis is inverted.</param>
		/// <param name="mappedData">The mapped points.</param>
		/// <returns>Whether there are at least one point mapped and within device bounds.</returns>
		public override bool Map(Domain fromXDomain, Domain fromYDomain, Rectangle bounds, bool invertedX, bool invertedY, out PointF[] mappedData)
		{
			bool mapped = base.Map(fromXDomain, fromYDomain, bounds, invertedX, invertedY, out mappedData);
			// Lengths are only recomputed when arrows are shown. The full data is mapped again
			// here, not just the clipped points, so indices match the sample indices.
			if (!element.ArrowDisplayMode.Equals(PlotArrowDisplayMode.CreateNoneMode()))
			{
                PointF[] allMappedData;
                Domain xdomain, ydomain;
                XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out xdomain, out ydomain);
                Map(fromXDomain, fromYDomain, xdomain, ydomain, XData, YData, XData.Length, out allMappedData);
                UpdateLength(allMappedData);
			}
			return mapped;
		}

		/// <summary>
		/// Given the mapped points and the indices of samples that are not skipped, returns the point arrays that
		/// connects all the continuous points.
		/// </summary>
		/// <param name="points">The mapped points within device bounds.</param>
		/// <param name="clippedDataIndices">The indices of samples within device bounds.</param>
		/// <returns>Point arrays that connects all the continuous points.</returns>
		public override PointFArrayCollection GetLines(PointF[] points, int[] clippedDataIndices)
		{
			// With one or no kept sample there is nothing to split.
			if (clippedDataIndices.Length > 1)
			{
				PointFArrayCollection arrays = new PointFArrayCollection();
				int currentFirstIndex = 0;
				bool isConnected = false;
				// Splits wherever two neighbouring kept sample indices differ by more than one.
				// For indices 0,1,2,5,6 the runs are 0..2 and 5..6.
				for (int i = currentFirstIndex; i < clippedDataIndices.Length - 1; i++)
				{
					if (clippedDataIndices[i] + 1 != clippedDataIndices[i + 1])
					{
						int length = i - currentFirstIndex + 1;
						PointF[] newpoints = new PointF[length];
						System.Array.Copy(points, currentFirstIndex, newpoints, 0, newpoints.Length);
						arrays.AddRange(GetLinesInternal(newpoints));
						currentFirstIndex = i + 1;
						isConnected = true;
					}
				}
				// With no gap found the base handling is used unchanged.
				if (!isConnected)
					return base.GetLines(points, clippedDataIndices);

				// The run after the last gap has not been added inside the loop.
				int restlength = clippedDataIndices.Length - currentFirstIndex;
				PointF[] restPoints = new PointF[restlength];
				System.Array.Copy(points, currentFirstIndex, restPoints, 0, restPoints.Length);
				arrays.AddRange(GetLinesInternal(restPoints));
				return arrays;
			}
			else
				return base.GetLines(points, clippedDataIndices);
		}
	}
}
