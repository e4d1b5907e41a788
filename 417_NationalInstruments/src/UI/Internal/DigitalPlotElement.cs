using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.Restricted;
using System.Diagnostics;
using NationalInstruments.Design;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Simple digital plot element that draws digital state information on a specific trace index in
    /// an XY space. This element extends XYPlotElement and maintains all the behavior of its parent.
    /// </summary>
    internal class DigitalPlotElement : XYPlotElement
    {
        #region Static Data

        /// <summary>
        /// PropertyKey for the TransitionLocation property.
        /// </summary>
        public static readonly PropertyKey PropertyTransitionLocation = new PropertyKey(
            "TransitionLocation");
        /// <summary> 
        /// PropertyKey for the Label property.
        /// </summary>
        public static readonly PropertyKey PropertyLabel = new PropertyKey("Label");

        /// <summary>
        /// PropertyKey for the LabelBackColor property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelBackColor = new PropertyKey("LabelBackColor");

        /// <summary>
        /// PropertyKey for the LabelForeColor property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelForeColor = new PropertyKey("LabelForeColor");

        /// <summary>
        /// PropertyKey for the LabelVisible property.
        /// </summary>
        public static readonly PropertyKey PropertyLabelVisible = new PropertyKey("LabelVisible");

        /// <summary>
        /// PropertyKey for the StateLabelFont property.
        /// </summary>
        public static readonly PropertyKey PropertyStateLabelFont = new PropertyKey("StateLabelFont");

        /// <summary>
        /// PropertyKey for the StateLabelForeColor property.
        /// </summary>
        public static readonly PropertyKey PropertyStateLabelForeColor = new PropertyKey("StateLabelForeColor");

        /// <summary>
        /// PropertyKey for the StateLabelBackColor property.
        /// </summary>
        public static readonly PropertyKey PropertyStateLabelBackColor = new PropertyKey("StateLabelBackColor");

        /// <summary>
        /// PropertyKey for the TransitionStyle property.
        /// </summary>
        public static readonly PropertyKey PropertyTransitionStyle = new PropertyKey("TransitionStyle");

        /// <summary>
        /// PropertyKey for the StateLabelDisplayMode property.
        /// </summary>
        public static readonly PropertyKey PropertyStateLabelDisplayMode = new PropertyKey("StateLabelDisplayMode");

        /// <summary>
        /// Default Label string.
        /// </summary>
        public static readonly string DefaultLabel = string.Empty;

        /// <summary>
        /// Color.Empty is the "not set" marker for the state label fore color. While it is stored,
        /// the getter falls back to LineColor.
        /// </summary>
        private static readonly Color EmptyAsColorTransparent = Color.Empty;
        private static readonly Color DefaultStateLabelBackColor = Color.Transparent;
        private static readonly Color DefaultLabelForeColor = Color.Empty;
        private static readonly Color DefaultLabelBackColor = Color.Empty;
        /// <summary>
        /// A null font means "not set", and the getter then falls back to the parent's font.
        /// </summary>
        private static readonly Font DefaultStateLabelFont = null;
		private const DigitalTransitionLocation DefaultTransitionLocation = DigitalTransitionLocation.Edge;
		private const DigitalLabelDisplayMode DefaultLabelDisplay = DigitalLabelDisplayMode.PerTransition;
        #endregion

        #region Data

        private string paramLabel;
        private Color paramLabelForeColor;
        private Color paramLabelBackColor;
        private bool labelVisible;
        private Color nativeDigitalForeColor;
        private Color nativeDigitalBackColor;
        private Font nativeDigitalFont;
        private DigitalTransitionLocation transitionLocation;
        private DigitalLabelDisplayMode stateLabelDisplayMode;
        private int padding;
        #endregion //Data

        #region Construction


        /// <summary>
        /// Creates a new instance of DigitalPlotElement.
        /// </summary>
        /// <param name="obj">User object to associate with control element.</param>
        public DigitalPlotElement(object obj)
            : base(obj)
        {

            // Defaults must match ShouldSerializeValue and ResetValue so that unchanged values are
            // not persisted.
            paramLabel = DefaultLabel;
            paramLabelForeColor = DefaultLabelForeColor;
            paramLabelBackColor = DefaultLabelBackColor;
            labelVisible = true;
            nativeDigitalForeColor = EmptyAsColorTransparent;
            nativeDigitalBackColor = DefaultStateLabelBackColor;
            nativeDigitalFont = DefaultStateLabelFont;
            transitionLocation = DefaultTransitionLocation;
            stateLabelDisplayMode = DefaultLabelDisplay;
            padding = 0;
        }

        #endregion //Construction

        #region Properties

        #region Internal

        /// <summary>
        /// Gets the device manager cast to a DigitalDeviceDataManager.
        /// </summary>
        protected DigitalDeviceDataManager DeviceManager
        {
            get
            {
                return XYDeviceDataManager as DigitalDeviceDataManager;
            }
        }

        /// <summary>
        /// Gets the index of this element in this parent's Children.
        /// </summary>
        public virtual int ChildrenIndex
        {
            get
            {
                // Throws an exception if there is no parent, once the debug assertions are past.
                Debug.Assert(Parent != null);
                Debug.Assert(Parent.Children.IndexOf(this) >= 0);
                return Parent.Children.IndexOf(this);
            }
        }
        #endregion

        #region Public

		/// <summary>
		/// gets or sets the layout spacing padding
		/// </summary>
		public int Padding
		{
			get
			{
				return padding;
			}
			set
			{
				padding = value;
			}
		}

        /// <summary>
        /// Specifies the displayed label when ParameterVisible is true.
        /// </summary>
        public string Label
        {
            get
            {
                return paramLabel;
            }
            set
            {
                // A label change can alter the element's size, so layout is requested and not only
                // a repaint.
                if (paramLabel != value)
                {
                    paramLabel = value;
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyLabel);
                }
            }
        }

        /// <summary>
        /// Gets the actual chart label.
        /// </summary>
        internal virtual string DisplayLabel
        {
            get
            {
                return this.Label;
            }
        }

        /// <summary>
        /// This is the foreground color of the param label.
        /// </summary>
        public Color LabelForeColor
        {
            get
            {
                // An unset fore color follows the owner's ForeColor. With no owner the result is
                // Color.Empty.
                if (paramLabelForeColor == DefaultLabelForeColor)
                {
                    return (Owner == null) ? Color.Empty : Owner.ForeColor;
                }
                else
                {
                    return paramLabelForeColor;
                }
            }
            set
            {
                // Compares the effective color. Setting a value equal to the inherited owner color
                // is a no-op and does not pin it.
                if (LabelForeColor != value)
                {
                    paramLabelForeColor = value;
                    OnAppearanceChanged(new AppearanceChangedEventArgs(Rectangle.Empty));
                    OnPropertyChanged(PropertyLabelForeColor);
                }

            }
        }

        /// <summary>
        /// Specifies the color of the plot line.
        /// </summary>
        public override Color LineColor
        {
            get
            {
                return _lineColor;
            }
            set
            {
                if (_lineColor != value)
                {
                    _lineColor = value;
                    OnLineColorChanged();
                }
            }

        }

        /// <summary>
        /// This is the background color of the param label.
        /// </summary>
        public Color LabelBackColor
        {
            get
            {
                // An unset back color follows the owner's BackColor, or Color.Empty when there is
                // no owner.
                if (paramLabelBackColor == DefaultLabelBackColor)
                {
                    return (Owner == null) ? Color.Empty : Owner.BackColor;
                }
                else
                {
                    return paramLabelBackColor;
                }
            }
            set
            {
                if (LabelBackColor != value)
                {
                    paramLabelBackColor = value;
                    OnAppearanceChanged(new AppearanceChangedEventArgs(Rectangle.Empty));
                    OnPropertyChanged(PropertyLabelBackColor);
                }
            }
        }

        /// <summary>
        /// Specifies whether to show the label.
        /// </summary>
        public bool LabelVisible
        {
            get
            {
                return labelVisible;
            }
            set
            {
                if (labelVisible != value)
                {
                    labelVisible = value;
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyLabelVisible);
                }
            }
        }

        /// <summary>
        /// This is the foreground color of the DigitalState Value.
        /// </summary>
        public Color StateLabelForeColor
        {
            get
            {
                // An unset fore color follows LineColor, so state text tracks the trace color
                // until it is set explicitly.
                if (nativeDigitalForeColor == EmptyAsColorTransparent)
                {
                    return LineColor;
                }
                else
                {
                    return nativeDigitalForeColor;
                }
            }
            set
            {
                if (StateLabelForeColor != value)
                {
                    nativeDigitalForeColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyStateLabelForeColor);
                }
            }
        }

        /// <summary>
        /// This is the background color of the DigitalState Value
        /// </summary>
        public Color StateLabelBackColor
        {
            get
            {
                return nativeDigitalBackColor;
            }
            set
            {
                if (nativeDigitalBackColor != value)
                {
                    nativeDigitalBackColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyStateLabelBackColor);
                }
            }
        }

        /// <summary>
        /// This is the font of the DigitalState Value
        /// </summary>
        public Font StateLabelFont
        {
            get
            {
                // Parent must not be null while no font has been set.
                if (nativeDigitalFont == DefaultStateLabelFont)
                {
                    return Parent.Font;
                }
                else
                {
                    return nativeDigitalFont;
                }
            }
            set
            {
                // Compares against the effective font. Assigning the parent's current font
                // therefore leaves the value unset.
                if (StateLabelFont != value)
                {
                    nativeDigitalFont = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyStateLabelFont);
                }
            }
        }

        /// <summary>
        /// Specifies whether state labels should be displayed
        /// </summary>
        public DigitalLabelDisplayMode StateLabelDisplayMode
        {
            get
            {
                return stateLabelDisplayMode;
            }
            set
            {
                // the other names of the two modes are stored as the mode they name
                if (value == DigitalLabelDisplayMode.AllLabels || value == DigitalLabelDisplayMode.PerSampleLabelMode)
                    value = DigitalLabelDisplayMode.PerState;
                else if (value == DigitalLabelDisplayMode.TransitionLabelsOnly || value == DigitalLabelDisplayMode.PerTransitionLabelMode)
                    value = DigitalLabelDisplayMode.PerTransition;
                if (stateLabelDisplayMode != value)
                {
                    stateLabelDisplayMode = value;
                    // Cached points depend on the label mode, so they are cleared before the
                    // repaint.
                    ResetCachedPoints();
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyStateLabelDisplayMode);
                }
            }
        }

        /// <summary>
        /// Determines whether the digital signal shows rising/falling edge triggering or transition
        /// triggering.
        /// </summary>
        public DigitalTransitionLocation TransitionLocation
        {
            get
            {
                return transitionLocation;
            }
            set
            {
                // the other names of the two locations are stored as the location they name
                if (value == DigitalTransitionLocation.Beginning || value == DigitalTransitionLocation.Start)
                    value = DigitalTransitionLocation.Edge;
                else if (value == DigitalTransitionLocation.Middle)
                    value = DigitalTransitionLocation.Center;
                if (transitionLocation != value)
                {
                    transitionLocation = value;
                    // Transition placement changes the cached geometry, so the cache is dropped
                    // first.
                    ResetCachedPoints();
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyTransitionLocation);
                }
            }
        }

        /// <summary>
        /// Gets or sets the drawing bounds of the element.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                // The getter returns adjusted bounds while the setter stores raw ones. Reading
                // Bounds back can therefore give a different Y than the value assigned.
                return ProcessBounds(base.Bounds);
            }
            set
            {
                SetBounds(value);
            }
        }

        /// <summary>
        /// Gets a value indicating if drawing clipping is enabled.
        /// </summary>
        protected override bool ClipDrawingBounds
        {
            get
            {
                // Drawing is not clipped to the element bounds.
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether data is always drawn even if no change in view.
        /// </summary>
        protected override bool AlwaysDraw
        {
            get
            {
                return true;
            }
        }

        #endregion //Public

        #endregion //Properties

        #region Methods

        #region Public

        /// <summary>
        /// Called when TransitionLocation or StateLabelDisplayMode properties change.  Resets the 
        /// cached points of the device manager.
        /// </summary>
        public void ResetCachedPoints()
        {
            // Throws an exception if the device data manager is not a DigitalDeviceDataManager.
            DeviceManager.ResetCachedPoints();
        }
        #endregion

        #region Internal 

        /// <summary>
        /// Gets a value indicating whether or not this element is an edge or transition trigger.
        /// </summary>
        public bool IsEdge
        {
            get
            {
                return TransitionLocation == DigitalTransitionLocation.Edge;
            }
        }

        /// <summary>
        /// Only Y changes. X, width and height pass through unchanged, as do bounds while the state
        /// is invalid.
        /// </summary>
        private Rectangle ProcessBounds(Rectangle bounds)
        {
            //The Digital Chart Y values do not actually map to anything in that chart space.  The
            //layer based Y value scaling is compensating for this.  So this calculation has the
            //mapping shift, so that 1 and 0 are mapped within the chart, instead of used to compute
            //the layers Y scaling.
            if (IsValidState)
            {
                // Maps the data point (0, 1) and uses its pixel Y as the new top.
                PointF yPt = MapDataPoint(bounds, 0, 1);
                return new Rectangle(bounds.X, (int)yPt.Y, bounds.Width, bounds.Height);
            }
            return bounds;
        }
        #endregion
        #region Protected

        /// <summary>
        /// Creates the DigitalPlotElement specific DeviceManager.
        /// </summary>
        /// <param name="xyDataProvider">Supports XY Chart.</param>
        /// <returns>Returns the specific DigitalPlotElement device manager.</returns>
        protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            return new DigitalDeviceDataManager(xyDataProvider);
        }

        /// <summary>
        /// Creates the DigitalPlotElement specific data manager.
        /// </summary>
        /// <returns>Returns the specific DigitalPlotElement data manager.</returns>
        protected override XYDataManager CreateDataManager()
        {
            return new DigitalDataManager(this);
        }

        /// <summary>
        /// Draws the legend item.
        /// </summary>
        /// <param name="args">ComponentDrawArgs</param>
        public override void DrawLegendItem(ComponentDrawArgs args)
        {
            // Missing draw arguments are ignored silently.
            if (args == null || args.Graphics == null) return;

            Graphics g = args.Graphics;
            Rectangle rect = Border.SunkenLite.GetInnerRectangle(args.Bounds);

            // Without a manager, or when the manager's object is not an IGraph, graph is null and
            // the background and border are drawn with null.
            IGraph graph = Manager != null ? Manager.Object as IGraph : null;
            DrawLegendBackground(g, rect, graph);

            // The plot is drawn after the background and before the border, so the border ends up
            // on top.
            DrawLegendDigitalPlot(g, rect);
            Border.SunkenLite.Draw(graph, new BorderDrawArgs(g, args.Bounds));
        }

        /// <summary>
        /// Draws the legend 
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="bounds">The bounds.</param>
        protected virtual void DrawLegendDigitalPlot(
            Graphics graphics,
            Rectangle bounds)
        {
        }

        /// <summary>
        /// Gets the state labeling information.
        /// </summary>
        /// <returns>Digital state information in an array based on the transition indexes
        /// determined in the trigger location.</returns>
        protected DigitalStateInfo[] GetStateInfo()
        {
            // Any display mode other than PerState or PerTransition yields an empty array, never
            // null.
            DigitalStateInfo[] labelInfo = new DigitalStateInfo[0];

            switch (StateLabelDisplayMode)
            {
                case DigitalLabelDisplayMode.PerState:
                    labelInfo = DeviceManager.GetIndividualLabelInfo();
                    break;
                case DigitalLabelDisplayMode.PerTransition:
                    labelInfo = DeviceManager.GetLabelInfo();
                    break;
            }

            return labelInfo;
        }

        /// <summary>
        /// Copies the properties from this object to another ControlElement. Must be a DigitalPlotElement
        /// object or an exception will be thrown.
        /// </summary>
        /// <param name="clone">Object to be copied to.</param>    
        protected override void CopyTo(ControlElement clone)
        {

            base.CopyTo(clone);
            // A clone that is not a DigitalPlotElement makes the next line throw a
            // NullReferenceException.
            DigitalPlotElement clonePoint = clone as DigitalPlotElement;

            // Raw backing fields are copied, so "not set" markers are kept and the clone keeps
            // inheriting colors and font.
            clonePoint.paramLabel = paramLabel;
            clonePoint.paramLabelForeColor = paramLabelForeColor;
            clonePoint.paramLabelBackColor = paramLabelBackColor;
            clonePoint.labelVisible = labelVisible;
            clonePoint.nativeDigitalForeColor = nativeDigitalForeColor;
            clonePoint.nativeDigitalBackColor = nativeDigitalBackColor;
            clonePoint.nativeDigitalFont = nativeDigitalFont;
            clonePoint.transitionLocation = transitionLocation;
            clonePoint.padding = padding;
            clonePoint.stateLabelDisplayMode = stateLabelDisplayMode;
        }

        #endregion //Protected

        #region Designer Support

        /// <summary>
        /// Determines whether the property should be serialized to persist its value.
        /// </summary>
        /// <param name="propertyKey">Specifies which property to style.</param>
        /// <returns>True if the property should be serialized otherwise, false.</returns>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyLabel)
            {
                return Label != DefaultLabel;
            }

            if (propertyKey == PropertyLabelBackColor)
            {
                // Raw fields are checked, so inherited owner colors are never persisted.
                return paramLabelBackColor != DefaultLabelBackColor;
            }

            if (propertyKey == PropertyLabelForeColor)
            {
                return paramLabelForeColor != DefaultLabelForeColor;
            }

            if (propertyKey == PropertyLabelVisible)
            {
                // Only false is persisted, since true is the default.
                return !LabelVisible;
            }

            if (propertyKey == PropertyStateLabelFont)
            {
                return nativeDigitalFont != DefaultStateLabelFont;
            }

            if (propertyKey == PropertyStateLabelForeColor)
            {
                return nativeDigitalForeColor != EmptyAsColorTransparent;
            }

            if (propertyKey == PropertyStateLabelBackColor)
            {
                return nativeDigitalBackColor != DefaultStateLabelBackColor;
            }

            if (propertyKey == PropertyTransitionLocation)
            {
                return TransitionLocation != DigitalTransitionLocation.Edge;
            }

            if (propertyKey == PropertyStateLabelDisplayMode)
            {
                return StateLabelDisplayMode != DigitalLabelDisplayMode.PerTransition;
            }

            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the property to the default value.
        /// </summary>
        /// <param name="propertyKey">Specifies which property to reset.</param>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyLabel)
            {
                Label = DefaultLabel;
                return;
            }

            if (propertyKey == PropertyLabelBackColor)
            {
                // Assigning Color.Empty through the setter is a no-op when the effective color is
                // already Color.Empty, for example with no owner. That can leave an explicit color
                // stored.
                LabelBackColor = DefaultLabelBackColor;
                return;
            }

            if (propertyKey == PropertyLabelForeColor)
            {
                LabelForeColor = DefaultLabelForeColor;
                return;
            }

            if (propertyKey == PropertyLabelVisible)
            {
                LabelVisible = true;
                return;
            }

            if (propertyKey == PropertyStateLabelFont)
            {
                // Passes through a setter that compares the effective font. If the parent font is
                // null, an explicitly set font may remain stored.
                StateLabelFont = DefaultStateLabelFont;
                return;
            }

            if (propertyKey == PropertyStateLabelForeColor)
            {
                // The setter compares against the effective color. If LineColor is Color.Empty,
                // the stored color is not cleared.
                StateLabelForeColor = EmptyAsColorTransparent;
                return;
            }

            if (propertyKey == PropertyStateLabelBackColor)
            {
                StateLabelBackColor = DefaultStateLabelBackColor;
                return;
            }

            if (propertyKey == PropertyTransitionLocation)
            {
                TransitionLocation = DefaultTransitionLocation;
                return;
            }

            if (propertyKey == PropertyStateLabelDisplayMode)
            {
                StateLabelDisplayMode = DefaultLabelDisplay;
                return;
            }

            base.ResetValue(propertyKey);
        }

        #endregion
        #endregion //Methods
    }
}
