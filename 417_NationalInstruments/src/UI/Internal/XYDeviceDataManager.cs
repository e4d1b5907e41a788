using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Drawing;

#nullable disable
namespace NationalInstruments.UI.Internal
{
  /// <summary>
  /// Basiclly used to do data mapping between data domain and window domain.
  /// </summary>
  internal class XYDeviceDataManager : ICloneable
  {
    private static readonly LineStepInternal DefaultLineStep = LineStepInternal.None;
    private static readonly XYDeviceDataManager.IDeviceDataProvider DefaultDeviceDataProvider = (XYDeviceDataManager.IDeviceDataProvider) new XYDeviceDataManager.XYDeviceDataProvider();
    private static readonly XYDeviceDataManager.IDeviceDataProvider SpecialValuesDeviceDataProvider = (XYDeviceDataManager.IDeviceDataProvider) new XYDeviceDataManager.XYDeviceDataProviderSpecialValues();
    private const bool AllowObservation = false;
    private const bool AllowDefaultCoercion = false;
    public const int DefaultBuffer = 2;
    private IXYDataProvider m_dataProvider;
    private bool m_processSpecialValues;
    private LineStepInternal m_lineStep;
    private XYDeviceDataManager.IDeviceDataProvider m_provider;
    private bool m_hasCustomProvider;
    private PointF[] m_deviceData;
    private PointFArrayCollection m_lineData;
    private PointFArrayCollection m_pointData;
    private int[] m_clippedDataIndices;
    private Domain m_fromXDomainClean;
    private Domain m_fromYDomainClean;
    private Domain m_toXDomainClean;
    private Domain m_toYDomainClean;

    /// <summary>
    /// Construct an object used for remapping data points between data domain and window domain, using the efault linearstep
    /// </summary>
    /// <param name="xyDataProvider">Graph raw data</param>
    public XYDeviceDataManager(IXYDataProvider xyDataProvider)
      : this(xyDataProvider, false, XYDeviceDataManager.DefaultLineStep)
    {
    }

    /// <summary>
    /// Construct an object used for remapping data points between data domain and window domain.
    /// </summary>
    /// <param name="xyDataProvider">Graph raw data</param>
    /// <param name="processSpecialValues">Indicates whether special store-and-hold values are processed by line-forming and data-visibility logic</param>
    /// <param name="lineStep">step format to create lines</param>
    public XYDeviceDataManager(
      IXYDataProvider xyDataProvider,
      bool processSpecialValues,
      LineStepInternal lineStep)
    {
      this.m_dataProvider = xyDataProvider;
      this.m_processSpecialValues = processSpecialValues;
      this.m_hasCustomProvider = false;
      if (this.m_processSpecialValues)
        this.m_provider = XYDeviceDataManager.SpecialValuesDeviceDataProvider;
      else
        this.m_provider = XYDeviceDataManager.DefaultDeviceDataProvider;
      this.m_lineStep = lineStep;
      // These arrays are only the initial state. Map replaces them with arrays sized to the
      // clipped data.
      this.m_deviceData = new PointF[xyDataProvider.HistoryCount];
      this.m_lineData = new PointFArrayCollection();
      this.m_pointData = new PointFArrayCollection();
      this.m_clippedDataIndices = new int[xyDataProvider.HistoryCount];
      // Starting dirty guarantees that the first Map call clips and maps the data.
      this.MakeDirty();
      // Any change in the plot data drops the clean snapshot, so the next Map recomputes even when
      // the domains are unchanged.
      this.m_dataProvider.PlotDataChanged += new PlotDataChangedEventHandler(this.HandlePlotDataChanged);
    }

    /// <summary>
    /// Gets the XYDataProvider. This object holds the raw data of data on graph.
    /// </summary>
    protected IXYDataProvider XYDataProvider
    {
      get
      {
        return this.m_dataProvider;
      }
    }

    object ICloneable.Clone()
    {
      return (object) this.Clone((IXYDataProvider) new EmptyXYDataProvider());
    }

    public virtual XYDeviceDataManager Clone(IXYDataProvider xyDataProvider)
    {
      XYDeviceDataManager deviceDataManager = this.CreateClone(xyDataProvider);
      // Only the special-values flag and the line step are copied onto the clone. The cached
      // device data and clean snapshot are not copied, so the clone starts dirty.
      deviceDataManager.m_processSpecialValues = this.m_processSpecialValues;
      if (!deviceDataManager.m_hasCustomProvider)
        deviceDataManager.m_provider = this.m_processSpecialValues ? XYDeviceDataManager.SpecialValuesDeviceDataProvider : XYDeviceDataManager.DefaultDeviceDataProvider;
      deviceDataManager.m_lineStep = this.m_lineStep;
      return deviceDataManager;
    }

    protected virtual XYDeviceDataManager CreateClone(
      IXYDataProvider xyDataProvider)
    {
      return new XYDeviceDataManager(xyDataProvider);
    }

    /// <summary>Indicates whether device data is calculated by
    /// interpreted the current data as special value pairs.</summary>
    public bool ProcessSpecialValues
    {
      get
      {
        return this.m_processSpecialValues;
      }
      set
      {
        this.m_processSpecialValues = value;
        // The special-values provider passes NaN through, so gaps split lines and point groups.
        // The default provider maps every value the same way.
        if (this.m_processSpecialValues)
          this.m_provider = XYDeviceDataManager.SpecialValuesDeviceDataProvider;
        else
          this.m_provider = XYDeviceDataManager.DefaultDeviceDataProvider;
        this.MakeDirty();
      }
    }

    /// <summary>Set/Get a step type of the lines.</summary>
    public LineStepInternal LineStep
    {
      get
      {
        return this.m_lineStep;
      }
      set
      {
        this.m_lineStep = value;
        this.MakeDirty();
      }
    }

    /// <summary>Gets the X coordinates of data to be plotted on graph. </summary>
    protected double[] XData
    {
      get
      {
        return this.m_dataProvider.XData;
      }
    }

    /// <summary>Gets the Y coordinates of data to be plotted on graph. </summary>
    protected double[] YData
    {
      get
      {
        return this.m_dataProvider.YData;
      }
    }

    /// <summary>Used to get the HistoryCount of data to be plotted on graph.</summary>
    protected int HistoryCount
    {
      get
      {
        return this.m_dataProvider.HistoryCount;
      }
    }

    /// <summary>Sets/Gets device data provider </summary>
    protected XYDeviceDataManager.IDeviceDataProvider DeviceProvider
    {
      get
      {
        return this.m_provider;
      }
      set
      {
        this.m_provider = value;
        // Assigning any provider, including through this setter, marks it as custom and
        // invalidates the cached mapping.
        this.m_hasCustomProvider = true;
        this.MakeDirty();
      }
    }

    /// <summary>
    /// Sets/Gets the mapped device coordinates of the data.
    /// </summary>
    protected PointF[] DeviceData
    {
      get
      {
        return this.m_deviceData;
      }
      set
      {
        this.m_deviceData = value;
      }
    }

    protected void MakeClean(
      Domain fromXDomain,
      Domain fromYDomain,
      Domain toXDomain,
      Domain toYDomain)
    {
      // The snapshot holds clones, so the stored domains are separate objects from the ones the
      // caller keeps using.
      this.m_fromXDomainClean = fromXDomain.Clone();
      this.m_fromYDomainClean = fromYDomain.Clone();
      this.m_toXDomainClean = toXDomain.Clone();
      this.m_toYDomainClean = toYDomain.Clone();
    }

    protected void MakeDirty()
    {
      this.m_fromXDomainClean = (Domain) null;
      this.m_fromYDomainClean = (Domain) null;
      this.m_toXDomainClean = (Domain) null;
      this.m_toYDomainClean = (Domain) null;
    }

    protected bool IsDirty(
      Domain fromXDomain,
      Domain fromYDomain,
      Domain toXDomain,
      Domain toYDomain)
    {
      return this.IsDirty(fromXDomain, fromYDomain, toXDomain, toYDomain, true);
    }

    protected bool IsDirty(
      Domain fromXDomain,
      Domain fromYDomain,
      Domain toXDomain,
      Domain toYDomain,
      bool makeClean)
    {
      // The data counts as dirty when any of the four domains differs from the snapshot taken at
      // the last clean map. After MakeDirty all snapshots are null, so any non-null domain reads
      // as dirty, and the next map is forced to recompute.
      bool isDirty = fromXDomain != this.m_fromXDomainClean || fromYDomain != this.m_fromYDomainClean || (toXDomain != this.m_toXDomainClean || toYDomain != this.m_toYDomainClean);
      if (isDirty & makeClean)
        this.MakeClean(fromXDomain, fromYDomain, toXDomain, toYDomain);
      return isDirty;
    }

    /// <summary>Used to detect if data is dirty, that is whether the domains differ from the ones last mapped.</summary>
    /// <param name="fromXDomain">linear domain for X coordinates</param>
    /// <param name="fromYDomain">linear domain for Y coordinates</param>
    /// <param name="bounds">The region of graph to which the data points will be plotted</param>
    /// <param name="invertedX">Indicate whether the X axe is inverted.</param>
    /// <param name="invertedY">Indicate whether the Y axe is inverted.</param>
    /// <returns>True when the data is dirty; otherwise false.</returns>
    public bool IsDataDirty(
      Domain fromXDomain,
      Domain fromYDomain,
      Rectangle bounds,
      bool invertedX,
      bool invertedY)
    {
      Domain toXDomain;
      Domain toYDomain;
      XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out toXDomain, out toYDomain);
      return this.IsDirty(fromXDomain, fromYDomain, toXDomain, toYDomain, false);
    }

    private void HandlePlotDataChanged(object sender, PlotDataChangedEventArgs e)
    {
      this.MakeDirty();
    }

    /// <summary>
    /// Clips, maps, and converts the available data into <see cref="T:System.Drawing.PointF" /> structures which can be easily drawn to a client area.
    /// </summary>
    /// <param name="fromXDomain">Defines the X domain according to which the XData will be clipped.</param>
    /// <param name="fromYDomain">Defines the Y domain according to which the YData will be clipped.</param>
    /// <param name="bounds">Defines the device bounds (in client coordinates) into which the data will be mapped.</param>
    /// <param name="invertedX">Indicates whether or not the X axis will be inverted.</param>
    /// <param name="invertedY">Indicates whether or not the Y axis will be inverted.</param>
    /// <param name="mappedData">Provides a set of device coordinates representing the XData and YData as device points</param>
    /// <returns>True when data is dirty and re-mapped; otherwise false.</returns>
    public virtual bool Map(
      Domain fromXDomain,
      Domain fromYDomain,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      out PointF[] mappedData)
    {
      Domain toXDomain;
      Domain toYDomain;
      XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out toXDomain, out toYDomain);
      // This call also records the domains as clean when they differ. A second Map with the same
      // domains then skips clipping and returns the cached device data unchanged.
      bool isDirty = this.IsDirty(fromXDomain, fromYDomain, toXDomain, toYDomain);
      if (isDirty)
      {
        double[] xData;
        double[] yData;
        // Clip stores, through the parameterless overload, the original data index of each kept
        // point in m_clippedDataIndices. Entry i of m_deviceData then belongs to data index
        // m_clippedDataIndices[i], and InverseMap depends on that pairing.
        this.Clip(fromXDomain, fromYDomain, out xData, out yData);
        this.Map(fromXDomain, fromYDomain, toXDomain, toYDomain, xData, yData, xData.Length, out this.m_deviceData);
        // Lines and point groups are rebuilt only from the freshly mapped device data, so all
        // three caches stay in step. A subclass override of GetLines or GetPointsInternal sees the
        // indices from the same Clip run.
        this.m_lineData = this.GetLines(this.m_deviceData, this.m_clippedDataIndices);
        this.m_pointData = this.GetPointsInternal(this.m_deviceData);
      }
      mappedData = this.m_deviceData;
      return isDirty;
    }

    protected void SetDeviceLineData(PointFArrayCollection lineData)
    {
      this.m_lineData = lineData;
    }

    protected void SetDevicePointData(PointFArrayCollection pointData)
    {
      this.m_pointData = pointData;
    }

    /// <summary>Clips, maps, and converts the specified data into PointF structures which can be easily drawn to a client area .</summary>
    /// <param name="fromXDomain">a linear domain for X coordinates.</param>
    /// <param name="fromYDomain">a linear domain for Y coordinatesFY.</param>
    /// <param name="bounds">Defines the device bounds (in client coordinates) into which the data will be mapped.</param>
    /// <param name="invertedX">Indicates whether or not the X axis will be inverted.</param>
    /// <param name="invertedY">Indicates whether or not the Y axis will be inverted.</param>
    /// <param name="xData">Specifies an array of values between domainFromXMin and domainFromXMax to map.</param>
    /// <param name="yData">Specifies an array of values between domainFromYMin and domainFromYMax to map.</param>
    /// <param name="mappedData">Returns the xData and yData as screen coordinates.</param>
    /// <param name="clip">True to clip data; False otherwise</param>
    public void Map(
      Domain fromXDomain,
      Domain fromYDomain,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      double[] xData,
      double[] yData,
      out PointF[] mappedData,
      bool clip)
    {
      Domain toXDomain;
      Domain toYDomain;
      XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out toXDomain, out toYDomain);
      double[] clippedXData;
      double[] clippedYData;
      this.Clip(fromXDomain, fromYDomain, xData, yData, out clippedXData, out clippedYData, clip);
      // The clipped arrays are mapped here. With clip set to false they are the full input arrays,
      // so the result then has one device point per input element.
      this.Map(fromXDomain, fromYDomain, toXDomain, toYDomain, clippedXData, clippedYData, clippedXData.Length, out mappedData);
    }

    protected void Map(
      Domain fromXDomain,
      Domain fromYDomain,
      Domain toXDomain,
      Domain toYDomain,
      double[] xData,
      double[] yData,
      int dataLength,
      out PointF[] mappedData)
    {
      mappedData = new PointF[dataLength];
      if (dataLength > 0)
      {
        int lowerXEdge;
        int higherXEdge;
        XYDeviceDataManager.InitializeEdge(toXDomain.Start, toXDomain.End, out lowerXEdge, out higherXEdge);
        int lowerYEdge;
        int higherYEdge;
        XYDeviceDataManager.InitializeEdge(toYDomain.Start, toYDomain.End, out lowerYEdge, out higherYEdge);
        // A positively infinite Delta marks a split X axis. Its values are mapped in two halves
        // around 0, and each point goes through the half on its side of the break. Values exactly
        // at 0 use the positive half.
        if (double.IsPositiveInfinity(fromXDomain.Delta))
        {
          double value = 0.0;
          Domain fromDomainNegative;
          Domain fromDomainPositive;
          Domain toDomainNegative;
          Domain toDomainPositive;
          XYDeviceDataManager.SplitDomain(fromXDomain, toXDomain, value, out fromDomainPositive, out fromDomainNegative, out toDomainPositive, out toDomainNegative);
          for (int index = 0; index < dataLength; ++index)
          {
            if (xData[index] < value)
              mappedData[index].X = XYDeviceDataManager.ConvertAndRound(this.m_provider.Map(fromDomainNegative, xData[index], toDomainNegative), lowerXEdge, higherXEdge);
            else
              mappedData[index].X = XYDeviceDataManager.ConvertAndRound(this.m_provider.Map(fromDomainPositive, xData[index], toDomainPositive), lowerXEdge, higherXEdge);
          }
        }
        else
        {
          for (int index = 0; index < dataLength; ++index)
            mappedData[index].X = XYDeviceDataManager.ConvertAndRound(this.m_provider.Map(fromXDomain, xData[index], toXDomain), lowerXEdge, higherXEdge);
        }
        if (double.IsPositiveInfinity(fromYDomain.Delta))
        {
          double value = 0.0;
          Domain fromDomainPositive;
          Domain fromDomainNegative;
          Domain toDomainPositive;
          Domain toDomainNegative;
          // The out arguments here are passed in a different order than in the X branch, and the
          // branch below picks halves to match that order. Change this call and the branch at the
          // next loop together, or Y values will go through the half on the wrong side of the
          // break.
          XYDeviceDataManager.SplitDomain(fromYDomain, toYDomain, value, out fromDomainNegative, out fromDomainPositive, out toDomainNegative, out toDomainPositive);
          for (int index = 0; index < dataLength; ++index)
          {
            if (yData[index] < value)
              mappedData[index].Y = XYDeviceDataManager.ConvertAndRound(this.m_provider.Map(fromDomainPositive, yData[index], toDomainPositive), lowerYEdge, higherYEdge);
            else
              mappedData[index].Y = XYDeviceDataManager.ConvertAndRound(this.m_provider.Map(fromDomainNegative, yData[index], toDomainNegative), lowerYEdge, higherYEdge);
          }
        }
        else
        {
          for (int index = 0; index < dataLength; ++index)
            mappedData[index].Y = XYDeviceDataManager.ConvertAndRound(this.m_provider.Map(fromYDomain, yData[index], toYDomain), lowerYEdge, higherYEdge);
        }
      }
    }

    /// <summary>
    /// With no inversion, device Y runs from Bottom to Top, because screen Y grows downward. For
    /// bounds at (10, 20) with size 100x50, X maps to 10..110 and Y maps to 70..20.
    /// </summary>
    internal static void InitializeDomain(
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      out Domain toXDomain,
      out Domain toYDomain)
    {
      if (invertedX)
        toXDomain = (Domain) new LinearDomain((double) bounds.Right, (double) bounds.Left);
      else
        toXDomain = (Domain) new LinearDomain((double) bounds.Left, (double) bounds.Right);
      if (invertedY)
        toYDomain = (Domain) new LinearDomain((double) bounds.Top, (double) bounds.Bottom);
      else
        toYDomain = (Domain) new LinearDomain((double) bounds.Bottom, (double) bounds.Top);
    }

    /// <summary>A helper method for splitting up a break domain into two domains.</summary>
    /// <param name="fromDomain">The domain specifying the mapping from a domain.</param>
    /// <param name="toDomain">The domain specifying the mapping to a domain.</param>
    /// <param name="fromDomainBreakValue">The value where the domain break is.</param>
    /// <param name="fromDomainPositive">The part of fromDomain that contains positive values. (The result.)</param>
    /// <param name="fromDomainNegative">The part of fromDomain that contains negative values. (The result.)</param>
    /// <param name="toDomainPositive">The part of toDomain that contains the data beyond the domain break. (The result.)</param>
    /// <param name="toDomainNegative">The part of toDomain that contains the data before the domain break. (The result.)</param>
    public static void SplitDomain(
      Domain fromDomain,
      Domain toDomain,
      double fromDomainBreakValue,
      out Domain fromDomainPositive,
      out Domain fromDomainNegative,
      out Domain toDomainPositive,
      out Domain toDomainNegative)
    {
      double toDomainBreakValue;
      XYDeviceDataManager.SplitDomain(fromDomain, toDomain, fromDomainBreakValue, out fromDomainPositive, out fromDomainNegative, out toDomainPositive, out toDomainNegative, out toDomainBreakValue);
    }

    /// <summary>A helper method for splitting up a break domain into two domains.</summary>
    /// <param name="fromDomain">The domain specifying the mapping from a domain.</param>
    /// <param name="toDomain">The domain specifying the mapping to a domain.</param>
    /// <param name="fromDomainBreakValue">The value where the domain break is.</param>
    /// <param name="fromDomainPositive">The part of fromDomain that contains positive values. (The result.)</param>
    /// <param name="fromDomainNegative">The part of fromDomain that contains negative values. (The result.)</param>
    /// <param name="toDomainPositive">The part of toDomain that contains the data beyond the domain break. (The result.)</param>
    /// <param name="toDomainNegative">The part of toDomain that contains the data before the domain break. (The result.)</param>
    /// <param name="toDomainBreakValue">The location where the domain break is. (The result.)</param>
    public static void SplitDomain(
      Domain fromDomain,
      Domain toDomain,
      double fromDomainBreakValue,
      out Domain fromDomainPositive,
      out Domain fromDomainNegative,
      out Domain toDomainPositive,
      out Domain toDomainNegative,
      out double toDomainBreakValue)
    {
      // Both halves start as copies of the full domain. The negative half then ends at the break
      // value and the positive half starts there, so the two halves meet at one shared point in
      // each domain.
      fromDomainNegative = fromDomain.Clone();
      fromDomainPositive = fromDomain.Clone();
      fromDomainNegative.End = fromDomainBreakValue;
      fromDomainPositive.Start = fromDomainBreakValue;
      // The break position in the target domain is derived from where the source break value falls
      // in the source range. For a source domain from -10 to 30 and a target domain starting at 0
      // with Delta 400, the break lands at 0 + 400 / (1 - (-10 / 30)) = 400 / 1.333 = 300. The
      // source End must be nonzero for this to give a finite position.
      toDomainBreakValue = toDomain.Start + toDomain.Delta / (1.0 - fromDomain.Start / fromDomain.End);
      toDomainNegative = toDomain.Clone();
      toDomainPositive = toDomain.Clone();
      toDomainNegative.End = toDomainBreakValue;
      toDomainPositive.Start = toDomainBreakValue;
    }

    /// <summary>Using toXDomain.Start and toXDomain.End to calculate lower start and higher end.</summary>
    /// <param name="edge1">toXDomain.Start or toYDomain.Start</param>
    /// <param name="edge2">toXDomain.End or toYDomain.End</param>
    /// <param name="lowerEdge">toXDomain.Start or toYDomain.Start</param>
    /// <param name="higherEdge">toXDomain.End or toYDomain.End</param>
    public static void InitializeEdge(
      double edge1,
      double edge2,
      out int lowerEdge,
      out int higherEdge)
    {
      // Edges are rounded to whole pixels and ordered, so the clamp range stays valid for inverted
      // domains. Convert.ToInt32 rounds halves to the nearest even integer.
      lowerEdge = Convert.ToInt32(Math.Min(edge1, edge2));
      higherEdge = Convert.ToInt32(Math.Max(edge1, edge2));
    }

    /// <summary>convert a double value into Single and Round it.</summary>
    /// <param name="value">A value corresponding as a data value in a series to show on XYGraph</param>
    /// <param name="lowerEdge">toXDomain.Start or toYDomain.Start</param>
    /// <param name="higherEdge">toXDomain.End or toYDomain.End</param>
    /// <returns>A single float to represent a window coordinates, could be used in DrawingMethod of Graphic or Grid</returns>
    public static float ConvertAndRound(double value, int lowerEdge, int higherEdge)
    {
      return GraphicsInternal.ConvertToSingle(GraphicsInternal.Round(value, lowerEdge, higherEdge));
    }

    /// <summary>Inversely maps an integer position to its corresponding data value.</summary>
    /// <param name="deviceDataIndex">The index into the DeviceData property array to a point.</param>
    /// <param name="xData">The data value corresponding to the device coordinate at the specified index's x coordinate.</param>
    /// <param name="yData">The data value corresponding to the device coordinate at the specified index's y coordinate.</param>
    public void InverseMap(int deviceDataIndex, out double xData, out double yData)
    {
      int dataIndex;
      this.InverseMap(deviceDataIndex, out xData, out yData, out dataIndex);
    }

    protected void InverseMap(
      int deviceDataIndex,
      out double xData,
      out double yData,
      out int dataIndex)
    {
      // deviceDataIndex must index the device data produced by the last dirty Map, because it is
      // translated through that run's clipped indices back to the raw data.
      dataIndex = this.m_clippedDataIndices[deviceDataIndex];
      xData = this.XData[dataIndex];
      yData = this.YData[dataIndex];
    }

    public void InverseMap(
      PointF[] mappedData,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      Domain toXDomain,
      Domain toYDomain,
      out double[] xData,
      out double[] yData)
    {
      Domain fromXDomain;
      Domain fromYDomain;
      XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out fromXDomain, out fromYDomain);
      xData = new double[mappedData.Length];
      yData = new double[mappedData.Length];
      if (double.IsPositiveInfinity(toXDomain.Delta))
      {
        double value = 0.0;
        Domain toDomainNegative;
        Domain toDomainPositive;
        double fromDomainBreakValue;
        Domain fromDomainNegative;
        Domain fromDomainPositive;
        // The inverse split swaps the roles of the domains: the device range is split at the break
        // position computed from the data domain. Device coordinates are then compared against
        // that break position rather than against 0.
        XYDeviceDataManager.SplitDomain(toXDomain, fromXDomain, value, out toDomainPositive, out toDomainNegative, out fromDomainPositive, out fromDomainNegative, out fromDomainBreakValue);
        for (int index = 0; index < mappedData.Length; ++index)
        {
          if ((double) mappedData[index].X < fromDomainBreakValue)
            xData[index] = this.m_provider.Map(fromDomainNegative, (double) mappedData[index].X, toDomainNegative);
          else
            xData[index] = this.m_provider.Map(fromDomainPositive, (double) mappedData[index].X, toDomainPositive);
        }
      }
      else
      {
        for (int index = 0; index < mappedData.Length; ++index)
          xData[index] = this.m_provider.Map(fromXDomain, (double) mappedData[index].X, toXDomain);
      }
      if (double.IsPositiveInfinity(toYDomain.Delta))
      {
        double value = 0.0;
        Domain toDomainPositive;
        Domain toDomainNegative;
        double fromDomainBreakValue;
        Domain fromDomainPositive;
        Domain fromDomainNegative;
        // As in the forward Y mapping, the out order is crossed relative to the X branch, and the
        // branch below relies on that order.
        XYDeviceDataManager.SplitDomain(toYDomain, fromYDomain, value, out toDomainNegative, out toDomainPositive, out fromDomainNegative, out fromDomainPositive, out fromDomainBreakValue);
        for (int index = 0; index < mappedData.Length; ++index)
        {
          if ((double) mappedData[index].Y < fromDomainBreakValue)
            yData[index] = this.m_provider.Map(fromDomainPositive, (double) mappedData[index].Y, toDomainPositive);
          else
            yData[index] = this.m_provider.Map(fromDomainNegative, (double) mappedData[index].Y, toDomainNegative);
        }
      }
      else
      {
        for (int index = 0; index < mappedData.Length; ++index)
          yData[index] = this.m_provider.Map(fromYDomain, (double) mappedData[index].Y, toYDomain);
      }
    }

    /// <summary> Determines if any data is currently within some small distance of a point in device coordinates.</summary>
    /// <param name="point">The point to test in device coordinates.</param>
    /// <param name="bounds">The region where the device data will exist.</param>
    /// <param name="invertedX">Indicates whether or not the X axis will be inverted.</param>
    /// <param name="invertedY">Indicates whether or not the Y axis will be inverted.</param>
    /// <param name="toXDomain">Defines the X domain according to which data will be mapped.</param>
    /// <param name="toYDomain">Defines the Y domain according to which data will be mapped.</param>
    /// <returns>true if data is in the neighborhood of the specified point; otherwise , false.</returns>
    public bool HitTest(
      Point point,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      Domain toXDomain,
      Domain toYDomain)
    {
      double xData;
      double yData;
      int index;
      return this.HitTest(point, 2, bounds, invertedX, invertedY, toXDomain, toYDomain, out xData, out yData, out index);
    }

    /// <summary> Determines if any data is currently within some range of a point in device coordinates.</summary>
    /// <param name="point">The point to test in device coordinates.</param>
    /// <param name="bounds">The region where the device data will exist.</param>
    /// <param name="invertedX">Indicates whether or not the X axis will be inverted.</param>
    /// <param name="invertedY">Indicates whether or not the Y axis will be inverted.</param>
    /// <param name="toXDomain">Defines the X domain according to which data will be mapped.</param>
    /// <param name="toYDomain">Defines the Y domain according to which data will be mapped.</param>
    /// <param name="xData">The X element of the closest point of data to the reference point.</param>
    /// <param name="yData">The Y element of the closest point of data to the reference point.</param>
    /// <returns>true if data is in the neighborhood of the specified point; otherwise , false.</returns>
    public bool HitTest(
      Point point,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      Domain toXDomain,
      Domain toYDomain,
      out double xData,
      out double yData)
    {
      int index;
      return this.HitTest(point, 2, bounds, invertedX, invertedY, toXDomain, toYDomain, out xData, out yData, out index);
    }

    /// <summary> Determines if any data is currently within some range of a point in device coordinates.</summary>
    /// <param name="point">The point to test in device coordinates.</param>
    /// <param name="bounds">The region where the device data will exist.</param>
    /// <param name="invertedX">Indicates whether or not the X axis will be inverted.</param>
    /// <param name="invertedY">Indicates whether or not the Y axis will be inverted.</param>
    /// <param name="toXDomain">Defines the X domain according to which data will be mapped.</param>
    /// <param name="toYDomain">Defines the Y domain according to which data will be mapped.</param>
    /// <param name="index">An out parameter that returns an index into the m_deviceData array.</param>
    /// <returns>true if data is in the neighborhood of the specified point; otherwise , false.</returns>
    public bool HitTest(
      Point point,
      Rectangle bounds,
      bool invertedX,
      bool invertedY,
      Domain toXDomain,
      Domain toYDomain,
      out int index)
    {
      double xData;
      double yData;
      return this.HitTest(point, 2, bounds, invertedX, invertedY, toXDomain, toYDomain, out xData, out yData, out index);
    }

    /// <summary> Determines if any data is currently within some range of a point in device coordinates.</summary>
    /// <param name="point">The point to test in device coordinates.</param>
    /// <param name="buffer">The amount to inflate the small rect around point.</param>
    /// <param name="bounds">The region where the device data will exist.</param>
    /// <param name="invertedX">Indicates whether or not the X axis will be inverted.</param>
    /// <param name="invertedY">Indicates whether or not the Y axis will be inverted.</param>
    /// <param name="toXDomain">Defines the X domain according to which data will be mapped.</param>
    /// <param name="toYDomain">Defines the Y domain according to which data will be mapped.</param>
    /// <param name="xData">The X element of the closest point of data to the reference point.</param>
    /// <param name="yData">The Y element of the closest point of data to the reference point.</param>
    /// <param name="index">An out parameter that returns an index into the m_deviceData array.</param>
    /// <returns>true if data is in the neighborhood of the specified point; otherwise , false.</returns>
    public virtual bool HitTest(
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
      index = -1;
      xData = double.NaN;
      yData = double.NaN;
      // The hit rectangle starts as a zero-size rectangle at the point and grows by buffer on
      // every side. With the default buffer of 2 and a point at (50, 40), it spans x 48 to 52 and
      // y 38 to 42.
      Rectangle arcHitTestRect = new Rectangle(point, Size.Empty);
      arcHitTestRect.Inflate(buffer, buffer);
      Domain toXDomainCurrent;
      Domain toYDomainCurrent;
      XYDeviceDataManager.InitializeDomain(bounds, invertedX, invertedY, out toXDomainCurrent, out toYDomainCurrent);
      // The cached device data is used only when the domains match the last map and the point lies
      // inside bounds. Otherwise the full history is mapped without clipping, so the loop index
      // there is already a raw data index. The first point found in the rectangle wins, not the
      // nearest one.
      bool isDirty = this.IsDirty(toXDomain, toYDomain, toXDomainCurrent, toYDomainCurrent, false);
      if (!isDirty && RectangleInternal.Contains(bounds, point))
      {
        for (int pointIndex = 0; pointIndex < this.m_deviceData.Length; ++pointIndex)
        {
          if (RectangleInternal.Contains(arcHitTestRect, this.m_deviceData[pointIndex]))
          {
            this.InverseMap(pointIndex, out xData, out yData, out index);
            return true;
          }
        }
      }
      else
      {
        PointF[] mappedData;
        // This mapping result is local and does not replace m_deviceData or mark the data clean.
        this.Map(toXDomain, toYDomain, toXDomainCurrent, toYDomainCurrent, this.XData, this.YData, this.HistoryCount, out mappedData);
        for (int pointIndex = 0; pointIndex < mappedData.Length; ++pointIndex)
        {
          if (RectangleInternal.Contains(arcHitTestRect, mappedData[pointIndex]))
          {
            xData = this.XData[pointIndex];
            yData = this.YData[pointIndex];
            index = pointIndex;
            return true;
          }
        }
      }
      return false;
    }

    private void Clip(Domain fromXDomain, Domain fromYDomain, out double[] clippedXData, out double[] clippedYData)
    {
      this.Clip(fromXDomain.Start, fromYDomain.Start, fromXDomain.End, fromYDomain.End, out clippedXData, out clippedYData);
    }

    private void Clip(
      Domain fromXDomain,
      Domain fromYDomain,
      double[] xData,
      double[] yData,
      out double[] clippedXData,
      out double[] clippedYData,
      bool clip)
    {
      if (clip)
      {
        this.Clip(fromXDomain.Start, fromYDomain.Start, fromXDomain.End, fromYDomain.End, xData, yData, out clippedXData, out clippedYData);
      }
      else
      {
        clippedXData = xData;
        clippedYData = yData;
      }
    }

    /// <summary>
    /// Clips the current set of data to the specified window.
    /// </summary>
    /// <param name="xmin">A value specifying the smallest x-coordinate of the graph's X-axis.</param>
    /// <param name="ymin">A value specifying the smallest y-cooridate of the graph's Y-axis.</param>
    /// <param name="xmax">A value specifying the largest x-coordinate of the graph's X-axis.</param>
    /// <param name="ymax">A value specifying the largest y-coordinate of the graph's Y-axis.</param>
    /// <param name="clippedXData">The set of X-coordinates not clipped and need to be drawn</param>
    /// <param name="clippedYData">The set of Y-coordinates not clipped and need to be drawn</param>
    public void Clip(
      double xmin,
      double ymin,
      double xmax,
      double ymax,
      out double[] clippedXData,
      out double[] clippedYData)
    {
      this.Clip(xmin, ymin, xmax, ymax, this.XData, this.YData, this.HistoryCount, out clippedXData, out clippedYData, out this.m_clippedDataIndices);
    }

    /// <summary>
    /// Clips the specified set of data to the specified window.
    /// </summary>
    /// <param name="xmin">A value specifying the smallest x-coordinate of the graph's X-axis</param>
    /// <param name="ymin">A value specifying the smallest y-cooridate of the graph's Y-axis</param>
    /// <param name="xmax">A value specifying the largest x-coordinate of the graph's X-axis</param>
    /// <param name="ymax">A value specifying the largest y-coordinate of the graph's Y-axis</param>
    /// <param name="xData">An array of values for the x-coordinay associated with point to be drawn</param>
    /// <param name="yData">An array of values for the y-coordinate associated with point to be drawn</param>
    /// <param name="clippedXData">The set of X-coordinates not clipped and need to be drawn</param>
    /// <param name="clippedYData">The set of Y-coordinates not clipped and need to be drawn</param>
    public void Clip(
      double xmin,
      double ymin,
      double xmax,
      double ymax,
      double[] xData,
      double[] yData,
      out double[] clippedXData,
      out double[] clippedYData)
    {
      int[] clippedDataIndices;
      this.Clip(xmin, ymin, xmax, ymax, xData, yData, xData.Length, out clippedXData, out clippedYData, out clippedDataIndices);
    }

    protected virtual void Clip(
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
      // With a single point there is no segment to test, so the point is kept only when it lies
      // inside the window. With more points, a point is kept when a segment it belongs to crosses
      // the window.
      if (dataLength > 0)
      {
        if (dataLength == 1)
        {
          if (XYDeviceDataManager.PointInWindow(xData[0], yData[0], xmin, ymin, xmax, ymax))
          {
            clippedXData = new double[1] { xData[0] };
            clippedYData = new double[1] { yData[0] };
            // The single kept point always has data index 0, which is the default value of the new
            // one-element array.
            clippedDataIndices = new int[1];
            return;
          }
          clippedXData = new double[0];
          clippedYData = new double[0];
          clippedDataIndices = new int[0];
        }
        else
        {
          double[] incompleteClippedX = new double[dataLength];
          double[] incompleteClippedY = new double[dataLength];
          int[] incompleteClippedIndices = new int[dataLength];
          bool previousSegmentKept = false;
          int clippedCount = 0;
          // Each pass tests the segment from point index to point index + 1, so the loop stops
          // one short of the last point.
          for (int index = 0; index < dataLength - 1; ++index)
          {
            double x = xData[index];
            double y = yData[index];
            double fSecondX = xData[index + 1];
            double fSecondY = yData[index + 1];
            if (XYDeviceDataManager.IntersectingLineWindow(x, y, fSecondX, fSecondY, xmin, ymin, xmax, ymax))
            {
              // When the previous segment was also kept, its end point is this segment's start and
              // has already been added. Skipping it here prevents duplicates. For points 0 to 3
              // where only segments 0-1 and 1-2 cross the window, the result is indices 0, 1, 2.
              if (!previousSegmentKept)
              {
                incompleteClippedX[clippedCount] = x;
                incompleteClippedY[clippedCount] = y;
                incompleteClippedIndices[clippedCount++] = index;
              }
              incompleteClippedX[clippedCount] = fSecondX;
              incompleteClippedY[clippedCount] = fSecondY;
              incompleteClippedIndices[clippedCount++] = index + 1;
              previousSegmentKept = true;
            }
            else
              previousSegmentKept = false;
          }
          clippedXData = new double[clippedCount];
          clippedYData = new double[clippedCount];
          clippedDataIndices = new int[clippedCount];
          Array.Copy((Array) incompleteClippedX, 0, (Array) clippedXData, 0, clippedXData.Length);
          Array.Copy((Array) incompleteClippedY, 0, (Array) clippedYData, 0, clippedYData.Length);
          Array.Copy((Array) incompleteClippedIndices, 0, (Array) clippedDataIndices, 0, clippedDataIndices.Length);
        }
      }
      else
      {
        clippedXData = new double[0];
        clippedYData = new double[0];
        clippedDataIndices = new int[0];
      }
    }

    private static bool PointInWindow(
      double x1,
      double y1,
      double xmin,
      double ymin,
      double xmax,
      double ymax)
    {
      return XYDeviceDataManager.Labeling(x1, y1, xmin, ymin, xmax, ymax) == XYDeviceDataManager.Edges.None;
    }

    /// <summary>
    /// Endpoints are clipped against the window edges one side at a time. The result is true as
    /// soon as either endpoint lies inside. It is false as soon as both endpoints lie beyond a
    /// common edge, because the segment then cannot cross the window.
    /// </summary>
    private static bool IntersectingLineWindow(
      double x1,
      double y1,
      double x2,
      double y2,
      double xmin,
      double ymin,
      double xmax,
      double ymax)
    {
      double clippedX = x1;
      double clippedY = y1;
      bool intersects = false;
      bool done = false;
      XYDeviceDataManager.Edges firstEdges = XYDeviceDataManager.Labeling(x1, y1, xmin, ymin, xmax, ymax);
      XYDeviceDataManager.Edges secondEdges = XYDeviceDataManager.Labeling(x2, y2, xmin, ymin, xmax, ymax);
      while (!done)
      {
        if (firstEdges == XYDeviceDataManager.Edges.None || secondEdges == XYDeviceDataManager.Edges.None)
        {
          intersects = true;
          done = true;
        }
        else if ((firstEdges & secondEdges) != XYDeviceDataManager.Edges.None)
        {
          done = true;
        }
        else
        {
          XYDeviceDataManager.Edges outsideEdges;
          if (firstEdges != XYDeviceDataManager.Edges.None)
            outsideEdges = firstEdges;
          else
            outsideEdges = secondEdges;
          if ((outsideEdges & XYDeviceDataManager.Edges.Top) == XYDeviceDataManager.Edges.Top)
          {
            clippedX = x1 + (x2 - x1) * (ymax - y1) / (y2 - y1);
            clippedY = ymax;
          }
          if ((outsideEdges & XYDeviceDataManager.Edges.Bottom) == XYDeviceDataManager.Edges.Bottom)
          {
            clippedX = x1 + (x2 - x1) * (ymin - y1) / (y2 - y1);
            clippedY = ymin;
          }
          else if ((outsideEdges & XYDeviceDataManager.Edges.Left) == XYDeviceDataManager.Edges.Left)
          {
            clippedX = xmin;
            clippedY = y1 + (y2 - y1) * (xmin - x1) / (x2 - x1);
          }
          else if ((outsideEdges & XYDeviceDataManager.Edges.Right) == XYDeviceDataManager.Edges.Right)
          {
            clippedX = xmax;
            clippedY = y1 + (y2 - y1) * (xmax - x1) / (x2 - x1);
          }
          // Only the endpoint whose label was chosen moves onto the edge. It is then relabeled, so
          // each pass removes at least the edge just used.
          if (outsideEdges == firstEdges)
          {
            x1 = clippedX;
            y1 = clippedY;
            firstEdges = XYDeviceDataManager.Labeling(x1, y1, xmin, ymin, xmax, ymax);
          }
          else
          {
            x2 = clippedX;
            y2 = clippedY;
            secondEdges = XYDeviceDataManager.Labeling(x2, y2, xmin, ymin, xmax, ymax);
          }
        }
      }
      return intersects;
    }

    private static XYDeviceDataManager.Edges Labeling(
      double x,
      double y,
      double xmin,
      double ymin,
      double xmax,
      double ymax)
    {
      XYDeviceDataManager.Edges edges = XYDeviceDataManager.Edges.None;
      // A NaN coordinate gets no label on its axis. NaN values therefore never push a point
      // outside the window on that axis.
      if (!double.IsNaN(y))
      {
        if (y > ymax)
          edges = XYDeviceDataManager.Edges.Top;
        else if (y < ymin)
          edges = XYDeviceDataManager.Edges.Bottom;
      }
      if (!double.IsNaN(x))
      {
        if (x < xmin)
          edges |= XYDeviceDataManager.Edges.Left;
        else if (x > xmax)
          edges |= XYDeviceDataManager.Edges.Right;
      }
      return edges;
    }

    /// <summary>
    /// For data points which never need to be clipped (like maybe if the X axis mode is set to Lock Scale to Data), you can call this function instead of Clip
    /// to skip calculating the data types + unnecessary comparisons.
    /// </summary>
    /// <param name="xData">The X data</param>
    /// <param name="yData">The Y data</param>
    /// <param name="clippedXData">The NOT-clipped X data.</param>
    /// <param name="clippedYData">The NOT-clipped Y data.</param>
    public static void ClipNot(
      double[] xData,
      double[] yData,
      out double[] clippedXData,
      out double[] clippedYData)
    {
      int[] clippedDataIndices;
      XYDeviceDataManager.ClipNot(xData, yData, xData.Length, out clippedXData, out clippedYData, out clippedDataIndices);
    }

    /// <summary>
    /// For data points which never need to be clipped (like maybe if the X axis mode is set to Lock Scale to Data), you can call this function instead of Clip
    /// to skip calculating the data types + unnecessary comparisons.
    /// </summary>
    /// <param name="xData">The X data.</param>
    /// <param name="yData">The Y data.</param>
    /// <param name="dataLength">Length of the X and Y data arrays.</param>
    /// <param name="clippedXData">The NOT-clipped X data.</param>
    /// <param name="clippedYData">The NOT-clipped Y data.</param>
    /// <param name="clippedDataIndices">Indices of original X and Y data.</param>
    protected static void ClipNot(
      double[] xData,
      double[] yData,
      int dataLength,
      out double[] clippedXData,
      out double[] clippedYData,
      out int[] clippedDataIndices)
    {
      // Every point is kept in its original order, and the indices map one to one, so index i here
      // is data index i.
      if (dataLength > 0)
      {
        clippedXData = new double[dataLength];
        clippedYData = new double[dataLength];
        clippedDataIndices = new int[dataLength];
        Array.Copy((Array) xData, 0, (Array) clippedXData, 0, dataLength);
        Array.Copy((Array) yData, 0, (Array) clippedYData, 0, dataLength);
        for (int index = 0; index < dataLength; ++index)
          clippedDataIndices[index] = index;
      }
      else
      {
        clippedXData = new double[0];
        clippedYData = new double[0];
        clippedDataIndices = new int[0];
      }
    }

    /// <summary>
    /// Returns lines formed by the mapped points. This collection can have any
    /// number of entries, and each entry (an array of PointFs) is forms a
    /// line when drawn.
    /// </summary>
    public PointFArrayCollection GetLines()
    {
      return this.m_lineData;
    }

    /// <summary>
    /// Returns lines formed by the specified points. This collection can have any
    /// number of entries, and each entry (an array of PointFs) is forms a
    /// line when drawn.
    /// </summary>
    /// <param name="points">The points to draw.</param>
    public PointFArrayCollection GetLines(PointF[] points)
    {
      return this.GetLines(points, new int[0]);
    }

    /// <summary>
    /// Returns lines formed by the specified points. This collection can have any
    /// number of entries, and each entry (an array of PointFs) forms a line when drawn.
    /// </summary>
    /// <param name="points">The points to draw.</param>
    /// <param name="clippedDataIndices">The data indices of the points after clipping.</param>
    public virtual PointFArrayCollection GetLines(
      PointF[] points,
      int[] clippedDataIndices)
    {
      return this.m_provider.GetLines(points, this.LineStep);
    }

    /// <summary>
    /// Returns lines formed by the specified points. This collection can have any
    /// number of entries, and each entry (an array of PointFs) forms a line when drawn.
    /// </summary>
    /// <param name="points">The points to draw.</param>
    protected PointFArrayCollection GetLinesInternal(PointF[] points)
    {
      return this.m_provider.GetLines(points, this.LineStep);
    }

    /// <summary>
    /// Returns points formed by the mapped points. This collection can have any
    /// number of entries, and each entry (an array of PointFs) is forms a
    /// line when drawn.
    /// </summary>
    public PointFArrayCollection GetPoints()
    {
      return this.m_pointData;
    }

    /// <summary>
    /// Returns points formed by the specified points. This collection can have any
    /// number of entries, and each entry (an array of PointFs) is forms a
    /// line when drawn.
    /// </summary>
    /// <param name="points">The points to draw.</param>
    public PointFArrayCollection GetPoints(PointF[] points)
    {
      return this.m_provider.GetPoints(points);
    }

    protected virtual PointFArrayCollection GetPointsInternal(
      PointF[] points)
    {
      return this.GetPoints(points);
    }

    /// <summary>
    /// Labels are bit flags, so one corner can be both Top and Left. A nonzero AND of two labels
    /// means both endpoints share an outside edge.
    /// </summary>
    [Flags]
    private enum Edges
    {
      None = 0,
      Top = 1,
      Bottom = 2,
      Left = 4,
      Right = 8,
    }

    internal interface IDeviceDataProvider
    {
      double Map(Domain from, double value, Domain to);

      PointFArrayCollection GetLines(
        PointF[] points,
        LineStepInternal lineStep);

      PointFArrayCollection GetPoints(PointF[] points);
    }

    protected class XYDeviceDataProvider : XYDeviceDataManager.IDeviceDataProvider
    {
      public virtual double Map(Domain from, double value, Domain to)
      {
        return from.Map(value, to);
      }

      public virtual PointFArrayCollection GetLines(
        PointF[] points,
        LineStepInternal lineStep)
      {
        PointFArrayCollection fArrayCollection = new PointFArrayCollection();
        // The default provider always returns exactly one line made of all points, whatever NaNs
        // they contain.
        fArrayCollection.Add(lineStep.GetLinePoints(points));
        return fArrayCollection;
      }

      public virtual PointFArrayCollection GetPoints(PointF[] points)
      {
        PointFArrayCollection fArrayCollection = new PointFArrayCollection();
        fArrayCollection.Add(points);
        return fArrayCollection;
      }
    }

    protected class XYDeviceDataProviderSpecialValues : XYDeviceDataManager.XYDeviceDataProvider, XYDeviceDataManager.IDeviceDataProvider
    {
      public override double Map(Domain from, double value, Domain to)
      {
        // NaN is returned untouched instead of going through the domain, so GetPoints can treat it
        // as a gap marker.
        if (double.IsNaN(value))
          return double.NaN;
        return base.Map(from, value, to);
      }

      public override PointFArrayCollection GetLines(
        PointF[] points,
        LineStepInternal lineStep)
      {
        // Lines are formed per gap-free group, so a line never bridges a NaN point.
        PointFArrayCollection groups = this.GetPoints(points);
        PointFArrayCollection fArrayCollection = new PointFArrayCollection();
        foreach (PointF[] point in groups)
        {
          PointF[] linePoints = lineStep.GetLinePoints(point);
          fArrayCollection.Add(linePoints);
        }
        return fArrayCollection;
      }

      /// <summary>
      /// A NaN in either coordinate closes the current group. After a nonempty group, an extra
      /// empty array is added, and a NaN right after another NaN adds just one empty array. For a,
      /// b, NaN, c the result is [a, b], [], [], [c]. A leading NaN adds a single empty array.
      /// </summary>
      public override PointFArrayCollection GetPoints(PointF[] points)
      {
        PointFArrayCollection fArrayCollection = new PointFArrayCollection();
        List<PointF> pointFList = new List<PointF>();
        for (int index = 0; index < points.Length; ++index)
        {
          if (float.IsNaN(points[index].X) || float.IsNaN(points[index].Y))
          {
            PointF[] items = pointFList.ToArray();
            pointFList.Clear();
            fArrayCollection.Add(items);
            if (items.Length != 0)
              fArrayCollection.Add(new PointF[0]);
          }
          else
            pointFList.Add(points[index]);
        }
        // A trailing group is added only when it has points, so data ending in NaN adds no final
        // empty array.
        if (pointFList.Count > 0)
        {
          PointF[] items = pointFList.ToArray();
          fArrayCollection.Add(items);
        }
        return fArrayCollection;
      }
    }
  }
}
