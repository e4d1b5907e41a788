using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Drawing;
using NationalInstruments.UI.Internal;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using NationalInstruments.Common;
using NationalInstruments;
namespace NationalInstruments.UI
{
/// <summary>
///            Represents the base class for all 2D plots using cartesian coordinate mapping.
/// </summary>
[Designer("NationalInstruments.UI.Internal.Design.CartesianPlotDesigner, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(System.ComponentModel.Design.IDesigner))]
public abstract class CartesianPlot : Plot
{
    #region CartesianPlot()

    /// <summary>
    ///            Initializes a new instance of the <see cref="CartesianPlot"></see> class.
    /// </summary>
    protected CartesianPlot()
    {
    }

    #endregion
        /// <summary>
        /// Every property on this class reads and writes through the element created here, so an
        /// override that returns something other than a CartesianPlotElement leaves
        /// CartesianPlotElement null.
        /// </summary>
        internal override NationalInstruments.Restricted.ControlElement CreateElement()
        {
            return new CartesianPlotElement(this);
        }

        /// <summary>
        /// The "as" cast yields null when Element is not a CartesianPlotElement; each member below
        /// would then fail with a null reference on first use.
        /// </summary>
        internal CartesianPlotElement CartesianPlotElement => Element as CartesianPlotElement;

    #region CanScaleXAxis

    /// <summary>
    ///            Gets or sets a value that determines if the plot data is 
    ///            used to provide the range of the x-axis.
    /// </summary>
    [DefaultValue(true)]
        [Description("Determines whether the plot data is used to calculate the range of the x-axis.")]
        [Category("Behavior")]
    public bool CanScaleXAxis
    {
        get
        {
            // Each accessor checks for disposal before touching the element, so use after dispose
            // raises the disposed error and not a null or stale element error.
            ThrowExceptionIfDisposed();
            return  CartesianPlotElement.CanScaleXAxis;
        }
        set
        {
            ThrowExceptionIfDisposed();            CartesianPlotElement.CanScaleXAxis =value;
        }
    }

    
    /// <summary>
    /// Found by name through the designer's reset convention; it restores the stored default
    /// instead of writing a literal value.
    /// </summary>
    private void ResetCanScaleXAxis()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyCanScaleXAxis);
    }

    #endregion

    #region CanScaleYAxis

    /// <summary>
    ///            Represents the property that determines whether the plot data is 
    ///            included when calculating the range of the y-axis.
    /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the plot data is used to calculate the range of the y-axis.")]
    public bool CanScaleYAxis
    {
        // CanScaleYAxis declares no DefaultValue and no ShouldSerialize method, unlike
        // CanScaleXAxis, so the designer cannot tell from this class when its value is at the
        // default.
        get
        {
            ThrowExceptionIfDisposed();
            return  CartesianPlotElement.CanScaleYAxis;
        }
        set
        {
            ThrowExceptionIfDisposed();            CartesianPlotElement.CanScaleYAxis =value;
        }
    }

    
    private void ResetCanScaleYAxis()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyCanScaleYAxis);
    }

    #endregion


    #region Lines To Base Color

    /// <summary>
    /// Gets or sets the color of the lines to base.
    /// </summary>
    [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The color for lines to base.")]
        [Category("Fill/Lines To Base")]
    public Color LineToBaseColor
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.LineToBaseColor;
        }

        set
        {
            ThrowExceptionIfDisposed();
            CartesianPlotElement.LineToBaseColor = value;
        }
    }

    /// <summary>
    /// Found by name through the designer's serialization convention; the element decides whether
    /// the stored value differs from its default.
    /// </summary>
    private bool ShouldSerializeLineToBaseColor()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyLineToBaseColor);
    }

    
    private void ResetLineToBaseColor()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyLineToBaseColor);
    }

    #endregion

    #region Lines To Base Width

    /// <summary>
    /// Gets or sets the width of the lines to base.
    /// </summary>
    /// <exception cref="ArgumentException">   Thrown when an argument error condition occurs.</exception>
        [Category("Fill/Lines To Base")]
        [Description("The width of the lines to base.")]
    
    public float LineToBaseWidth
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.LineToBaseWidth;
        }
        set
        {
            ThrowExceptionIfDisposed();
            // A width of zero or less is rejected before the NaN and infinity test, so a negative
            // infinity reports the line-width range error rather than the NaN-or-infinity error.
            if (value <= 0)
            {
                throw ExceptionBuilder.LineWidthOutOfRange("value");
            }
            // NaN fails the "value <= 0" test above because every comparison with NaN is false,
            // and positive infinity is greater than zero, so both reach this check; negative
            // infinity is already rejected above as a width of zero or less.
            if (Single.IsNaN(value) || Single.IsNegativeInfinity(value) || Single.IsPositiveInfinity(value))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaNOrInfinity("value");
            }
            CartesianPlotElement.LineToBaseWidth = value;
        }
    }

    private bool ShouldSerializeLineToBaseWidth()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyLineToBaseWidth);
    }

    
    private void ResetLineToBaseWidth()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyLineToBaseWidth);
    }

    #endregion

    #region Lines To Base Style

    /// <summary>
    /// Gets or sets the style of the lines to base.
    /// </summary>
    /// <exception cref="ArgumentNullException">    Thrown when a Argument null error condition
    ///                                             occurs.</exception>
        [Category("Fill/Lines To Base")]
        [Editor("NationalInstruments.UI.Internal.Design.LineToBaseStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [Description("The style for lines to base.")]
    
    public LineStyle LineToBaseStyle
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.LineToBaseStyle;

        }
        set
        {
            ThrowExceptionIfDisposed();
            // A null style is rejected here, so the element always receives a LineStyle object.
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }
            CartesianPlotElement.LineToBaseStyle=value;
        }
    }

    private bool ShouldSerializeLineToBaseStyle()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyLineToBaseStyle);
    }

    
    private void ResetLineToBaseStyle()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyLineToBaseStyle);
    }

    #endregion

    #region FillToBaseColor property

    /// <summary>
    /// Gets or sets the color of the fill to base.
    /// </summary>
        [Category("Fill/Lines To Base")]
    [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Description("The color for fill to base.")]
    public Color FillToBaseColor
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.FillToBaseColor;
        }

        set
        {
            ThrowExceptionIfDisposed();
            CartesianPlotElement.FillToBaseColor = value;
       }
    }

    private bool ShouldSerializeFillToBaseColor()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyFillToBaseColor);
    }

    
    private void ResetFillToBaseColor()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyFillToBaseColor);
    }

    #endregion

    #region FillToBaseStyle

    /// <summary>
    /// Gets or sets the style of the fill to base.
    /// </summary>
    /// <exception cref="ArgumentNullException">    Thrown when a Argument null error condition
    ///                                             occurs.</exception>
        [Category("Fill/Lines To Base")]
    [RefreshProperties(System.ComponentModel.RefreshProperties.Repaint)]
        [Editor("NationalInstruments.UI.Internal.Design.CartesianPlotFillToBaseStyleEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [Description("The style for fill to base.")]
    
    public FillStyle FillToBaseStyle
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.FillToBaseStyle;
        }
        set
        {
            ThrowExceptionIfDisposed();
            // A null fill style is rejected here, so the element always receives a FillStyle
            // object.
            if (value == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("value");
            }
            CartesianPlotElement.FillToBaseStyle=value;

        }
    }

    private bool ShouldSerializeFillToBaseStyle()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyFillToBaseStyle);
    }

    
    private void ResetFillToBaseStyle()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyFillToBaseStyle);
    }

    #endregion

    #region Base X Value

    /// <summary>
    /// Gets or sets the base x value used for fill or lines to base.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">  Thrown when a Argument out of
    ///                                                 range error condition occurs.</exception>
        [Category("Fill/Lines To Base")]
        [Description("The base x value used for fill or lines to base.")]
    
    public double BaseXValue
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.BaseXValue;
        }
        set
        {
            ThrowExceptionIfDisposed();
            // Only NaN is rejected; positive and negative infinity are accepted as a base value
            // and passed to the element unchanged.
            if (Double.IsNaN(value))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
            }
            CartesianPlotElement.BaseXValue = value;
        }
    }

    private bool ShouldSerializeBaseXValue()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyBaseXValue);
      }

    
    private void ResetBaseXValue()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyBaseXValue);
    }

    #endregion

    #region Base Y Value

    /// <summary>
    /// Gets or sets the base y value used for fill or lines to base.
    /// </summary>
    /// <exception cref="ArgumentOutOfRangeException">  Thrown when a Argument out of
    ///                                                 range error condition occurs.</exception>
        [Category("Fill/Lines To Base")]
        [Description("The base y value used for fill or lines to base.")]
    
    public double BaseYValue
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.BaseYValue;
        }
        set
        {
            ThrowExceptionIfDisposed();
            // Only NaN is rejected; infinite base values are stored as given, the same rule as for
            // the base x value.
            if (Double.IsNaN(value))
            {
                throw ExceptionBuilderBase.ArgumentOutOfRangeNaN("value");
            }
            CartesianPlotElement.BaseYValue = value;
        }
    }

    private bool ShouldSerializeBaseYValue()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyBaseYValue);
    }

    
    private void ResetBaseYValue()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyBaseYValue);
    }

    #endregion

    #region Fill Mode

    /// <summary>
    /// Gets or sets a value indicating whether the plot draws lines, bins, fills or a combination of them.
    /// </summary>
    /// <exception cref="InvalidEnumArgumentException"> Thrown when an Invalid enum argument error
    ///                                                 condition occurs.</exception>
        [Category("Fill/Lines To Base")]
    [Editor("NationalInstruments.UI.Internal.Design.CartesianPlotFillModeEditor, NationalInstruments.UI.Design, Version=19.0.45.49154, Culture=neutral, PublicKeyToken=4febd62461bf11a4", typeof(UITypeEditor))]
        [Description("Determines whether the plot draws lines, bins, or fills or a combination of them.")]
    public PlotFillMode FillMode
    {
        get
        {
            ThrowExceptionIfDisposed();
            return CartesianPlotElement.FillMode; 
        }
        set
        {
            ThrowExceptionIfDisposed();
            // Enum.IsDefined checks the exact numeric value, so an integer cast to PlotFillMode
            // that matches no declared member is rejected here before it reaches the element.
            if (!Enum.IsDefined(typeof(PlotFillMode), value))
            {
                // The rejected value is reported as its integer form, since an undefined enum
                // value has no member name to show.
                throw ExceptionBuilderBase.InvalidEnumArgument("value", (int) value, typeof(PlotFillMode));
            }
            CartesianPlotElement.FillMode = value;
        }
    }

    private bool ShouldSerializeFillMode()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyFillMode);
    }

    
    private void ResetFillMode()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyFillMode);
    }

    #endregion

    #region ProcessSpecialValues

    /// <summary>
    /// Gets or sets a value indicating whether the plot handles empty or special values.
    /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the plot processes special values.")]
    public bool ProcessSpecialValues
    {
        get
        {
            ThrowExceptionIfDisposed();
            return  CartesianPlotElement.ProcessSpecialValues;
        }
        set
        {
            ThrowExceptionIfDisposed();            CartesianPlotElement.ProcessSpecialValues =value;
        }
    }

    
    private bool ShouldSerializeProcessSpecialValues()
    {
        return CartesianPlotElement.ShouldSerializeValue(CartesianPlotElement.PropertyProcessSpecialValues);
    }

    private void ResetProcessSpecialValues()
    {
        CartesianPlotElement.ResetValue(CartesianPlotElement.PropertyProcessSpecialValues);
    }

    #endregion

    #region AntiAliased

    /// <summary>
    ///            Gets or sets a value that determines if the plot lines are anti-aliased.
    /// </summary>
        [Description("Determines if the plot lines are anti-aliased.")]
        [Category("Appearance")]
        public bool AntiAliased
    {
        get
        {
            ThrowExceptionIfDisposed();
            return  CartesianPlotElement.AntiAliased;
        }
        set
        {
            ThrowExceptionIfDisposed();            CartesianPlotElement.AntiAliased =value;
        }
    }

    
        private bool ShouldSerializeAntiAliased()
        {
            // The property key comes from PlotElement rather than CartesianPlotElement, because
            // anti-aliasing is stored as a base plot element property.
            return CartesianPlotElement.ShouldSerializeValue(PlotElement.PropertyAntiAliased);
        }
        private void ResetAntiAliased()
    {
        CartesianPlotElement.ResetValue(PlotElement.PropertyAntiAliased);
    }

    #endregion

    #region CartesianPlot.DrawLinesToBase

    /// <summary>
    /// Uses the current line to base style to draw lines from the base x and y values to the plot data.
    /// </summary>
    /// <param name="args">
    /// Contains the arguments for drawing: the graphics to draw to and the bounds of the plot.
    /// </param>
    /// <exception cref="ArgumentNullException">    Thrown when a Argument null error condition
    ///                                             occurs.</exception>
    public void DrawLinesToBase(ComponentDrawArgs args)
    {
        ThrowExceptionIfDisposed();
        // The plot is checked before the argument, so a plot that fails ValidatePlot reports that
        // failure even when args is also null.
        ValidatePlot();
        if (args == null)
        {
            throw ExceptionBuilderBase.ArgumentNull("args");
        }

        // Only the graphics and bounds are copied into the internal argument type; nothing else on
        // args reaches the element.
        CartesianPlotElement.DrawLinesToBase(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
        
    }

    #endregion

    #region CartesianPlot.DrawFillToBase

    /// <summary>
    /// Fills the region between the base point, line to data points, and closes the shape with lines to the base point.
    /// </summary>
    /// <param name="args">
    /// Contains the arguments for drawing: the graphics to draw to and the bounds of the plot.
    /// </param>
    /// <exception cref="ArgumentNullException">    Thrown when a Argument null error condition
    ///                                             occurs.</exception>
    public void DrawFillToBase(ComponentDrawArgs args)
    {
        ThrowExceptionIfDisposed();
        // The same order as DrawLinesToBase applies: disposal first, then plot validation, then
        // the null check on args.
        ValidatePlot();
        if (args == null)
        {
            throw ExceptionBuilderBase.ArgumentNull("args");
        }

        // The graphics and bounds are rewrapped in the internal argument type, because the element
        // draws from that type rather than from the public one.
        CartesianPlotElement.DrawFillToBase(new ComponentDrawArgsInternal(args.Graphics, args.Bounds));
        
    }

    #endregion

    #region CartesianPlot.MapDataPoints

    /// <summary>
    /// Maps the associated plot data into screen pixel coordinates for drawing.
    /// </summary>
    /// <param name="bounds">
    /// The bounds of the plot area. Typically, use 
    /// <see cref="XYGraph.PlotAreaBounds" qualify="true"/>.
    /// </param>
    public PointF[] MapDataPoints(Rectangle bounds)
    {
        ThrowExceptionIfDisposed();
        ValidatePlot();

        // The element performs the mapping; this overload takes no clipping flag and leaves that
        // choice to the element.
        return CartesianPlotElement.MapDataPoints(bounds);
    }

    /// <summary>
    /// Maps the associated plot data into screen pixel coordinates for drawing.
    /// </summary>
    /// <param name="bounds">
    /// The bounds of the plot area. Typically, use 
    /// <see cref="XYGraph.PlotAreaBounds" qualify="true"/>.
    /// </param>
    /// <param name="clipData">
    /// If clipData is true, the plot will return a maximum of two points outside 
    /// the graph. Points outside the maximum range of the Graph are clipped 
    /// when their associated line segment is outside the range of the graph. If 
    /// clipData is false, the mapped points are not clipped and the coordinates are 
    /// computed to the nearest INT32 value. If the value is outside the INT32 coordinate 
    /// plane, the value is coerced to the boundary.
    /// </param>
    public PointF[] MapDataPoints(Rectangle bounds, bool clipData)
    {
        ThrowExceptionIfDisposed();
        ValidatePlot();

        // When clipData is true, at most two points outside the graph are returned; when false,
        // coordinates are rounded to the nearest Int32 and coerced to the Int32 boundary when out
        // of range.
        return CartesianPlotElement.MapDataPoints(bounds, clipData);
    }
    #endregion

    #region CartesianPlot.MapRange

    /// <summary>
    /// Map a range of values into pixel coordinates
    /// </summary>
    /// <param name="bounds">the bounds of the plot area</param>
    /// <param name="xRange">the valid range of x values</param>
    /// <param name="yRange">the valid range of y values</param>
    /// <returns>a rectangle expessing the given xy range as mapped pixel coordinates</returns>
    /// <exception cref="ArgumentNullException">    Thrown when a Argument null error condition
    ///                                             occurs.</exception>
    public RectangleF MapRange(Rectangle bounds, Range xRange, Range yRange)
    {
        ThrowExceptionIfDisposed();
        ValidatePlot();

        // Both ranges are checked before mapping, and xRange is checked first, so when both are
        // null the error names xRange.
        if (xRange == null)
            throw ExceptionBuilderBase.ArgumentNull("xRange");
        if (yRange == null)
            throw ExceptionBuilderBase.ArgumentNull("yRange");

        return CartesianPlotElement.MapRange(bounds, xRange, yRange);
    }

    /// <summary>
    /// Inverse maps the given rectangle of device coordinates into equivalent
    /// xy data coordinates
    /// </summary>
    /// <param name="bounds">the plot area of the device coordinates</param>
    /// <param name="rectangle">a rectangle expressed in mapped pixel coordinates</param>
    /// <param name="xRange">the sub range of x values corresponding to the rectangle</param>
    /// <param name="yRange">the sub range of y values corresponding to the rectangle</param>
    public void InverseMapRange(Rectangle bounds, RectangleF rectangle, out Range xRange, out Range yRange)
    {
        // No bounds or rectangle check happens here, and xRange and yRange are always assigned by
        // the element call below.
        ThrowExceptionIfDisposed();
        ValidatePlot();

        // The element takes the rectangle before the bounds, the reverse of this method's
        // parameter order; swapping them here would map against the wrong area.
        CartesianPlotElement.InverseMapRange(rectangle, bounds, out xRange, out yRange);
    }
    #endregion

}
}
