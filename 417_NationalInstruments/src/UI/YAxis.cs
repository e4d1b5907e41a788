using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.Converters;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
  /// <summary>
  /// Represents an axis that defines a dimension of the X-Y <see cref="T:NationalInstruments.UI.Plot">Plot</see>.
  /// </summary>
  /// <remarks>
  /// <para>YAxis</para>
  /// <para>For Y, X Scatter and Options usage information, please see <a href="xycontrolinfo.htm">XY Graph Control Information</a>.</para><pre>
  /// The following example shows how to programmatically create and use an axis.
  /// [Visual C# 2.0]
  /// // Clear the default axes
  /// graph1.Axes.Clear();
  /// // Declare variables
  /// int yAxisIndex = 0;
  /// int xAxisIndex = 0;
  /// // Create the Y Axes
  /// graph1.Axes.Add(new YAxis());
  ///
  /// // Create the X Axes
  /// graph1.Axes.Add(new XAxis());
  ///
  /// // Create the plot and setup link
  /// Plot plot1 = new Plot();
  /// graph1.Plots.Add(plot1);
  /// graph1.ActiveXAxis = graph1.XAxes[xAxisIndex];
  /// graph1.ActiveYAxis = graph1.YAxes[yAxisIndex];
  /// plot1.XAxis = graph1.ActiveXAxis;
  /// plot1.YAxis = graph1.ActiveYAxis;
  /// graph1.ActivePlot = plot1;
  ///
  /// ////  Update the axes:
  ///
  /// /* Y Axis */
  /// // Set the Y axis range
  /// graph1.YAxes[yAxisIndex].Range = new NationalInstruments.UI.Range(30.0, 100.0);
  /// </pre></remarks>
  [Designer("NationalInstruments.UI.Internal.Design.YAxisDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (IDesigner))]
  [TypeConverter(typeof (YAxisConverter))]
  [DebuggerDisplay("\\{Range={Range} Mode={Mode}}")]
  [ToolboxItem(false)]
  [DesignTimeVisible(false)]
  public class YAxis : Axis, ICloneable
  {
    private VirtualProxyDescriptor vpd;
    private const YAxisPosition DefaultPosition = YAxisPosition.Left;

    /// <summary>
    /// Gets the position of the caption that is displayed for the axis. See
    /// <see cref="T:NationalInstruments.UI.YAxisPosition"/> for information about valid and default values.
    /// </summary>
    [Editor("NationalInstruments.UI.Internal.Design.YAxisCaptionPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
    [Category("Layout")]
    [Description("The position of the caption that is displayed for the axis.")]
    public YAxisPosition CaptionPosition
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.AxisElement.CaptionPosition;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (!Enum.IsDefined(typeof (YAxisPosition), value))
          throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof (YAxisPosition));
        this.AxisElement.CaptionPosition = value;
      }
    }

    private bool ShouldSerializeCaptionPosition()
    {
      return this.AxisElement.ShouldSerializeValue(Internal.AxisElement.PropertyCaptionPosition);
    }

    private void ResetCaptionPosition()
    {
      this.AxisElement.ResetValue(Internal.AxisElement.PropertyCaptionPosition);
    }

    /// <summary>
    /// Gets the orientation of the text that is displayed by the y-axis in the caption to the left of the graph. See
    /// <see cref="T:NationalInstruments.UI.VerticalCaptionOrientation"/> for information about valid and default values.
    /// </summary>
    [Category("Appearance")]
    [Description("The orientation of the text that is displayed by the y-axis in the caption to the left of the graph.")]
    public VerticalCaptionOrientation LeftCaptionOrientation
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.AxisElement.LeftCaptionOrientation;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (!Enum.IsDefined(typeof (VerticalCaptionOrientation), value))
          throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof (VerticalCaptionOrientation));
        this.AxisElement.LeftCaptionOrientation = value;
      }
    }

    private bool ShouldSerializeLeftCaptionOrientation()
    {
      return this.AxisElement.ShouldSerializeValue(YAxisElement.PropertyLeftCaptionOrientation);
    }

    private void ResetLeftCaptionOrientation()
    {
      this.AxisElement.ResetValue(YAxisElement.PropertyLeftCaptionOrientation);
    }

    /// <summary>
    /// Gets the orientation of the text that is displayed by the y-axis in the caption to the right of the graph. See
    /// <see cref="T:NationalInstruments.UI.VerticalCaptionOrientation"/> for information about valid and default values.
    /// </summary>
    [Category("Appearance")]
    [Description("The orientation of the text that is displayed by the y-axis in the caption to the right of the graph.")]
    public VerticalCaptionOrientation RightCaptionOrientation
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.AxisElement.RightCaptionOrientation;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (!Enum.IsDefined(typeof (VerticalCaptionOrientation), value))
          throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof (VerticalCaptionOrientation));
        this.AxisElement.RightCaptionOrientation = value;
      }
    }

    private bool ShouldSerializeRightCaptionOrientation()
    {
      return this.AxisElement.ShouldSerializeValue(YAxisElement.PropertyRightCaptionOrientation);
    }

    private void ResetRightCaptionOrientation()
    {
      this.AxisElement.ResetValue(YAxisElement.PropertyRightCaptionOrientation);
    }

    /// <summary>
    /// Gets the position of the y-axis relative to the plot area. The position can be left or right.  See
    /// <see cref="T:NationalInstruments.UI.YAxisPosition"/> for information about valid and default values.
    /// </summary>
    [Category("Layout")]
    [Editor("NationalInstruments.UI.Internal.Design.YAxisPositionEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
    [Description("The position of the axis.")]
    public YAxisPosition Position
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.AxisElement.Position;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (!Enum.IsDefined(typeof (YAxisPosition), value))
          throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof (YAxisPosition));
        this.AxisElement.Position = value;
      }
    }

    private bool ShouldSerializePosition()
    {
      return this.AxisElement.ShouldSerializeValue(Internal.AxisElement.PropertyPosition);
    }

    private void ResetPosition()
    {
      this.AxisElement.ResetValue(Internal.AxisElement.PropertyPosition);
    }

    /// <summary>
    /// Gets or sets the minimum width of the axis.
    /// </summary>
    [Category("Appearance")]
    [Description("Allows you to customize the axis width.")]
    public int MinimumWidth
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.AxisElement.MinimumDimension;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (value < 0)
          throw ExceptionBuilderBase.ArgumentOutOfRange("value");
        this.AxisElement.MinimumDimension = value;
      }
    }

    private bool ShouldSerializeMinimumWidth()
    {
      return this.AxisElement.ShouldSerializeValue(ScaleElement.PropertyMinimumDimension);
    }

    private void ResetMinimumWidth()
    {
      this.AxisElement.ResetValue(ScaleElement.PropertyMinimumDimension);
    }

    internal override string GetPropertyName(PropertyKey propertyKey)
    {
      if (propertyKey == ScaleElement.PropertyMinimumDimension)
        return "MinimumWidth";
      else
        return base.GetPropertyName(propertyKey);
    }

    private YAxisElement AxisElement
    {
      get
      {
        return this.Element as YAxisElement;
      }
    }

#if IncludeSerializationDocs
    /// <summary>
    /// Initializes a new instance of the <see cref="YAxis"/> class.
    /// </summary>
#endif
    public YAxis()
    {
      this.vpd = VirtualProxyDescriptor.None;
    }

    private YAxis(string collectionName, int index) : this()
    {
      this.vpd = new VirtualProxyDescriptor(collectionName, index);
    }

    internal override ControlElement CreateElement()
    {
      return (ControlElement) new YAxisElement(this);
    }

    /// <summary>
    /// Returns the width and height of this axis, in pixels.  See
    /// <see cref="T:NationalInstruments.UI.YAxisPosition"/> for information about valid and default values.
    /// </summary>
    public Size GetSize(YAxisPosition position)
    {
      this.ThrowExceptionIfDisposed();
      if (!Enum.IsDefined(typeof (YAxisPosition), (object) position))
        throw ExceptionBuilderBase.InvalidEnumArgument("position", (int) position, typeof (YAxisPosition));
      if (YAxisPosition.LeftRight == position)
        throw ExceptionBuilderBase.NotSupported("Cannot return the size of both the left and right axes");
      else
        return this.AxisElement.GetSize(position);
    }

    internal override Size GetSizeInternal()
    {
      this.ThrowExceptionIfDisposed();
      return this.AxisElement.GetSize(YAxisPosition.Left);
    }

    internal override Rectangle GetBoundsInternal()
    {
      this.ThrowExceptionIfDisposed();
      return this.AxisElement.GetBounds(YAxisPosition.Left);
    }

    /// <summary>
    /// Returns the bounds of this axis. See
    /// <see cref="T:NationalInstruments.UI.YAxisPosition"/> for information about valid and default values.
    /// </summary>
    public Rectangle GetBounds(YAxisPosition position)
    {
      this.ThrowExceptionIfDisposed();
      if (!Enum.IsDefined(typeof (YAxisPosition), (object) position))
        throw ExceptionBuilderBase.InvalidEnumArgument("position", (int) position, typeof (YAxisPosition));
      if (YAxisPosition.LeftRight == position)
        throw ExceptionBuilderBase.NotSupported("Cannot return the bounds of both the left and right axes");
      else
        return this.AxisElement.GetBounds(position);
    }

    /// <summary>
    /// Returns the bounds of this axis on a given <see cref="T:System.Drawing.Graphics"/> surface.
    /// </summary>
    public Rectangle GetBounds(Graphics graphics, Rectangle referenceRectangle)
    {
      this.ThrowExceptionIfDisposed();
      if (graphics == null)
        throw ExceptionBuilderBase.ArgumentNull("graphics");
      else
        return this.AxisElement.GetBounds(graphics, referenceRectangle, YAxisPosition.Left);
    }

    /// <summary>
    /// Returns the bounds of this axis on a given <see cref="T:System.Drawing.Graphics"/> surface. See
    /// <see cref="T:NationalInstruments.UI.YAxisPosition"/> for information about valid and default values.
    /// </summary>
    public Rectangle GetBounds(Graphics graphics, Rectangle referenceRectangle, YAxisPosition position)
    {
      this.ThrowExceptionIfDisposed();
      if (graphics == null)
        throw ExceptionBuilderBase.ArgumentNull("graphics");
      if (!Enum.IsDefined(typeof (YAxisPosition), (object) position))
        throw ExceptionBuilderBase.InvalidEnumArgument("position", (int) position, typeof (YAxisPosition));
      if (YAxisPosition.LeftRight == position)
        throw ExceptionBuilderBase.NotSupported("Cannot return the bounds of both the left and right axes");
      else
        return this.AxisElement.GetBounds(graphics, referenceRectangle, position);
    }

    internal override void DrawInternal(ComponentDrawArgs args)
    {
      this.ThrowExceptionIfDisposed();
      if (args == null)
        throw ExceptionBuilderBase.ArgumentNull("args");
      this.AxisElement.Draw(new ComponentDrawArgsInternal(args), YAxisPosition.Left);
    }

    /// <summary>
    /// Draws this axis using the supplied <see cref="T:NationalInstruments.UI.ComponentDrawArgs"/> instance. See
    /// <see cref="T:NationalInstruments.UI.YAxisPosition"/> for information about valid and default values.
    /// </summary>
    public void Draw(ComponentDrawArgs args, YAxisPosition position)
    {
      this.ThrowExceptionIfDisposed();
      if (args == null)
        throw ExceptionBuilderBase.ArgumentNull("args");
      if (!Enum.IsDefined(typeof (YAxisPosition), (object) position))
        throw ExceptionBuilderBase.InvalidEnumArgument("position", (int) position, typeof (YAxisPosition));
      if (YAxisPosition.LeftRight == position)
        throw ExceptionBuilderBase.NotSupported("Cannot draw both the left and right axes in the same rectangle");
      this.AxisElement.Draw(new ComponentDrawArgsInternal(args), position);
    }

    /// <summary>
    /// Creates a new object that is a copy of the current instance.
    /// </summary>
    /// <returns> A new object that is a copy of this instance.</returns>
    public virtual object Clone()
    {
      this.ThrowExceptionIfDisposed();
      YAxis yAxis = new YAxis();
      this.AxisElement.Clone((ControlElement) yAxis.AxisElement);
      foreach (AxisCustomDivision axisCustomDivision1 in this.CustomDivisions)
      {
        AxisCustomDivision axisCustomDivision2 = axisCustomDivision1.Clone() as AxisCustomDivision;
        yAxis.CustomDivisions.Add(axisCustomDivision2);
      }
      return (object) yAxis;
    }

    /// <summary>
    /// Provides a mechanism for retrieving a service for iteroperability. It can retrieve an
    /// <paramref name="service"/> for <see cref="T:NationalInstruments.Restricted.IVirtualProxy"/> / <see cref="T:NationalInstruments.Restricted.PlaceholderDescriptor"/>
    /// or more generically a <see cref="T:System.ComponentModel.Design.IServiceContainer"/>.
    /// </summary>
    protected override object GetService(Type service)
    {
      object s = null;
      if (typeof (VirtualProxyDescriptor).IsAssignableFrom(service))
      {
        s = (object) this.vpd;
      }
      else
      {
        s = base.GetService(service);
      }
      return s;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static YAxis CreateVirtualProxy(string collectionName, int index)
    {
      return new YAxis(collectionName, index);
    }
  }
}
