using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Xml.Serialization;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI
{
  /// <summary>
  /// Represents an annotation that highlights a specific area of an <see cref="XYGraph"/>.
  /// </summary>
  /// <remarks>
  /// The following are examples of C# code you can add to the form's constructor.
  /// Note that some property and method names may be different in the examples than the names in the product.
  /// <para>This code example creates an annotation that
  /// highlights all stock prices above 100 in olive and all prices below 25 in khaki.</para>
  /// <code>XYRangeAnnotation Annotation1;</code>
  /// <code>  </code>
  /// <code>//Create an annotation that highlights all stock prices above 100 and add it to the plot area.</code>
  /// <code>Annotation1 = new XYRangeAnnotation();</code>
  /// <code>Annotation1.XRange = Types.Range.Maximum;</code>
  /// <code>Annotation1.YRange = new Range(100, double.PositiveInfinity);</code>
  /// <code>Annotation1.RangeFillColor = Color.LightGoldenrodYellow;</code>
  /// <code>graph1.Annotations.Add(Annotation1);</code>
  /// <code>  </code>
  /// <code>//Create an annotation that highlights all stock prices below 25 and add it to the plot area.</code>
  /// <code>Annotation1 = new XYRangeAnnotation();</code>
  /// <code>Annotation1.XRange = Types.Range.Maximum;</code>
  /// <code>Annotation1.YRange = new Range(0, 25);</code>
  /// <code>Annotation1.RangeFillColor = Color.Khaki;</code>
  /// <code>graph1.Annotations.Add(Annotation1);</code>
  /// </remarks>
  [DebuggerDisplay("\\{XRange={XRange} YRange={YRange}}")]
  [Designer("NationalInstruments.UI.Internal.Design.XYRangeAnnotationDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4")]
  [Editor("NationalInstruments.UI.Internal.Design.XYRangeAnnotationEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
  public class XYRangeAnnotation : XYAnnotation, ICloneable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="XYRangeAnnotation"/> class.
    /// </summary>
    public XYRangeAnnotation() : this((XAxis) null, (YAxis) null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XYRangeAnnotation"/> class.
    /// </summary>
    /// <param name="xAxis">The x-axis associated with the annotation.</param>
    /// <param name="yAxis">The y-axis associated with the annotation.</param>
    public XYRangeAnnotation(XAxis xAxis, YAxis yAxis) : this(xAxis, yAxis, XYRangeAnnotationElement.DefaultXRange, XYRangeAnnotationElement.DefaultYRange)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="XYRangeAnnotation"/> class.
    /// </summary>
    /// <param name="xAxis">The x-axis associated with the annotation.</param>
    /// <param name="yAxis">The y-axis associated with the annotation.</param>
    /// <param name="xRange">The minimum and maximum x-axis values of the annotation.</param>
    /// <param name="yRange">The minimum and maximum y-axis values of the annotation.</param>
    public XYRangeAnnotation(XAxis xAxis, YAxis yAxis, Range xRange, Range yRange) : base(xAxis, yAxis)
    {
      // Both ranges are checked before anything is wired up, so a rejected argument throws before
      // any draw handler has been attached.
      if (xRange == null)
        throw ExceptionBuilderBase.ArgumentNull("xRange");
      if (xRange == Range.Empty)
      {
        string str = string.Format("{0} is Range.Empty.", (object) "xRange");
        throw ExceptionBuilderBase.InvalidArgument("xRange", str);
      }
      if (yRange == null)
        throw ExceptionBuilderBase.ArgumentNull("yRange");
      if (yRange == Range.Empty)
      {
        string str = string.Format("{0} is Range.Empty.", (object) "yRange");
        throw ExceptionBuilderBase.InvalidArgument("yRange", str);
      }
      // The handlers are attached to the element here and detached in Dispose; both steps must
      // stay paired so the element does not call back into a disposed annotation.
      XYRangeAnnotationElement.BeforeDraw += new ControlElementDrawEventHandler(this.OnElementBeforeDraw);
      XYRangeAnnotationElement.AfterDraw += new ControlElementDrawEventHandler(this.OnElementAfterDraw);
      // The ranges are assigned only after both have passed the null and Range.Empty checks, so a
      // failed argument never leaves the element with one range changed.
      XYRangeAnnotationElement.XRange = xRange;
      XYRangeAnnotationElement.YRange = yRange;
    }

    internal override ControlElement CreateElement()
    {
      return (ControlElement) new XYRangeAnnotationElement(this);
    }

    /// <summary>
    /// Creates a new object that is a deep copy of the current instance.
    /// </summary>
    /// <returns>
    /// A new object that is a deep copy of this instance.
    /// </returns>
    public virtual object Clone()
    {
      this.ThrowExceptionIfDisposed();
      XYRangeAnnotation xyRangeAnnotation = new XYRangeAnnotation();
      // Copies the element state onto the new instance. The new annotation is built with null axes
      // and default ranges first, so everything the copy carries comes from the element clone, not
      // from this annotation's constructor arguments.
      XYRangeAnnotationElement.Clone((ControlElement) xyRangeAnnotation.XYRangeAnnotationElement);
      return (object) xyRangeAnnotation;
    }

    private XYRangeAnnotationElement XYRangeAnnotationElement
    {
      get
      {
        // The base class creates the element through CreateElement, which always returns an
        // XYRangeAnnotationElement here, so this cast is expected to succeed for the annotation's
        // lifetime.
        return this.Element as XYRangeAnnotationElement;
      }
    }

    /// <summary>
    /// This property's behavior is identical to that of the <see cref="T:NationalInstruments.UI.XAxis"/> 
    /// <see cref="P:NationalInstruments.UI.XAxis.Range"/>
    /// property, except that an empty <see cref="T:NationalInstruments.UI.Range"/> is not considered 
    /// invalid for <see cref="P:NationalInstruments.UI.XYRangeAnnotation.XRange"/>.
    /// </summary>
    [Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
    [Description("The minimum and maximum x-axis values of the annotation.")]
    [Category("Behavior")]
    public Range XRange
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.XRange;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (value == null)
          throw ExceptionBuilderBase.ArgumentNull("XRange");
        // Range.Empty is rejected here as in the constructor, so XRange is never empty once set
        // through this property.
        if (value == Range.Empty)
        {
          string str = string.Format("{0} is Range.Empty.", (object) "XRange");
          throw ExceptionBuilderBase.InvalidArgument("XRange", str);
        }
        this.XYRangeAnnotationElement.XRange = value;
      }
    }

    private bool ShouldSerializeXRange()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyXRange);
    }

    private void ResetXRange()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyXRange);
    }

    /// <summary>
    /// This property's behavior is identical to that of the <see cref="T:NationalInstruments.UI.YAxis"/> 
    /// <see cref="P:NationalInstruments.UI.YAxis.Range"/>
    /// property, except that an empty
    /// <see cref="T:NationalInstruments.UI.Range"/> is not considered invalid for 
    /// <see cref="P:NationalInstruments.UI.XYRangeAnnotation.YRange"/>.
    /// </summary>
    [Description("The minimum and maximum y-axis values of the annotation.")]
    [Editor("NationalInstruments.UI.Internal.Design.RangeWithInfinityEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
    [Category("Behavior")]
    public Range YRange
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.YRange;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (value == null)
          throw ExceptionBuilderBase.ArgumentNull("YRange");
        // As with XRange, an empty range is rejected, so YRange is never empty once set through
        // this property.
        if (value == Range.Empty)
        {
          string str = string.Format("{0} is Range.Empty.", (object) "YRange");
          throw ExceptionBuilderBase.InvalidArgument("YRange", str);
        }
        this.XYRangeAnnotationElement.YRange = value;
      }
    }

    private bool ShouldSerializeYRange()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyYRange);
    }

    private void ResetYRange()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyYRange);
    }

    /// <summary>
    /// Gets or sets whether the annotation layer automatically hides the annotation when the range of interest is not located inside the plot area bounds.
    /// </summary>
    [RefreshProperties(RefreshProperties.Repaint)]
    [Category("Appearance")]
    [Description("Indicates whether to hide the annotation when the range of interest is not located inside the plot area bounds.")]
    public bool AutoHide
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.AutoHide;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        this.XYRangeAnnotationElement.AutoHide = value;
      }
    }

    private bool ShouldSerializeAutoHide()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyAutoHide);
    }

    private void ResetAutoHide()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyAutoHide);
    }

    /// <summary>
    /// Gets or sets the fill color of the range area.
    /// </summary>
    [Category("Range")]
    [Description("The color used to fill the range area.")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public Color RangeFillColor
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.RangeFillColor;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        this.XYRangeAnnotationElement.RangeFillColor = value;
      }
    }

    private bool ShouldSerializeRangeFillColor()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeFillColor);
    }

    private void ResetRangeFillColor()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeFillColor);
    }

    /// <summary>
    /// Gets or sets the style used to draw the fill color of the range area.
    /// </summary>
    [Editor("NationalInstruments.UI.Internal.Design.XYRangeAnnotationRangeFillStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
    [Category("Range")]
    [Description("The style used to draw the fill color of the range area.")]
    [RefreshProperties(RefreshProperties.Repaint)]
    public FillStyle RangeFillStyle
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.RangeFillStyle;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (value == null)
          throw ExceptionBuilderBase.ArgumentNull("value");
        this.XYRangeAnnotationElement.RangeFillStyle = value;
      }
    }

    private bool ShouldSerializeRangeFillStyle()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeFillStyle);
    }

    private void ResetRangeFillStyle()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeFillStyle);
    }

    /// <summary>
    /// Gets or sets the color of the line that borders the range area.
    /// </summary>
    [Category("Range")]
    [RefreshProperties(RefreshProperties.Repaint)]
    [Description("The color of the line that borders the range area.")]
    public Color RangeLineColor
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.RangeLineColor;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        this.XYRangeAnnotationElement.RangeLineColor = value;
      }
    }

    private bool ShouldSerializeRangeLineColor()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeLineColor);
    }

    private void ResetRangeLineColor()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeLineColor);
    }

    /// <summary>
    /// Gets or sets the style of the line that borders the range area.
    /// </summary>
    [Category("Range")]
    [RefreshProperties(RefreshProperties.Repaint)]
    [Description("The style of the line that borders the range area.")]
    [Editor("NationalInstruments.UI.Internal.Design.XYRangeAnnotationRangeLineStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof (UITypeEditor))]
    public LineStyle RangeLineStyle
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.RangeLineStyle;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (value == null)
          throw ExceptionBuilderBase.ArgumentNull("value");
        this.XYRangeAnnotationElement.RangeLineStyle = value;
      }
    }

    private bool ShouldSerializeRangeLineStyle()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeLineStyle);
    }

    private void ResetRangeLineStyle()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeLineStyle);
    }

    /// <summary>
    /// Gets or sets the width of the line that borders the range area, in pixels.
    /// </summary>
    [Description("The width of the line that borders the range area.")]
    [Category("Range")]
    public float RangeLineWidth
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.RangeLineWidth;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        // Zero and negative widths are rejected first, so NaN falls through to the next check; for
        // example 0.0f and -2.5f fail here, while NaN fails below.
        if ((double) value <= 0.0)
          throw ExceptionBuilder.LineWidthOutOfRange("value");
        // A NaN compares false with 0, so it passes the check above and needs this separate test;
        // positive infinity also gets here because it is greater than zero.
        if (float.IsNaN(value) || float.IsNegativeInfinity(value) || float.IsPositiveInfinity(value))
          throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
        this.XYRangeAnnotationElement.RangeLineWidth = value;
      }
    }

    private bool ShouldSerializeRangeLineWidth()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeLineWidth);
    }

    private void ResetRangeLineWidth()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeLineWidth);
    }

    /// <summary>
    /// Gets or sets whether the y-axis range area is drawn above or below all 
    /// <see cref="P:NationalInstruments.UI.YAxis.Plots"/>.
    /// </summary>
    [Category("Range")]
    [Description("Indicates if the range area is drawn above or below all plots.")]
    public AnnotationZOrder RangeZOrder
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.RangeZOrder;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        // A cast integer outside the declared AnnotationZOrder values would otherwise reach the
        // element unchecked.
        if (!Enum.IsDefined(typeof (AnnotationZOrder), value))
          throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof (AnnotationZOrder));
        this.XYRangeAnnotationElement.RangeZOrder = value;
      }
    }

    private bool ShouldSerializeRangeZOrder()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyRangeZOrder);
    }

    private void ResetRangeZOrder()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyRangeZOrder);
    }

    /// <summary>
    /// <para>Gets or sets a reference point for the horizontal and vertical alignment
    /// of the arrow head in relation to the range bounds.  The horizontal alignment offsets
    /// the arrow head perpendicular to the slope direction and toward the start of the
    /// referenced edge.  The vertical alignment offsets the arrow head parallel to the slope
    /// direction and toward the end of the referenced edge.  The arrow tail will be aligned
    /// directly opposite of the arrow head.  When the arrow direction is <see cref="F:NationalInstruments.Direction.Auto"/>,
    /// the arrow head will instead be the 
    /// <see cref="M:NationalInstruments.UI.XYRangeAnnotation.GetArrowHeadAutoPoints(NationalInstruments.Direction)"/> 
    /// farthest from the annotation's arrow point.
    /// Switching the arrow head and tail switches the start and end of the range annotation arrow.
    /// </para>
    /// <para>
    /// The slope of a range is also given by direction as specified by 
    /// <see cref="P:NationalInstruments.UI.XYAnnotation.ArrowDirection"/>. 
    /// Forward direction has an upward slope with positive x and y ranges. 
    /// Backward direction has a downward slope with positive x and negative y ranges.
    /// </para>
    /// </summary>
    [Category("Arrow")]
    [Description("The location of the arrow head in relation to the range bounds.")]
    public BoundsAlignment ArrowHeadAlignment
    {
      get
      {
        this.ThrowExceptionIfDisposed();
        return this.XYRangeAnnotationElement.ArrowHeadAlignment;
      }
      set
      {
        this.ThrowExceptionIfDisposed();
        if (value == null)
          throw ExceptionBuilderBase.ArgumentNull("value");
        this.XYRangeAnnotationElement.ArrowHeadAlignment = value;
      }
    }

    private bool ShouldSerializeArrowHeadAlignment()
    {
      return this.XYRangeAnnotationElement.ShouldSerializeValue(XYRangeAnnotationElement.PropertyArrowHeadAlignment);
    }

    private void ResetArrowHeadAlignment()
    {
      this.XYRangeAnnotationElement.ResetValue(XYRangeAnnotationElement.PropertyArrowHeadAlignment);
    }

    /// <summary>
    /// Returns a string representation of the x-axis and y-axis ranges based on axis properties.
    /// </summary>
    /// <param name="xRange">
    /// <para>The range of x values of interest denoted as a start and end value.</para>
    /// <para>
    /// A <see langword="null"/> value is not valid for <paramref name="xRange"/>.
    /// </para>
    /// <para>
    /// A <see cref="T:NationalInstruments.UI.Range"/> in which one or more of the start or end values is an infinite
    /// number is not valid for <paramref name="xRange"/>.
    /// </para>
    /// </param>
    /// <param name="yRange">
    /// <para>
    /// The range of y values of interest denoted as a start and end value.
    /// </para>
    /// <para>
    /// A <see langword="null"/> value is not valid for <paramref name="yRange"/>.
    /// </para>
    /// <para>
    /// A zero range, in which the start value and the end value are the same, is not valid for <paramref name="yRange"/>.</para>
    /// <para>
    /// A <see cref="T:NationalInstruments.UI.Range"/> in which one or more of the start or end values is an infinite
    /// number is not valid for <paramref name="yRange"/>.
    /// </para>
    /// </param>
    /// <returns>
    /// A string representation of the x-axis and y-axis ranges based on axis properties.
    /// </returns>
    public string FormatDataToolTip(Range xRange, Range yRange)
    {
      this.ThrowExceptionIfDisposed();
      // The arguments are passed on without local checks; the element decides what is valid for
      // them.
      return this.XYRangeAnnotationElement.FormatDataToolTip(xRange, yRange);
    }

    /// <summary>
    /// This method overrides 
    /// <see cref="M:NationalInstruments.Restricted.DisposableObject.Dispose"/>.
    /// </summary>
    /// <param name="disposing">
    /// If <see langword="true"/>, releases managed resources and unmanaged resources; 
    /// if <see langword="false"/>, releases only unmanaged resources.
    /// </param>
    protected override void Dispose(bool disposing)
    {
      // Handlers are removed only on the managed path, under a lock on this instance, and only if
      // not already disposed, so repeated Dispose calls do not unsubscribe twice.
      if (disposing)
      {
        lock (this)
        {
          if (!this.IsDisposed)
          {
            XYRangeAnnotationElement.BeforeDraw -= new ControlElementDrawEventHandler(this.OnElementBeforeDraw);
            XYRangeAnnotationElement.AfterDraw -= new ControlElementDrawEventHandler(this.OnElementAfterDraw);
          }
        }
      }
      // The base class is called on both paths, whether or not the handlers were removed.
      base.Dispose(disposing);
    }

    /// <summary>
    /// <para>Raises the <see cref="E:NationalInstruments.UI.XYRangeAnnotation.BeforeDraw"/> event.</para>
    /// 
    /// <para>When overriding <see cref="M:NationalInstruments.UI.XYRangeAnnotation.OnBeforeDraw(NationalInstruments.UI.BeforeDrawXYRangeAnnotationEventArgs)"/> in a derived class, be sure to call the base class's 
    /// <see cref="M:NationalInstruments.UI.XYRangeAnnotation.OnBeforeDraw(NationalInstruments.UI.BeforeDrawXYRangeAnnotationEventArgs)"/> method so that registered delegates receive the event.
    /// </para>
    /// </summary>
    /// <param name="e">A <see cref="T:NationalInstruments.UI.BeforeDrawXYRangeAnnotationEventArgs"/> that contains the event data.</param>
    protected virtual void OnBeforeDraw(BeforeDrawXYRangeAnnotationEventArgs e)
    {
      this.ThrowExceptionIfDisposed();
      this.RaiseEvent(ControlElement.EventBeforeDraw, (EventArgs) e);
    }

    private void OnElementBeforeDraw(object sender, ControlElementDrawEventArgs args)
    {
      // The annotation bounds are computed and shifted into the graphics transform's coordinates
      // but not used further; the event arguments carry args.Bounds instead.
      XYAnnotation xyAnnotation = args.Element.Object as XYAnnotation;
      Rectangle bounds = xyAnnotation.GetBounds();
      using (System.Drawing.Drawing2D.Matrix transform = args.Graphics.Transform)
        bounds.Offset(-(int) transform.OffsetX, -(int) transform.OffsetY);
      RangeAnnotationDrawArgs rangeAnnotationDrawArgs = args.Object as RangeAnnotationDrawArgs;
      // The incoming Cancel value is passed in so handlers see and may change it.
      BeforeDrawXYRangeAnnotationEventArgs e = new BeforeDrawXYRangeAnnotationEventArgs(args.Graphics, args.Bounds, args.Cancel, rangeAnnotationDrawArgs);
      this.OnBeforeDraw(e);
      // Copying Cancel back lets a BeforeDraw handler stop the element from drawing the range.
      args.Cancel = e.Cancel;
    }

    /// <summary>
    /// <para>Raises the <see cref="E:NationalInstruments.UI.XYRangeAnnotation.AfterDraw"/> event.</para>
    /// 
    /// <para>When overriding <see cref="M:NationalInstruments.UI.XYRangeAnnotation.OnAfterDraw(NationalInstruments.UI.AfterDrawXYRangeAnnotationEventArgs)"/> in a derived class, be sure to call the base class's 
    /// <see cref="M:NationalInstruments.UI.XYRangeAnnotation.OnAfterDraw(NationalInstruments.UI.AfterDrawXYRangeAnnotationEventArgs)"/> method so that registered delegates receive the event.
    /// </para>
    /// </summary>
    /// <param name="e">A <see cref="T:NationalInstruments.UI.AfterDrawXYRangeAnnotationEventArgs"/> that contains the event data.</param>
    protected virtual void OnAfterDraw(AfterDrawXYRangeAnnotationEventArgs e)
    {
      this.ThrowExceptionIfDisposed();
      this.RaiseEvent(ControlElement.EventAfterDraw, (EventArgs) e);
    }

    /// <summary>
    /// Mirrors OnElementBeforeDraw, except that drawing has already happened, so there is no Cancel
    /// to pass back.
    /// </summary>
    private void OnElementAfterDraw(object sender, ControlElementDrawEventArgs args)
    {
      XYAnnotation xyAnnotation = args.Element.Object as XYAnnotation;
      Rectangle bounds = xyAnnotation.GetBounds();
      using (System.Drawing.Drawing2D.Matrix transform = args.Graphics.Transform)
        bounds.Offset(-(int) transform.OffsetX, -(int) transform.OffsetY);
      RangeAnnotationDrawArgs rangeAnnotationDrawArgs = args.Object as RangeAnnotationDrawArgs;
      this.OnAfterDraw(new AfterDrawXYRangeAnnotationEventArgs(args.Graphics, args.Bounds, rangeAnnotationDrawArgs));
    }

    /// <summary>Occurs before the range annotation is drawn.</summary>
    [Category("Appearance")]
    [Description("Occurs before the range annotation is drawn.")]
    public event BeforeDrawXYRangeAnnotationEventHandler BeforeDraw
    {
      add
      {
        // Handlers are kept in the shared event store under the ControlElement key, so
        // OnBeforeDraw raises them through RaiseEvent with that same key.
        this.AddEventHandler(ControlElement.EventBeforeDraw, (Delegate) value);
      }
      remove
      {
        this.RemoveEventHandler(ControlElement.EventBeforeDraw, (Delegate) value);
      }
    }

    /// <summary>Occurs after the range annotation is drawn.</summary>
    [Description("Occurs after the range annotation is drawn.")]
    [Category("Appearance")]
    public event AfterDrawXYRangeAnnotationEventHandler AfterDraw
    {
      add
      {
        this.AddEventHandler(ControlElement.EventAfterDraw, (Delegate) value);
      }
      remove
      {
        this.RemoveEventHandler(ControlElement.EventAfterDraw, (Delegate) value);
      }
    }
  }
}
