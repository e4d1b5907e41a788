using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.Restricted;
using NationalInstruments.Design;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Designer-based description of a Digital waveform plot element. Represents collection of signals plotted on digital waveform plot element.
    /// This class is marked as internal to prevent customers as it has not been appropriately designed for customers.
    /// </summary>
    [Serializable]
    internal class DigitalWaveformPlotElement : DigitalPlotElement
    {
        /// <summary>
        /// Occurs when items are added to or removed from a collection.
        /// </summary>
        [Category("PropertyChanged")]
        [NIDescription("DescriptionItemsChanged")]
        [NIRESTRICTEDAPI]
        public event CollectionChangeEventHandler DigitalSignalsChanged
        {
            add { Events.AddHandler(EventDigitalSignalsChanged, value); }
            remove { Events.RemoveHandler(EventDigitalSignalsChanged, value); }
        }

        #region EventNames, PropertyKeys
        
        /// <summary>
        /// Id for the DigitalSignalsChanged event.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly object EventDigitalSignalsChanged = new object();

        /// <summary>
        /// PropertyKey for the SampleLabelFormat property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertySampleLabelFormat = new PropertyKey("SampleLabelFormat");

        /// <summary>
        /// PropertyKey for the CollapseSignals property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertyCollapseSignals = new PropertyKey("CollapseSignals");

        /// <summary>
        /// PropertyKey for the DefaultTiming property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertyDefaultTiming = new PropertyKey("DefaultTiming");

        /// <summary>
        /// PropertyKey for the SampleStyle property.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly PropertyKey PropertySampleStyle = new PropertyKey("SampleStyle");
        
        /// <summary>
        /// Id for the BeforeCollapse event.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly object EventBeforeCollapse = new object();
        
        /// <summary>
        /// Id for the BeforeExpand event.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly object EventBeforeExpand = new object();

        /// <summary>
        /// Id for the AfterCollapse event.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly object EventAfterCollapse = new object();

        /// <summary>
        /// Id for the AfterExpand event.
        /// </summary>
        [NIRESTRICTEDAPI]
        [ValidateClone]
        public static readonly object EventAfterExpand = new object();
        
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalWaveformPlotElement"/> class.
        /// </summary>
        /// <param name="obj">The associated model object.</param>
        [NIRESTRICTEDAPI]
        public DigitalWaveformPlotElement(object obj)
            : base(obj)
        {
            // Each field is given its default here so that ShouldSerializeValue and ResetValue,
            // which compare against the same defaults, report an untouched element as not changed.
            LineColor = DefaultLineColor;
            m_collapseSignals = false;
            m_boxBounds = Rectangle.Empty;
            m_sampleLabelFormat = DefaultSampleLabelFormat;
            m_transitionStyle = DefaultTransitionStyle;
            m_sampleStyle = DefaultSampleStyle;
            m_defaultTiming = DefaultDefaultTiming;
			// Only the foreground and child phases are drawn, so the bus draws its own lines and
			// then its signal plots draw theirs.
			DrawPhases = NationalInstruments.UI.Internal.DrawPhases.Foreground | NationalInstruments.UI.Internal.DrawPhases.Children;
            // Every add or remove in the child collection is forwarded as DigitalSignalsChanged.
            // Dispose removes this handler again.
            Children.CollectionChanged += new CollectionChangeEventHandler(OnSignalPlotsCollectionChanged);
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Indicates if digital signals will be collapsed in the digital waveform graph.
        /// </summary>
        [TypeConverter(typeof(BooleanConverter))]
        [Description("DigitalWaveformPlotElementPropertyCollapseSignalsDescription")]
        [Category("DigitalBehavior")]
        public bool CollapseSignals
        {
            get { return m_collapseSignals; }
            set
            {
                // Setting the property goes through the same cancellable path as a user action, so
                // BeforeCollapse or BeforeExpand handlers can veto a programmatic change too.
                CollapseDigitalSignals(value, Action.Programmatic);
            }
        }
        
        /// <summary>
        /// Style of transition drawing for a digital plot element.
        /// </summary>
        [TypeConverter(typeof(Converters.DigitalWaveformTransitionStyleConverter))]
        [Description("DigitalWaveformPlotElementPropertyTransitionStyleDescription")]
        [Category("DigitalBehavior")]
        public DigitalWaveformSampleTransitionStyle TransitionStyle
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
        [TypeConverter(typeof(Converters.DigitalWaveformStateStyleConverter))]
        [Description("DigitalWaveformPlotElementPropertySampleStyleDescription")]
        [Category("DigitalBehavior")]
        public DigitalWaveformSampleStyle SampleStyle
        {
            get { return m_sampleStyle; }
            set
            {
                if (m_sampleStyle != value)
                {
                    m_sampleStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertySampleStyle);
                }
            }
        }
        
        /// <summary>
        /// Specifies the format of current sample state(Binary, Hexadecimal, Decimal, Octal, Ascii or Auto) for digital waveform plot element.
        /// </summary>
        [TypeConverter(typeof(Converters.DigitalLabelFormatConverter))]
        [Description("DigitalWaveformPlotElementPropertySampleLabelFormatDescription")]
        [Category("DigitalBehavior")]
        public DigitalWaveformSampleFormat SampleLabelFormat
        {
            get { return m_sampleLabelFormat; }
            set
            {
                if (m_sampleLabelFormat != value)
                {
                    m_sampleLabelFormat = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertySampleLabelFormat);
                }
            }
        }
        
        [Browsable(false)]
        public WaveformTiming DefaultTiming
        {
            get { return m_defaultTiming; }
            set
            {
                if (m_defaultTiming != value)
                {
                    m_defaultTiming = value;
                    OnPropertyChanged(PropertyDefaultTiming);
                }
            }
        }

        public Rectangle TreeBoxBounds
        {
            get { return m_boxBounds; }
            set { m_boxBounds = value; }
        }

        /// <summary>
        /// Gets the collection of signal children in this plot.
        /// </summary>
        [Browsable(false)]
        [Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(UITypeEditor))]
        [Category("Data")]
        public ControlElementCollection SignalPlots
        {
            get { return Children; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Collapses / Expands all the digital waveform in the digital waveform graph
        /// </summary>
        /// <param name="value">true to collapse, false to expand</param>
        /// <param name="action">action Explanation</param>
        [NIRESTRICTEDAPI]
        public void CollapseDigitalSignals(bool value, Action action)
        {
            // Setting the current value again does nothing: no events are raised and no layout is
            // requested.
            if (m_collapseSignals != value)
            {
                // One args instance is shared by the Before and After events, so the After
                // handlers see the same Action and any Cancel flag the Before handlers left.
                ControlElementActionCancelEventArgs e = new ControlElementActionCancelEventArgs(this, action);
                if (value)
                    OnBeforeCollapse(e);
                else
                    OnBeforeExpand(e);
                // If a Before handler cancels, the flag, bounds, After events, layout and property
                // notification are all left untouched.
                if (!e.Cancel)
                {
                    // The flag is stored before the signal bounds change and before the After
                    // events are raised, so handlers and layout already see the new state.
                    m_collapseSignals = value;
                    if (m_collapseSignals)
                    {
                        // Collapsing gives every signal plot empty bounds, so none keeps its old
                        // area. Layout only sets their bounds again while CollapseSignals is
                        // false.
                        HideSignalPlots();
                    }
                    else
                    {
                        // Expanding asks the graph service whether the bus itself stays visible.
                        // Without a service the bus bounds are left as they are.
                        IDigitalGraphService graphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
                        if (graphService != null)
                            SetDrawPhases(graphService.DisplayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals);
                    }                  
                    if (m_collapseSignals)
                        OnAfterCollapse(e);
                    else
                        OnAfterExpand(e);
                    // Layout must run after the flag changes, because Layout places signal plots
                    // only when CollapseSignals is false.
                    RaiseLayoutChanged(true);
                    OnPropertyChanged(PropertyCollapseSignals);
                }
            }
        }
        
        private void HideSignalPlots()
        {
            foreach (DigitalSignalPlotElement plot in SignalPlots)
            {
                plot.Bounds = Rectangle.Empty;
            }
        }
        
        /// <summary>
        /// Sets the bounds to empty when the signals are not collapsed and the bus is not always shown.
        /// </summary>
        /// <param name="showBusAlways">Condition to set draw phase or not</param>
        public void SetDrawPhases(bool showBusAlways)
        {
            // The bus loses its area only while it is expanded and the display mode does not show
            // the bus together with its signals. A collapsed bus always keeps its bounds.
            if ((!m_collapseSignals) && !showBusAlways)
                Bounds = Rectangle.Empty;
        }
        
        /// <summary>
        /// Returns the number of signals data in the Waveform
        /// </summary>
        /// <returns>Returns the number of signals data in the Waveform</returns>
        [NIRESTRICTEDAPI]
        public int GetNumberDataSignals()
        {
            IDigitalDataService digitalDataService = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
            int numSignals = 0;
            // In design mode there is no live data, so every child signal plot counts.
            if (!DesignMode)
            {
                if (digitalDataService != null)
                {
                    DigitalWaveform waveform = digitalDataService.GetWaveform(this);
                    // The result is capped at the number of signal plots, so callers can index
                    // SignalPlots with any value below it. For example, 12 data signals and 8
                    // plots give 8, while 5 data signals and 8 plots give 5.
                    numSignals = waveform.Signals.Count;
                    // The service is assumed to return a waveform for this element. A null return
                    // is not handled here.
                    if (numSignals >= SignalPlots.Count)
                        numSignals = SignalPlots.Count;
                }
            }
            else
            {
            	numSignals = SignalPlots.Count;
            }
            return numSignals;
        }
        
        /// <summary>
        /// Returns the wave and sample index for the location
        /// </summary>
        /// <param name="x">x position</param>
        /// <param name="y">y position</param>
        /// <param name="waveIndex">index of the waveform</param>
        /// <param name="sampleIndex">index of the sample</param>
        /// <returns>true when the point is within the bounds of a sample</returns>
        public bool HitTest(int x, int y, out int waveIndex, out int sampleIndex)
        {
            waveIndex = -1;
            sampleIndex = -1;
            // The first state whose bounds contain the point wins, so overlapping bounds resolve
            // in the order the device manager returns them. On a miss both outputs stay -1.
            DigitalStateInfo [] samples = DeviceManager.GetIndividualLabelInfo();
            foreach (DigitalStateInfo info in samples)
            {
                if (info.StateBounds.Contains(x, y))
                {
                    waveIndex = info.WaveformIndex;
                    // The index returned is the first sample of the state, not the exact sample
                    // under the point, because one state can span several samples.
                    sampleIndex = info.SampleStart;
                    return true;
                }
            }
            return false;
        }
        
        public string FormatDataToolTip(DigitalWaveformSample data)
        {
            // Tooltips use the same formatting as the on-plot sample labels, so both show the same
            // SampleLabelFormat.
            return SampleLabelFormat.GetValidLabel(this, data);
        }
        #endregion

        #region IDisplayLabel Members

        internal override string DisplayLabel
        {
            get
            {
                string label = DefaultLabel;

                IDigitalDataService service = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
                // The default label is kept unless the service reports data for this bus. The
                // manager cast is then assumed to succeed.
                if (service != null && service.DataForBus(this))
                {
                    DigitalWaveformGraphManager manager = Manager as DigitalWaveformGraphManager;
                    int waveformIndex;
                    DigitalWaveform waveform = service.GetWaveform(this, out waveformIndex);
                    label = manager.PlotLabelMode.GetValidWaveformLabel(
                        Owner != null ? Owner.Control : null, new DigitalPlotLabelModeArgs(waveform, waveformIndex));
                }
                return label;
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Draws the legend bus
        /// </summary>
        /// <param name="graphics">The Graphics object to draw with.</param>
        /// <param name="bounds">The Bounds to draw within.</param>
        private void DrawSlopedEdgeLegend(Graphics graphics, Rectangle bounds)
        {
            const float REDUCTION_FACTOR_VERTICAL = 0.25f;
            const float REDUCTION_FACTOR_HORIZONTAL = 0.3f;
            float verticalOffset = bounds.Height * REDUCTION_FACTOR_VERTICAL;
            float horizontalOffset = bounds.Width * REDUCTION_FACTOR_HORIZONTAL;
            // The middle box is centered horizontally and inset vertically. For example, a 40x20
            // bounds with factors 0.25 and 0.3 gives a box of about 12x10 at Left+14, Top+5.
            Rectangle innerRect = Rectangle.Round(new RectangleF(bounds.Left + ((bounds.Width - horizontalOffset) / 2), bounds.Top + verticalOffset,
                horizontalOffset, bounds.Height - verticalOffset -verticalOffset));
            PointF topLeft = new PointF(innerRect.Left, innerRect.Top);
            PointF bottomLeft = new PointF(innerRect.Left, innerRect.Bottom);
            PointF topRight = new PointF(innerRect.Right, innerRect.Top);
            PointF bottomRight = new PointF(innerRect.Right, innerRect.Bottom);            
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                graphics.DrawLine(pen, topLeft, topRight);
                graphics.DrawLine(pen, bottomLeft, bottomRight);
                // The four slanted lines cross from each box corner to the opposite level at the
                // outer edges, which draws the sloped-edge bus symbol.
                graphics.DrawLine(pen, topLeft, new PointF(bounds.Left, bottomLeft.Y));
                graphics.DrawLine(pen, bottomLeft, new PointF(bounds.Left, topLeft.Y));
                graphics.DrawLine(pen, topRight, new PointF(bounds.Right, bottomRight.Y));
                graphics.DrawLine(pen, bottomRight, new PointF(bounds.Right, topRight.Y));
            }
        }
        
        /// <summary>
        /// Draws the straight legend bus
        /// </summary>
        /// <param name="graphics">The Graphics object to draw with.</param>
        /// <param name="bounds">The Bounds to draw within.</param>
        private void DrawStraightEdgeLegend(Graphics graphics, Rectangle bounds)
        {
            const float REDUCTION_FACTOR_VERTICAL = 0.25f;
            const float REDUCTION_FACTOR_HORIZONTAL = 0.4f;
            float verticalOffset = bounds.Height * REDUCTION_FACTOR_VERTICAL;
            float horizontalOffset = bounds.Width * REDUCTION_FACTOR_HORIZONTAL;
            // With a factor of 0.4, a 40x20 bounds gives a box of 16x10 at Left+12, Top+5.
            Rectangle innerRect = Rectangle.Round(new RectangleF(bounds.Left + ((bounds.Width - horizontalOffset) / 2), bounds.Top + verticalOffset,
                horizontalOffset, bounds.Height - verticalOffset -verticalOffset));
            PointF topLeft = new PointF(innerRect.Left, innerRect.Top);
            PointF bottomLeft = new PointF(innerRect.Left, innerRect.Bottom);
            PointF topRight = new PointF(innerRect.Right, innerRect.Top);
            PointF bottomRight = new PointF(innerRect.Right, innerRect.Bottom);   
            using (Pen pen = new Pen(LineColor, LineWidth))
            {
                graphics.DrawRectangle(pen, innerRect);
                // Horizontal lines carry the top and bottom edges straight out to the bounds,
                // which draws the straight-edge bus symbol.
                graphics.DrawLine(pen, topLeft, new PointF(bounds.X, topLeft.Y));
                graphics.DrawLine(pen, bottomLeft, new PointF(bounds.X, bottomLeft.Y));
                graphics.DrawLine(pen, topRight, new PointF(bounds.Right, topRight.Y));
                graphics.DrawLine(pen, bottomRight, new PointF(bounds.Right, bottomRight.Y));
            }
        }

        #endregion

        #region DigitalPlotElement Overridden Methods
        /// <summary>
        /// Draws the bus legend on the plot legend.
        /// </summary>
        /// <param name="graphics">The Graphics object to draw with.</param>
        /// <param name="bounds">The Bounds to draw within in client coordinates.</param>
        protected override void DrawLegendDigitalPlot(Graphics graphics, Rectangle bounds)
        {
            // The bounds are contracted first, so the symbol does not touch the legend cell
            // border.
            bounds = RectangleInternal.Contract(bounds);
            // Any transition style other than the two handled here draws no legend symbol.
            if (TransitionStyle == DigitalWaveformSampleTransitionStyle.SlopedEdge)
            {
                DrawSlopedEdgeLegend(graphics, bounds);                
            }
            else if (TransitionStyle == DigitalWaveformSampleTransitionStyle.StraightEdge)
            {
                DrawStraightEdgeLegend(graphics, bounds);
            }
        }

        /// <summary>
        /// Create an empty ControlElementsCollection for the sub-children of type <see cref="DigitalPlotElement"/>.
        /// </summary>
        /// <returns> A new ControlElementsCollection for the sub-children of type <see cref="DigitalPlotElement"/></returns>
        protected override ControlElementCollection CreateChildrenCollection()
        {
            // A sub-object collection is used so the designer can edit signal plots as children of
            // this bus.
            return new ControlSubObjectCollection();
        }

        protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            return new DigitalWaveformDeviceDataManager(xyDataProvider);
        }

        private DigitalWaveformSampleStyleDrawArgs GetDrawWaveformStylesArgs(Graphics graphics, DigitalStateInfo source)
        {
            DigitalWaveformPlot parent = Object as DigitalWaveformPlot;
            DigitalWaveformSampleStyleDrawArgs waveformStyleArgs =
                new DigitalWaveformSampleStyleDrawArgs(graphics, source.StateBounds, source.LabelBounds, source.Waveform.Samples[source.SampleStart],
                 source.SampleCount, parent);
            return waveformStyleArgs;
        }

        private DigitalWaveformSampleTransitionStyleDrawArgs GetDrawWaveformTransitionStylesArgs(Graphics graphics,
            DigitalWaveformSampleStyleDrawArgs prevArgs, DigitalWaveformSampleStyleDrawArgs nextArgs)
        {
            DigitalWaveformSampleTransitionStyleDrawArgs waveformStyleArgs =
                new DigitalWaveformSampleTransitionStyleDrawArgs(graphics, this.LineColor, LineWidth,
                prevArgs.Sample, nextArgs.Sample, prevArgs.Tag, nextArgs.Tag, prevArgs.GetNextPoints(), nextArgs.GetPreviousPoints());
            return waveformStyleArgs;
        }
        
        /// <summary>
        /// Draws the lines for the plot on the Graphics object.  Derived implementation classes should override this method and call the base implemenation.
        /// </summary>
        /// <param name="graphics">The Graphics object to draw with.</param>
        /// <param name="bounds">The client bounds of the plot.</param>
        /// <param name="deviceLinePoints">The array of device points in this plot.</param>
        protected override void DrawLines(Graphics graphics, Rectangle bounds, PointFArrayCollection deviceLinePoints)
        {
            // Invisible plots return before the pen is initialised or any state info is fetched.
            if (!Visible)
                return;
            InitializeContextDependentLinePen(bounds);
            // The anti-alias scope is only created when needed, and the finally block disposes it
            // even if a style throws while drawing. The clip scope is nested inside it and is
            // released first.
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
                        // The first state is drawn on its own. Every later state is drawn, then
                        // joined to the one before it, so N states give N-1 transitions.
                        DigitalWaveformSampleStyleDrawArgs source = GetDrawWaveformStylesArgs(graphics,digitalStateInfoParams[0]);
                        SampleStyle.Draw(Object, source);
                       
                        for (int i = 1; i < digitalStateInfoParams.Length; i++)
                        {
                            DigitalWaveformSampleStyleDrawArgs dest = GetDrawWaveformStylesArgs(graphics, digitalStateInfoParams[i]);
                            SampleStyle.Draw(Object, dest);

                            DigitalWaveformSampleTransitionStyleDrawArgs transitionArgs = this.GetDrawWaveformTransitionStylesArgs(graphics, source, dest);
                            TransitionStyle.Draw(Object, transitionArgs);                            
                            source = dest;
                        }
                    }
                }
            }
            finally
            {
                if (antiAliasScope != null)
                    antiAliasScope.Dispose();
            }
        }
        #endregion

        #region ControlElement Overridden Methods
        /// <summary>
        /// Disposes the instance.  Called by finalize or dispose.
        /// </summary>
        /// <param name="disposing">True if resources should be disposed; false if only unmanaged resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The handler is removed on the disposing path only. The finalizer path must not
                // touch other managed objects.
                lock (this)
                {
                    Children.CollectionChanged -= new CollectionChangeEventHandler(OnSignalPlotsCollectionChanged);
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeWaveforms()
        {
            IDigitalDataService service = GetService(typeof(IDigitalDataService)) as IDigitalDataService;

            if (service != null)
            {
                // ChildrenIndex is treated as this bus's position among the waveforms. If that
                // position is not yet covered, the arrays are grown to exactly ChildrenIndex+1
                // entries.
                int numExisting = ChildrenIndex;
                DigitalWaveform[] waves = service.GetWaveforms();
                if (numExisting >= waves.Length)
                {
                    DigitalXData[] xData = service.GetXData();
                    int newLength = numExisting + 1;
                    DigitalWaveform[] waveforms = new DigitalWaveform[newLength];
                    DigitalXData[] digitalXData = new DigitalXData[newLength];
                    for (int i = 0; i < waveforms.Length; ++i)
                    {
                        if (i < waves.Length)
                        {
                            waveforms[i] = waves[i];
                            // Existing waveforms and X data are copied by index. This assumes
                            // GetXData returns at least as many entries as GetWaveforms.
                            digitalXData[i] = xData[i];
                        }
                        else
                        {
                            // Empty placeholder waveforms fill the gap so that every bus up to
                            // this index has a slot. For example, with 2 waveforms and
                            // ChildrenIndex 4, slots 2 to 4 are filled.
                            waveforms[i] = new DigitalWaveform(0, 0);
                            digitalXData[i] = DigitalXData.Empty;
                        }
                    }
                    // Waveforms are set before X data, and both arrays share the same length.
                    service.SetWaveforms(waveforms);
                    service.SetXData(digitalXData);
                }
            }
        }

        /// <summary>
        /// Generate some mock design data.
        /// </summary>
        public void GenerateDesignBusData()
        {
            //Update the number of waveform elements.
            InitializeWaveforms();
            
            //Update the number of elements in the waveforms.
            int numSignals = GetNumberDataSignals();
            // At least one signal is generated, so a bus with no signal plots still shows design
            // data.
            if (numSignals == 0)
                ++numSignals;
            for (int signalNumber = 0; signalNumber < numSignals; ++signalNumber)
            {
                // The service lookup sits inside the loop. Without a service nothing is generated.
                IDigitalDataService service = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
                if (service != null)
                {
                    int wfmIndex;
                    DigitalWaveform wfm = service.GetWaveform(this, out wfmIndex);
                    //Update the number of samples
                    service.GenerateDesignSignalData(wfm, wfmIndex, signalNumber);
                }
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
            DigitalWaveformPlotElement digitalWaveformPlotElementClone = clone as DigitalWaveformPlotElement;
            digitalWaveformPlotElementClone.m_collapseSignals = m_collapseSignals;
            digitalWaveformPlotElementClone.m_boxBounds = m_boxBounds;
            digitalWaveformPlotElementClone.m_sampleLabelFormat = this.m_sampleLabelFormat;
            digitalWaveformPlotElementClone.m_transitionStyle = m_transitionStyle;
            digitalWaveformPlotElementClone.m_sampleStyle = m_sampleStyle;
            digitalWaveformPlotElementClone.m_defaultTiming = m_defaultTiming;
        }

        protected override ControlElement CreateClone()
        {
            return new DigitalWaveformPlotElement(null);
        }
        #endregion

        #region Element layout

        /// <summary>
        /// Layout contents of a ControlElement
        /// </summary>
        /// <param name="layoutArgs">The layout args.</param>
        [NIRESTRICTEDAPI]
        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);
            DigitalWaveformGraphDisplayMode displayMode = DigitalWaveformGraphDisplayMode.WaveformAndSignals;
            // These defaults apply only when no graph service is available: 10 px padding and 20
            // px plot height.
            int signalPlotPadding = 10;
            int waveformPlotPadding = 10;
            int plotHeight = 20;
            // Signal plots are stacked downward, starting at the bottom of the client area the
            // base layout left.
            int currentY = layoutArgs.ClientRectangle.Bottom;
            Rectangle waveBounds = layoutArgs.ClientRectangle;
            IDigitalGraphService graphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
            if (graphService != null)
            {
                displayMode = graphService.DisplayMode;
                signalPlotPadding = graphService.SignalPlotPadding;
                waveformPlotPadding = graphService.WaveformPlotPadding;
                plotHeight = graphService.PlotHeight;
            }
            if (!CollapseSignals)
            {
                int numSignals = GetNumberDataSignals();
                for (int i = 0; i < numSignals; i++)
                {
                    DigitalSignalPlotElement digitalSignalPlotElement = SignalPlots[i] as DigitalSignalPlotElement;
                    // In SignalsOnly mode the first signal of the first bus uses half the signal
                    // padding. The first signal of any later bus uses the waveform padding to
                    // separate the buses. All other signals use the signal padding.
                    if (displayMode == DigitalWaveformGraphDisplayMode.SignalsOnly && i == 0 && ChildrenIndex == 0)
                        digitalSignalPlotElement.Padding = signalPlotPadding / 2;
                    else if(displayMode == DigitalWaveformGraphDisplayMode.SignalsOnly && i == 0)
                        digitalSignalPlotElement.Padding = waveformPlotPadding;
                    else
                        digitalSignalPlotElement.Padding = signalPlotPadding;
                    // Each plot starts below the previous one plus its padding. For example, with
                    // Bottom 100, padding 10 and height 20, the plots span 110-130, 140-160, and
                    // so on.
                    waveBounds = new Rectangle(waveBounds.X, currentY + digitalSignalPlotElement.Padding, waveBounds.Width, plotHeight);
                    digitalSignalPlotElement.Bounds = waveBounds;
                    currentY = waveBounds.Bottom;
                }
            }
            // The returned client rectangle is the last signal plot's bounds, or the original
            // rectangle if none was placed, so the next element is laid out below this bus.
            layoutArgs.ClientRectangle = waveBounds;
        }
        #endregion

        #region ReadWrite Properties
        /// <summary>
        /// Returns true if value should be persisted based on [DefaultValue] and [DesignerSerializationVisibility] metadata.
        /// </summary>
        /// <remarks>Typical implementations are: <c>return <i>Property</i> != <i>DefaultValue</i>;</c> where DefaultValue
        /// is based on the [DefaultValue] metadata in the [ControlDesignerRegistration] attribute, or obtained from
        /// code. The first technique is more efficient and is preferred. <I>Important:</I> For base properties to be
        /// persisted properly, you must call base.ShouldSerializeValue(). If the return is false, that means "Do not
        /// persist". If the return is true, ALSO check the base result. If the base return is false, that means "Some
        /// descendent class did not want to see this persisted".
        /// </remarks>
        /// <param name="propertyKey">PropertyKey for the property in question.</param>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyCollapseSignals)
                return CollapseSignals;

            if (propertyKey == DigitalWaveformPlotElement.PropertySampleLabelFormat)
                return m_sampleLabelFormat != DefaultSampleLabelFormat;

            if (propertyKey == PlotElement.PropertyLineColor)
                return LineColor != DefaultLineColor;
            
            if (propertyKey == DigitalPlotElement.PropertyTransitionStyle)
                return m_transitionStyle != DefaultTransitionStyle;

            if (propertyKey == PropertySampleStyle)
                return m_sampleStyle != DefaultSampleStyle;

            if (propertyKey == PropertyDefaultTiming)
                return this.DefaultTiming != DefaultDefaultTiming;

            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets the property to its default value. Sometimes known as <i>Property Softness</i>.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            // Resetting goes through the public setters, so a reset of CollapseSignals can be
            // cancelled and raises the usual change events.
            if (propertyKey == PropertyCollapseSignals)
                CollapseSignals = false;
            else if (propertyKey == DigitalWaveformPlotElement.PropertySampleLabelFormat)
                SampleLabelFormat = DefaultSampleLabelFormat;
            else if (propertyKey == PlotElement.PropertyLineColor)
                LineColor = DefaultLineColor;
            else if (propertyKey == DigitalPlotElement.PropertyTransitionStyle)
                TransitionStyle = DefaultTransitionStyle;
            else if (propertyKey == PropertySampleStyle)
                SampleStyle = DefaultSampleStyle;
            else if (propertyKey == PropertyDefaultTiming)
                this.DefaultTiming = DefaultDefaultTiming;
            else
                base.ResetValue(propertyKey);
        }
        #endregion

        #region OnEvent Methods
        private void OnSignalPlotsCollectionChanged(object sender, CollectionChangeEventArgs e)
        {
            OnDigitalSignalsChanged(e);
        }
        
        /// <summary>
        /// Raises the DigitalSignalsChanged event.
        /// </summary>
        protected virtual void OnDigitalSignalsChanged(CollectionChangeEventArgs e)
        {
            // The handler is read from the shared Events list each time, so subscribers added
            // later are still called.
            CollectionChangeEventHandler handler = Events[EventDigitalSignalsChanged] as CollectionChangeEventHandler;
            if (handler != null)
                handler(this, e);
        }
        
        /// <summary>
        /// Occurs before the digital signals are collapsed.
        /// </summary>
        [NIRESTRICTEDAPI]
        public event ControlElementActionCancelEventHandler BeforeCollapse
        {
            add { Events.AddHandler(EventBeforeCollapse, value); }
            remove { Events.RemoveHandler(EventBeforeCollapse, value); }
        }
        
        private void OnControlElementActionCancelEvent(object eventKey, ControlElementActionCancelEventArgs e)
        {
            // One helper serves all four collapse and expand events, keyed by their event objects.
            ControlElementActionCancelEventHandler handler = Events[eventKey] as ControlElementActionCancelEventHandler;
            if (handler != null)
                handler(this, e);
        }
        
        /// <summary>
        /// Raises the <see cref="BeforeCollapse"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ControlElementActionCancelEventArgs"/> containing event data related to this event.</param>
        [NIRESTRICTEDAPI]
        protected virtual void OnBeforeCollapse(ControlElementActionCancelEventArgs e)
        {
            OnControlElementActionCancelEvent(EventBeforeCollapse, e);
        }
        
        /// <summary>
        /// Occurs before the digital signals are expanded.
        /// </summary>
        [NIRESTRICTEDAPI]
        public event ControlElementActionCancelEventHandler BeforeExpand
        {
            add { Events.AddHandler(EventBeforeExpand, value); }
            remove { Events.RemoveHandler(EventBeforeExpand, value); }
        }
        
        /// <summary>
        /// Raises the <see cref="BeforeExpand"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ControlElementActionCancelEventArgs"/> containing event data related to this event.</param>
        [NIRESTRICTEDAPI]
        protected virtual void OnBeforeExpand(ControlElementActionCancelEventArgs e)
        {
            OnControlElementActionCancelEvent(EventBeforeExpand, e);
        }
        /// <summary>
        /// Occurs after the digital signals are collapsed.
        /// </summary>
        [NIRESTRICTEDAPI]
        public event ControlElementActionCancelEventHandler AfterCollapse
        {
            add { Events.AddHandler(EventAfterCollapse, value); }
            remove { Events.RemoveHandler(EventAfterCollapse, value); }
        }
        /// <summary>
        /// Raises the <see cref="AfterCollapse"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ControlElementActionCancelEventArgs"/> containing event data related to this event.</param>
        [NIRESTRICTEDAPI]
        protected virtual void OnAfterCollapse(ControlElementActionCancelEventArgs e)
        {
            OnControlElementActionCancelEvent(EventAfterCollapse, e);
        }
        /// <summary>
        /// Occurs after the digital signals are expanded.
        /// </summary>
        [NIRESTRICTEDAPI]
        public event ControlElementActionCancelEventHandler AfterExpand
        {
            add { Events.AddHandler(EventAfterExpand, value); }
            remove { Events.RemoveHandler(EventAfterExpand, value); }
        }
        
        /// <summary>
        /// Raises the <see cref="AfterExpand"/> event.
        /// </summary>
        /// <param name="e">A <see cref="ControlElementActionCancelEventArgs"/> containing event data related to this event.</param>
        [NIRESTRICTEDAPI]
        protected virtual void OnAfterExpand(ControlElementActionCancelEventArgs e)
        {
            OnControlElementActionCancelEvent(EventAfterExpand, e);
        }
        #endregion

        #region Private Variables
        private const bool DefaultCollapseSignals = false;
        private bool m_collapseSignals;
        private Rectangle m_boxBounds;
        private DigitalWaveformSampleFormat m_sampleLabelFormat;
        private DigitalWaveformSampleTransitionStyle m_transitionStyle;
        private DigitalWaveformSampleStyle m_sampleStyle;
        private WaveformTiming m_defaultTiming;
        private static readonly DigitalWaveformSampleFormat DefaultSampleLabelFormat = DigitalWaveformSampleFormat.Hexadecimal;
        private static readonly DigitalWaveformSampleTransitionStyle DefaultTransitionStyle = DigitalWaveformSampleTransitionStyle.SlopedEdge;
        private static readonly DigitalWaveformSampleStyle DefaultSampleStyle = DigitalWaveformSampleStyle.Simple;
        private static readonly Color DefaultLineColor = Color.Yellow;
        /// <summary>
        /// The default timing is compared with != in ShouldSerializeValue, so a timing equal to it
        /// is not persisted.
        /// </summary>
        private static readonly WaveformTiming DefaultDefaultTiming = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(1), new DateTime(2000, 1, 1));
        #endregion
    }
}
