/*
 * Plots scatter data. Every PlotXY and PlotXYAppend overload goes to one of the two protected Plot
 * methods, which pass the arrays and an append flag to CopyXYData; the scalar overloads first wrap
 * each value in a one-element array. Device mapping comes from a ScatterDeviceDataManager, and
 * error bands are switched on. GenerateSampleData fills the history with a preview curve sampled
 * from x = θ − 2cos θ, y = −sin θ, which it slices and rescales so the curve spans the current
 * axis ranges.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class ScatterPlotElement : XYPlotElement
	{
		public ScatterPlotElement(object obj) : this(ControlElement.Empty, obj)
		{
		}
		public ScatterPlotElement(ControlElement parent, object obj) : base(parent, obj)
		{
		}

		protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
		{
			return new ScatterDeviceDataManager(xyDataProvider);
		}

		protected override bool ErrorBandsEnabled
		{
			get { return true; }
		}

		public virtual void PlotXYAppend(double[] xData, double[] yData, int startIndex, int length)
		{
			this.Plot(xData, yData, startIndex, length, true);
		}
		public virtual void PlotXYAppend(double[] xData, double[] yData)
		{
			this.Plot(xData, yData, true);
		}
		public virtual void PlotXYAppend(double xData, double yData)
		{
			PlotXYAppend(new double[] { xData }, new double[] { yData });
		}
		public virtual void PlotXY(double[] xData, double[] yData)
		{
			this.Plot(xData, yData,false);		
		}
		public virtual void PlotXY(double[] xData, double[] yData, int startIndex, int length)
		{
			this.Plot(xData, yData, startIndex, length, false);
		}
		public virtual void PlotXY(double xData, double yData)
		{
			PlotXY(new double[] { xData }, new double[] { yData });
		}

		protected void Plot(double[] xData, double[] yData, bool append)
		{
			CopyXYData(xData, yData, append);
		}
		protected void Plot(double[] xData, double[] yData, int startIndex, int length, bool append)
		{
			CopyXYData(xData, yData, startIndex, length, append);
		}

		/// <summary>
		/// Ignores the bounds it is given and passes the full arrays to
		/// CartesianPlotElement.ClipNot.
		/// </summary>
		protected override void ClipDataPoints(double xmin, double ymin, double xmax, double ymax, double[] xData, double[] yData, out double[] clippedXData, out double[] clippedYData)
		{
			CartesianPlotElement.ClipNot(xData, yData, out clippedXData, out clippedYData);
		}

		/// <summary>
		/// Generate indices for a half circle. Will be used to sample the points
		/// determining the perimeter of the half circle.
		/// </summary>
		/// <param name="circle">An array defining a circle.</param>
		/// <param name="count">The number of points to select from the circle.</param>
		/// <returns>An aray of count indices relative to the circle parameter, specifying
		/// the points on the half circle which should be chosen.</returns>
		static private int[] CalculatePointIndices(double[] circle, int count)
		{
			// Example with circle.Length 151 and count 30: the first loop fills 16 entries, 150
			// down to 135. Index then becomes 30 − 16 + 75 = 89, and the second loop fills the
			// last 14 entries, 89 down to 76. Count must be at least 1, or the write to indices[0]
			// throws.
			int[] indices = new int[count];
			int index = circle.Length - 1;
			int i = 0;
			for (; i <= count / 2; i++)
			{
				indices[i] = index--;
			}
			index = indices.Length - i + circle.Length / 2;
			for (; i < indices.Length; i++)
			{
				indices[i] = index--;
			}
			return indices;
		}

		protected override void GenerateSampleData()
		{
			// A capacity under 150 is rounded down to a multiple of ten (47 gives 40) and a larger
			// one is capped at 150. A result of 0 becomes 10, so plotCount below is at least 2.
			int pointCount = HistoryCapacity < 150 ? HistoryCapacity / 10 * 10 : 150;
			if (pointCount == 0)
				pointCount = 10;

			if (Parent != null && XAxis != null && YAxis != null)
			{
				int plotCount = pointCount / 5;
				// Sibling plots take different windows of the curve, and the choice wraps around
				// every plotCount children.
				int plotIndex = Parent.Children.IndexOf(this) % plotCount;
				// At this step, the pointCount + 1 samples cover θ from π/2 through π/2 + 4π,
				// which is two periods.
				double dTheta = 4 * Math.PI / pointCount;

				double[] unitX = new double[pointCount + 1];
				double[] unitY = new double[pointCount + 1];

				double xWidth = XAxis.ActualRange.Maximum - XAxis.ActualRange.Minimum;
				double yWidth = YAxis.ActualRange.Maximum - YAxis.ActualRange.Minimum;

				double theta = Math.PI / 2;
				for (int j = 0; j < pointCount + 1; j++)
				{
					unitX[j] = theta - 2 * Math.Cos(theta);
					unitY[j] = -Math.Sin(theta);
					theta += dTheta;
				}

				double yMax = 2.0;
				double xAbsMax = 2 * Math.PI;

				int[] pointIndices = CalculatePointIndices(unitX, plotCount);

				double[] clippedUnitX;
				double[] clippedUnitY;

				ClipDataPoints(
					unitX[pointIndices[plotIndex] - unitX.Length / 2], -1,
					unitX[pointIndices[plotIndex]], 1, unitX, unitY,
					out clippedUnitX, out clippedUnitY);

				// The window's first x is subtracted during scaling so that it lands on the X axis
				// minimum.
				double xOffset  = unitX[pointIndices[plotIndex] - unitX.Length / 2];

				this.ClearData(false);
				// When the sample has more points than the history holds, only the last
				// HistoryCapacity points are kept.
				if (clippedUnitX.Length > HistoryCapacity)
				{
					double[] tempArrayX = new double[HistoryCapacity];
					double[] tempArrayY = new double[HistoryCapacity];
					Array.Copy(clippedUnitX, clippedUnitX.Length - HistoryCapacity, tempArrayX, 0, HistoryCapacity);
					Array.Copy(clippedUnitY, clippedUnitY.Length - HistoryCapacity, tempArrayY, 0, HistoryCapacity);
					clippedUnitX = tempArrayX;
					clippedUnitY = tempArrayY;
				}

				for (int i = 0; i < clippedUnitX.Length; i++)
				{
					// x becomes (u − xOffset)·xWidth/2π + min, so a 2π span fills the X axis. y
					// becomes u·yWidth/2 + min + yWidth/2, so −1 and 1 land on the Y axis minimum
					// and maximum.
					clippedUnitX[i] *= xWidth / xAbsMax;
					clippedUnitY[i] *= yWidth / yMax;
					clippedUnitX[i] += XAxis.ActualRange.Minimum - xOffset * (xWidth / xAbsMax);
					clippedUnitY[i] += YAxis.ActualRange.Minimum - -1 * (yWidth / yMax);
					this.XData[i] = clippedUnitX[i];
					this.YData[i] = clippedUnitY[i];
				}

				SetHistoryCount(clippedUnitX.Length, true);
			}
		}
	}
}
