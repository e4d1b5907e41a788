using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Designer-based description of a signal plot element.
    /// This class is marked as internal to prevent customers as it has not been appropriately designed for customers.
    /// </summary>
    [Serializable]
    internal class DigitalSignalPlotElement : DigitalPlotElement
    {
        #region PropertyKeys
        
        /// <summary>
        /// PropertyKey for the StateLabelVisible property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertyStateLabelVisible = new PropertyKey("StateLabelVisible");
        
        /// <summary>
        /// PropertyKey for the EmphasisLocation property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertyEmphasisLocation = new PropertyKey("EmphasisLocation");
        
        /// <summary>
        /// PropertyKey for the EmphasisWidth property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertyEmphasisWidth = new PropertyKey("EmphasisWidth");

        /// <summary>
        /// PropertyKey for the StateStyle property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertyStateStyle = new PropertyKey("StateStyle");
        
        #endregion
        
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalSignalPlotElement"/> class.
        /// </summary>
        /// <param name="obj">The associated model object.</param>
        [NIRESTRICTEDAPI]
        public DigitalSignalPlotElement(object obj)
            : base(obj)
        {
            // Each field is given its default here, matching the values ShouldSerializeValue
            // compares against.
            m_stateLabelVisible = false;
            m_transitionStyle = DefaultTransitionStyle;
            m_stateStyle = DefaultStateStyle;
            m_emphasisLocation = DefaultEmphasisLocation;
            m_emphasisWidth = DefaultEmphasisWidth;
            _lineColor = DefaultLineColor;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// If true, a simple label containing the state value is displayed
        /// </summary>
        [Category("DigitalBehavior")]
        [Description("DigitalSignalPlotElementPropertyStateLabelVisibleDescription")]
        [TypeConverter(typeof(BooleanConverter))]
        public bool StateLabelVisible
        {
            get { return m_stateLabelVisible; }
            set
            {
                if (m_stateLabelVisible != value)
                {
                    m_stateLabelVisible = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyStateLabelVisible);
                }
            }
        }
        
        /// <summary>
        /// Style of transition drawing for a digital plot element.
        /// </summary>
        [TypeConverter(typeof(Converters.DigitalSignalTransitionStyleConverter))]
        [Description("DigitalSignalPlotElementPropertyTransitionStyleDescription")]
        [Category("DigitalBehavior")]
        public DigitalStateTransitionStyle TransitionStyle
        {
            get { return m_transitionStyle; }
            set
            {
                if (m_transitionStyle != value)
                {
                    m_transitionStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyTransitionStyle);
                }
            }
        }
        
        /// <summary>
        /// Style of state drawing for a digital plot element.
        /// </summary>
        [TypeConverter(typeof(Converters.DigitalSignalStateStyleConverter))]
        [Description("DigitalSignalPlotElementPropertyStateStyleDescription")]
        [Category("DigitalBehavior")]
        public DigitalStateStyle StateStyle
        {
            get { return m_stateStyle; }
            set
            {
                if (m_stateStyle != value)
                {
                    m_stateStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyStateStyle);
                }
            }
        }
        
        /// <summary>
        /// Location to emphasize, if any.  The emphasized parts of the legend symbol are drawn with the EmphasisWidth.
        /// </summary>
        [Category("DigitalBehavior")]
        [Description("DigitalSignalPlotElementPropertyEmphasisLocationDescription")]
        [TypeConverter(typeof(EnumConverter))]
        [Editor("NationalInstruments.Internal.Design.FlagsEditor" + Config.DesignAssembly, typeof(System.Drawing.Design.UITypeEditor))]
        public DigitalEmphasisLocations EmphasisLocation
        {
            get { return m_emphasisLocation; }
            set
            {
                if (m_emphasisLocation != value)
                {
                    m_emphasisLocation = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyEmphasisLocation);
                }
            }
        }
        
        /// <summary>
        /// Line width of the emphasis.
        /// </summary>
        [Category("Line")]
        [Description("DigitalSignalPlotElementPropertyEmphasisWidthDescription")]
        [TypeConverter(typeof(SingleConverter))]
        public float EmphasisWidth
        {
            get { return m_emphasisWidth; }
            set
            {
                if (m_emphasisWidth != value)
                {
                    m_emphasisWidth = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyEmphasisWidth);
                }
            }
        }
        
        /// <summary>
        /// Gets the waveform, if any, that this signal plot element is a child of.
        /// </summary>
        public DigitalWaveformPlotElement WaveformPlot
        {
            get
            {
                // The Empty sentinel parent means no parent, so null is returned instead of a
                // failed cast.
                if (Parent == ControlElement.Empty)
                    return null;
                return Parent as DigitalWaveformPlotElement;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the wave and sample index for the location
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// <param name="waveIndex">index of the waveform</param>
        /// <param name="sampleIndex">index of the sample</param>
        /// <param name="signalIndex">index of the waveform per signal</param>
        /// <returns>true when the point is within the bounds of a state</returns>
        public bool HitTest(int x, int y, out int waveIndex, out int sampleIndex, out int signalIndex)
        {
            // All three outputs stay -1 when no state contains the point. The first containing
            // state wins.
            waveIndex = -1;
            sampleIndex = -1;
            signalIndex = -1;
            DigitalStateInfo [] samples = DeviceManager.GetIndividualLabelInfo();
            foreach (DigitalStateInfo info in samples)
            {
                if (info.StateBounds.Contains(x, y))
                {
                    signalIndex = info.SignalIndex;
                    waveIndex = info.WaveformIndex;
                    // This is the first sample of the state the point falls in, not necessarily
                    // the sample exactly under x.
                    sampleIndex = info.SampleStart;
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region IDisplayLabel Members

        internal override string DisplayLabel
        {
            get
            {
                string label = DefaultLabel;

                IDigitalDataService service = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
                // The default label is used unless the service reports data for this signal.
                if (service != null && service.DataForSignal(this))
                {
                    DigitalWaveformGraphManager manager = Manager as DigitalWaveformGraphManager;
                    int numSignals;
                    int waveformIndex;
                    DigitalWaveform waveform = service.GetWaveform(this, out waveformIndex, out numSignals);
                    label = manager.PlotLabelMode.GetValidSignalLabel(
                        Owner != null ? Owner.Control : null, new DigitalPlotLabelModeArgs(waveform, numSignals, waveformIndex));
                }
                return label;
            }
        }
        #endregion

        #region DigitalPlotElement Overridden Methods
        /// <summary>
        /// Draws the legend signal on the plot legend.
        /// </summary>
        /// <param name="graphics">The Graphics object to draw with.</param>
        /// <param name="bounds">The Bounds to draw within in client coordinates.</param>
        protected override void DrawLegendDigitalPlot(Graphics graphics, Rectangle bounds)
        {
            const float REDUCTION_FACTOR_VERTICAL = 0.25f;
            const float REDUCTION_FACTOR_HORIZONTAL = 0.4f;
            float verticalOffset = bounds.Height * REDUCTION_FACTOR_VERTICAL;
            float horizontalOffset = bounds.Width * REDUCTION_FACTOR_HORIZONTAL;
            // For example, a 40x20 bounds gives an inner box of 16x10 at Left+12, Top+5, which is
            // the high part of the pulse.
            Rectangle innerRect = Rectangle.Round(new RectangleF(bounds.Left + ((bounds.Width - horizontalOffset) / 2),bounds.Top + verticalOffset,
                horizontalOffset,bounds.Height - verticalOffset - verticalOffset));
            PointF topLeft = new PointF(innerRect.Left, innerRect.Top);
            PointF bottomLeft = new PointF(innerRect.Left, innerRect.Bottom);
            PointF topRight = new PointF(innerRect.Right, innerRect.Top);
            PointF bottomRight = new PointF(innerRect.Right, innerRect.Bottom);            
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                // The points run low-left, up, across, down, low-right, tracing one pulse. Points
                // 0-1 and 4-5 are the low segments.
                PointF[] points = new PointF[]{new PointF(bounds.Left, bottomLeft.Y), bottomLeft, topLeft, topRight, bottomRight,
                    new PointF(bounds.Right, bottomRight.Y)};                
                graphics.DrawLines(pen, points);
                // The emphasis flags combine, so both low segments and the top edge can be
                // thickened. They are redrawn over the base line at EmphasisWidth.
                if ((EmphasisLocation & DigitalEmphasisLocations.Bottom) == DigitalEmphasisLocations.Bottom)
                {
                    pen.Width = EmphasisWidth;
                    graphics.DrawLine(pen,points[0], points[1]);
                    graphics.DrawLine(pen,points[points.Length - 2], points[points.Length - 1]);
                }                
                if ((EmphasisLocation & DigitalEmphasisLocations.Top) == DigitalEmphasisLocations.Top)
                {
                    pen.Width = EmphasisWidth;
                    graphics.DrawLine(pen, topLeft, topRight);
                }
            }
        }

        protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            return new DigitalSignalDeviceDataManager(xyDataProvider);
        }

        private DigitalStateStyleDrawArgs GetDrawStateStylesArgs(Graphics graphics, DigitalStateInfo source)
        {
            DigitalSignalPlot parent = Object as DigitalSignalPlot;
            DigitalStateStyleDrawArgs stateStyleArgs =
                new DigitalStateStyleDrawArgs(graphics, source.StateBounds, source.LabelBounds, source.Waveform.Samples[source.SampleStart],
                 source.SampleCount, source.SignalIndex, source.State, parent);
            return stateStyleArgs;
        }

        private DigitalStateTransitionStyleDrawArgs GetDrawStateTransitionStylesArgs(Graphics graphics, DigitalStateStyleDrawArgs prevArgs, 
            DigitalStateStyleDrawArgs nextArgs)
        {
            DigitalStateTransitionStyleDrawArgs stateStyleArgs =
                new DigitalStateTransitionStyleDrawArgs(graphics, this.LineColor, LineWidth, prevArgs.SignalIndex,
                 prevArgs.SignalState, nextArgs.SignalState, prevArgs.Sample,  nextArgs.Sample,
                 prevArgs.Tag, nextArgs.Tag, prevArgs.GetNextPoints(), nextArgs.GetPreviousPoints());
            return stateStyleArgs;
        }
                
        /// <summary>
        /// Draws the lines for the plot on the Graphics object.  Derived implementation classes should override
        /// this method and call the base implemenation.
        /// </summary>
        /// <param name="graphics">The Graphics object to draw with.</param>
        /// <param name="bounds">The client bounds of the plot.</param>
        /// <param name="deviceLinePoints">The array of device points in this plot.</param>
        protected override void DrawLines(Graphics graphics, Rectangle bounds, PointFArrayCollection deviceLinePoints)
        {
            if (!Visible)
                return;
            InitializeContextDependentLinePen(bounds);
            GraphicsScope antiAliasScope = null;
            try
            {
                DigitalStateInfo[] digitalStateInfoParams = GetStateInfo();
                if (digitalStateInfoParams.Length != 0)
                {
                    if (AntiAliased)
                        antiAliasScope = GraphicsScope.CreateAntiAliasedScope(graphics, bounds);

                    //Do the clipping
                    using (GraphicsScope clipScope = GraphicsScope.CreateClipScope(graphics, bounds))
                    {

                        // The first state is drawn alone. Each later state is drawn and then
                        // joined to the previous one, so the transition uses the neighbouring
                        // state's trailing points.
                        DigitalStateStyleDrawArgs source = GetDrawStateStylesArgs(graphics, digitalStateInfoParams[0]);
                        StateStyle.Draw(Object, source);

                        for (int i = 1; i < digitalStateInfoParams.Length; i++)
                        {
                            DigitalStateStyleDrawArgs dest = GetDrawStateStylesArgs(graphics, digitalStateInfoParams[i]);                            
                            StateStyle.Draw(Object, dest);

                            DigitalStateTransitionStyleDrawArgs transitionArgs = this.GetDrawStateTransitionStylesArgs(graphics, source, dest);
                            TransitionStyle.Draw(Object, transitionArgs);
                            source = dest;
                        }                       
                    }
                }
            }
            finally
            {
                // This is disposed in finally, so an exception from a style still restores the
                // graphics mode.
                if (antiAliasScope != null)
                    antiAliasScope.Dispose();
            }
        }
        #endregion

        #region ControlElement Members
        /// <summary>
        /// Copy all values to the other element.
        /// </summary>
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);  //copy from base class first            
            // The clone is assumed to be created by CreateClone, which returns this type, so the
            // cast does not yield null.
            DigitalSignalPlotElement digitalSignalPlotElement = clone as DigitalSignalPlotElement; 
            digitalSignalPlotElement.m_stateLabelVisible = m_stateLabelVisible;
            digitalSignalPlotElement.m_transitionStyle = m_transitionStyle;
            digitalSignalPlotElement.m_stateStyle = m_stateStyle;
            digitalSignalPlotElement.m_emphasisLocation = m_emphasisLocation;
            digitalSignalPlotElement.m_emphasisWidth = m_emphasisWidth;
        }

        protected override ControlElement CreateClone()
        {
            return new DigitalSignalPlotElement(null);
        }
        #endregion

        #region ReadWrite Properties
        /// <summary>
        /// Returns true if value should be persisted based on [DefaultValue] and [DesignerSerializationVisibility] metadata.
        /// </summary>
        /// <remarks>
        /// Typical implementations are:
        /// <c>return <i>Property</i> != <i>DefaultValue</i>;</c>
        /// where DefaultValue is based on the [DefaultValue] metadata in the [ControlDesignerRegistration] attribute,
        /// or obtained from code. The first technique is more efficient and is preferred.
        /// <I>Important:</I> For base properties to be persisted properly, 
        /// you must call base.ShouldSerializeValue().  If the return is false, 
        /// that means "Do not persist".  If the return is true, ALSO check the base result.  If the base return is false,
        /// that means "Some descendent class did not want to see this persisted".
        /// </remarks>
        /// <param name="propertyKey">PropertyKey for the property in question.</param>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyStateLabelVisible)
                return m_stateLabelVisible;

            if (propertyKey == PropertyEmphasisLocation)
                return m_emphasisLocation != DefaultEmphasisLocation;

            if (propertyKey == PropertyEmphasisWidth)
                return m_emphasisWidth != DefaultEmphasisWidth;

            if (propertyKey == DigitalPlotElement.PropertyTransitionStyle)
                return m_transitionStyle != DefaultTransitionStyle;

            if (propertyKey == PropertyStateStyle)
                return m_stateStyle != DefaultStateStyle;

            if (propertyKey == PlotElement.PropertyLineColor)
                return LineColor != DefaultLineColor;

            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the property to its default value. Sometimes known as <i>Property
        /// Softness</i>.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyStateLabelVisible)
                StateLabelVisible = false;
            else if (propertyKey == PropertyEmphasisLocation)
                EmphasisLocation = DigitalEmphasisLocations.Bottom;
            else if (propertyKey == PropertyEmphasisWidth)
                EmphasisWidth = DefaultEmphasisWidth;
            else if (propertyKey == DigitalPlotElement.PropertyTransitionStyle)
                TransitionStyle = DefaultTransitionStyle;
            else if (propertyKey == PropertyStateStyle)
                StateStyle = DefaultStateStyle;
            else if (propertyKey == PlotElement.PropertyLineColor)
                LineColor = DefaultLineColor;
            else
                base.ResetValue(propertyKey);
        }
        #endregion

        #region Private Variables
        private bool m_stateLabelVisible;
        private DigitalStateTransitionStyle m_transitionStyle;
        private DigitalStateStyle m_stateStyle;
        private DigitalEmphasisLocations m_emphasisLocation;
        private float m_emphasisWidth;
        private static readonly DigitalStateTransitionStyle DefaultTransitionStyle = DigitalStateTransitionStyle.StraightEdge;
        private static readonly DigitalStateStyle DefaultStateStyle = DigitalStateStyle.Enhanced;
        private const bool DefaultStateLabelVisible = false;
        private const DigitalEmphasisLocations DefaultEmphasisLocation = DigitalEmphasisLocations.Bottom;
        private const float DefaultEmphasisWidth = 2;
        #endregion
    }
}
