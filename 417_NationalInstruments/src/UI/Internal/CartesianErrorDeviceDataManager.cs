/*
 * Maps plotted data, together with a parallel array of error device points, into device
 * coordinates while reusing the base manager's dirty-domain caching. A caller passes the error
 * inputs to the eight-argument Map. That method stores them and hands off to the base Map, which
 * calls back into the overridden Clip and GetPointsInternal. Clip picks data indices using
 * relative bounds from the error provider and keeps the error points aligned with the kept data,
 * and GetPointsInternal splits both at NaN into matching runs. The two-output GetPoints only reads
 * what the last remap produced, so Map must run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

#nullable disable
namespace NationalInstruments.UI.Internal
{
  internal class CartesianErrorDeviceDataManager : XYDeviceDataManager
  {
    private static readonly double[] EmptyDoubleArray;
    private static readonly PointF[] EmptyPointFArray;
    private static readonly int[] EmptyIntArray;
    private static readonly PointF[] EmptyFinalDeviceData;
    private static readonly PointFArrayCollection EmptyFinalSourcePoints;
    private readonly ICartesianErrorDeviceDataProvider m_errorProvider;
    /// <summary>
    /// Error data kept from the last dirty eight-argument Map and handed to the error provider when
    /// clipping.
    /// </summary>
    private double[] m_errorData;
    private PointF[] m_errorDeviceData;
    private int[] m_clippedDataIndices;
    private PointF[] m_clippedErrorDeviceData;
    /// <summary>
    /// Source runs produced by the last GetPointsInternal call and read by the two-output
    /// GetPoints.
    /// </summary>
    private PointFArrayCollection m_finalSourcePoints;

    public CartesianErrorDeviceDataManager(ICartesianErrorDeviceDataProvider provider)
      : base(provider)
    {
      m_errorProvider = provider;
      m_errorData = EmptyDoubleArray;
      m_errorDeviceData = EmptyPointFArray;
      m_clippedDataIndices = EmptyIntArray;
      m_clippedErrorDeviceData = EmptyFinalDeviceData;
      m_finalSourcePoints = EmptyFinalSourcePoints;
      // Setting DeviceProvider marks the provider as custom and clears the cached domains, so the
      // next Map remaps.
      base.DeviceProvider = (IDeviceDataProvider)new CartesianErrorLogarithmicCorrectionDeviceDataProvider(m_errorProvider);
    }

    public void GetPoints(out PointFArrayCollection errorPoints, out PointFArrayCollection sourcePoints)
    {
      // Both values come from the last remap: errorPoints is the base point cache filled through
      // GetPointsInternal, and sourcePoints is the collection stored beside it.
      errorPoints = this.GetPoints();
      sourcePoints = m_finalSourcePoints;
    }

    public PointF[] Map(
      Domain fromXDomain,
      Domain fromYDomain,
      Rectangle bounds,
      bool invertedX,
      bool invertedY)
    {
      PointF[] mappedData;
      // Passing false for clip maps every error coordinate to one device point without touching
      // the dirty state or the cached device data.
      this.Map(fromXDomain, fromYDomain, bounds, invertedX, invertedY, m_errorProvider.GetErrorDataXCoordinates(), m_errorProvider.GetErrorDataYCoordinates(), out mappedData, false);
      return mappedData;
    }

    public bool Map(
      Domain fromXDomain,
      Domain fromYDomain,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      double[] sourceData,
      PointF[] sourcePoints,
      out PointF[] mappedData)
    {
      Domain toXDomain;
      Domain toYDomain;
      XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out toXDomain, out toYDomain);
      // makeClean is false so that base.Map still sees the domains as dirty and remaps; with true
      // the domains would be cached and the base call would skip clipping.
      bool flag = this.IsDirty(fromXDomain, fromYDomain, toXDomain, toYDomain, false);
      if (flag)
      {
        this.m_errorData = sourceData;
        this.m_errorDeviceData = sourcePoints;
        // Cached clip results are dropped only when a remap will follow, since base.Map rebuilds
        // them through Clip and GetPointsInternal.
        this.m_clippedDataIndices = (int[])null;
        this.m_clippedErrorDeviceData = (PointF[])null;
        this.m_finalSourcePoints = (PointFArrayCollection)null;
      }
      bool mapped = base.Map(fromXDomain, fromYDomain, bounds, invertedX, invertedY, out mappedData);
      return mapped;
    }

    public override bool Map(
      Domain fromXDomain,
      Domain fromYDomain,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      out PointF[] mappedData)
    {
      // Calls through this signature do nothing and report no remap; mapping needs the error
      // inputs that the eight-argument overload supplies.
      mappedData = (PointF[])null;
      return false;
    }

    protected override void Clip(
      double xmin,
      double ymin,
      double xmax,
      double ymax,
      double[] xData,
      double[] yData,
      int dataLength,
      out double[] clippedXData,
      out double[] clippedYData,
      out int[] clippedDataIndices)
    {
      double fromXDomainStart;
      double fromYDomainStart;
      double fromXDomainEnd;
      double fromYDomainEnd;
      double[] relativeErrorXData;
      double[] relativeErrorYData;
      double[] relativeXData;
      // The error provider turns the window and data into relative bounds and relative arrays for
      // the index selection below.
      this.m_errorProvider.GetRelativeBoundsAndData(xmin, ymin, xmax, ymax, xData, yData, this.m_errorData, out fromXDomainStart, out fromYDomainStart, out fromXDomainEnd, out fromYDomainEnd, out relativeErrorXData, out relativeErrorYData, out relativeXData);
      clippedDataIndices = CartesianErrorDeviceDataManager.Clip(fromXDomainStart, fromYDomainStart, fromXDomainEnd, fromYDomainEnd, dataLength, relativeErrorXData, relativeErrorYData, relativeXData);
      this.m_clippedDataIndices = clippedDataIndices;
      clippedXData = new double[clippedDataIndices.Length];
      clippedYData = new double[clippedDataIndices.Length];
      this.m_clippedErrorDeviceData = new PointF[clippedDataIndices.Length];
      for (int index = 0; index < clippedDataIndices.Length; ++index)
      {
        int clippedDataIndex = clippedDataIndices[index];
        clippedXData[index] = xData[clippedDataIndex];
        clippedYData[index] = yData[clippedDataIndex];
        // m_errorDeviceData is indexed by original data index, so it must hold at least dataLength
        // points; copying through the kept index aligns m_clippedErrorDeviceData with the clipped
        // data that base.Map turns into device points.
        this.m_clippedErrorDeviceData[index] = this.m_errorDeviceData[clippedDataIndex];
      }
    }

    /// <summary>
    /// Keeps index i when relativeXData[i] lies between the fourth and third bound arguments
    /// inclusive, relativeErrorXData[i] is not below the second and relativeErrorYData[i] is not
    /// above the first. A NaN fails none of these tests and is kept. For dataLength 4 with indices
    /// 0 and 2 passing, the result is [0, 2]. Either error array being null gives an empty result.
    /// </summary>
    private static int[] Clip(
      double relativeFromYDomainStart,
      double relativeFromYDomainEnd,
      double relativeFromXDomainEnd,
      double relativeFromXDomainStart,
      int dataLength,
      double[] relativeErrorXData,
      double[] relativeErrorYData,
      double[] relativeXData)
    {
      if (relativeErrorXData == null || relativeErrorYData == null)
        return new int[0];
      int[] source = new int[dataLength];
      int num = 0;
      for (int index = 0; index < dataLength; ++index)
      {
        if (!(relativeXData[index] < relativeFromXDomainStart || relativeXData[index] > relativeFromXDomainEnd || relativeErrorXData[index] < relativeFromYDomainEnd || relativeErrorYData[index] > relativeFromYDomainStart))
          source[num++] = index;
      }
      // source is sized for the case where every index passes; the copy trims it to the num
      // indices found.
      int[] destinationArray = new int[num];
      Array.Copy((Array)source, (Array)destinationArray, destinationArray.Length);
      return destinationArray;
    }

    public override bool HitTest(
      Point point,
      int buffer,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      Domain toXDomain,
      Domain toYDomain,
      out double xData,
      out double yData,
      out int index)
    {
      // Without error data, no hit is reported and the outputs match what base HitTest gives on a
      // miss.
      if (this.m_errorProvider.ErrorData == null)
      {
        xData = double.NaN;
        yData = double.NaN;
        index = -1;
        return false;
      }
      return base.HitTest(point, buffer, bounds, invertedX, invertedY, toXDomain, toYDomain, out xData, out yData, out index);
    }

    protected override PointFArrayCollection GetPointsInternal(
      PointF[] points)
    {
      PointFArrayCollection errorPoints;
      // points is the device data mapped from the clipped data, so it has the same length as
      // m_clippedErrorDeviceData.
      CartesianErrorDeviceDataManager.GetPoints(points, this.m_clippedErrorDeviceData, out errorPoints, out this.m_finalSourcePoints);
      return errorPoints;
    }

    /// <summary>
    /// A NaN coordinate in either array ends the current run. The run goes into both collections,
    /// followed by one shared empty array when the run was not empty. For main points [a, NaN, b,
    /// c], finalErrorPoints becomes [[a], [], [b, c]], and a leading NaN adds only one empty run.
    /// finalErrorPoints collects mainPoints entries, and finalSourcePoints collects the matching
    /// errorPoints entries.
    /// </summary>
    private static void GetPoints(
      PointF[] mainPoints,
      PointF[] errorPoints,
      out PointFArrayCollection finalErrorPoints,
      out PointFArrayCollection finalSourcePoints)
    {
      finalErrorPoints = new PointFArrayCollection();
      finalSourcePoints = new PointFArrayCollection();
      PointF[] items1;
      PointF[] items2;
      PointF[] emptyPoints = new PointF[0];
      List<PointF> pointFList1 = new List<PointF>();
      List<PointF> pointFList2 = new List<PointF>();
      for (int index = 0; index < mainPoints.Length; ++index)
      {
        if (float.IsNaN(mainPoints[index].X) || float.IsNaN(mainPoints[index].Y) || (float.IsNaN(errorPoints[index].X) || float.IsNaN(errorPoints[index].Y)))
        {
          items1 = pointFList1.ToArray();
          items2 = pointFList2.ToArray();
          pointFList1.Clear();
          pointFList2.Clear();
          finalErrorPoints.Add(items1);
          finalSourcePoints.Add(items2);
          if (items1.Length != 0)
          {
            finalErrorPoints.Add(emptyPoints);
            finalSourcePoints.Add(emptyPoints);
          }
        }
        else
        {
          pointFList1.Add(mainPoints[index]);
          pointFList2.Add(errorPoints[index]);
        }
      }
      if (pointFList1.Count <= 0)
        return;
      items1 = pointFList1.ToArray();
      items2 = pointFList2.ToArray();
      finalErrorPoints.Add(items1);
      finalSourcePoints.Add(items2);
    }

    public override PointFArrayCollection GetLines(
      PointF[] points,
      int[] clippedDataIndices)
    {
      // Returning null leaves the base line cache null after every remap, so GetLines() yields
      // null for this manager.
      return (PointFArrayCollection)null;
    }

    private class CartesianErrorLogarithmicCorrectionDeviceDataProvider : XYDeviceDataProviderSpecialValues
    {
      private readonly ICartesianErrorDeviceDataProvider m_provider;

      public CartesianErrorLogarithmicCorrectionDeviceDataProvider(
        ICartesianErrorDeviceDataProvider provider)
      {
        this.m_provider = provider;
      }

      public override double Map(Domain from, double value, Domain to)
      {
        double num = base.Map(from, value, to);
        // Only a value that was a number but maps to NaN is replaced, since NaN input already maps
        // to NaN. The flag tells whether the target runs from high to low: InitializeDomain builds
        // non-inverted Y from Bottom to Top, so that case passes true, while non-inverted X passes
        // false.
        if (!double.IsNaN(value) && double.IsNaN(num))
          num = this.m_provider.GetReplacementErrorValue(to.Start > to.End);
        return num;
      }
    }
  }
}
