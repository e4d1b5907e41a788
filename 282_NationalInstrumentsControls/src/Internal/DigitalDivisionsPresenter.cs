using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Shapes;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Implementation of <see cref="IDivisionsPresenter{T}"/> to draw digital plots along digital axes.
    /// </summary>
    internal sealed class DigitalDivisionsPresenter : ScaleDivisionsPresenter<DigitalSample>
    {
        private static readonly Thickness _groupMargin = new Thickness(10, 0, 5, 0);
        private static readonly Thickness _signalMargin = new Thickness(16, 0, 5, 0);

        private readonly bool _labels;

        private static Style _nodeStyle;
        private static Style _lineStyle;

        private Binding _nodeStyleBinding;

        private static readonly DependencyProperty SampleProperty = DependencyProperty.RegisterAttached(
            "Sample", typeof(DigitalSample), typeof(DigitalDivisionsPresenter), new PropertyMetadata(default(DigitalSample)));

        private Thickness _occlusionMargin = MathUtility.AutoThickness;

        /// <summary>
        /// Constructs a digital divisions presenter for the specified label mode.
        /// </summary>
        /// <param name="labels">If <see langword="true"/>, this presenter displays plot labels; otherwise, it displays digital data.</param>
        public DigitalDivisionsPresenter(bool labels)
            : base(null, null, RelativeScalePanelStack.Digital, labels ? RelativeScalePanelGroup.Labels : RelativeScalePanelGroup.Divisions)
        {
            _labels = labels;
        }

        /// <summary>
        /// Gets the attached sample from the specified element.
        /// </summary>
        /// <param name="element">Element for which to get the attached sample.</param>
        /// <returns>Attached sample.</returns>
        private static DigitalSample GetSample(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (DigitalSample)element.GetValue(SampleProperty);
        }

        /// <summary>
        /// Attaches a sample to the specified element.
        /// </summary>
        /// <param name="element">Element to which to attach the sample.</param>
        /// <param name="value">Sample to attach to the element.</param>
        private static void SetSample(UIElement element, DigitalSample value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(SampleProperty, value);
        }

        /// <summary>
        /// Gets string representation of this object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string mode = _labels ? "[Labels]" : "[Nodes]";
            string scale, presenter;
            ConversionUtility.Separate(base.ToString(), ":", out scale, out presenter);
            return scale + mode + ":" + presenter;
        }

        #region Base Member Overrides
        /// <summary>
        /// Verifies that the specified host and scale are supported by this instance.
        /// </summary>
        /// <param name="host">Scale host for which to verify compatibility.</param>
        /// <param name="scale">Scale for which to verify compatibility.</param>
        /// <returns><see langword="True"/> if the specified host and scale are supported; otherwise, <see langword="false"/>.</returns>
        protected override bool IsCompatibleCore(ScaleHost host, IScale scale)
        {
            bool compatible = scale is DigitalAxis;
            if (scale is DigitalAxis == false)
            {
                Log.Warning(LogCategory, "Digital {0} presenter is incompatible with non-{1}: {2}", _labels ? "label" : "node", typeof(DigitalAxis), scale);
            }

            return compatible;
        }

        /// <summary>
        /// Gets the occlusion margin.
        /// </summary>
        protected override Thickness OcclusionMargin => _occlusionMargin;

        /// <summary>
        /// Gets the desired visibility based on the specified scale.
        /// </summary>
        /// <param name="scale">Scale for which to get the desired visibility.</param>
        /// <returns>
        /// The desired visibility.
        /// </returns>
        protected override Visibility CalculateDesiredVisibility(IScale scale)
        {
            var axis = scale.AssertType<DigitalAxis>();
            if (_labels == false)
            {
                return Visibility.Visible;
            }

            return axis.PlotLabelVisibility;
        }

        /// <summary>
        /// Uninitializes this instance for the specified host and scale.
        /// </summary>
        /// <param name="host">Host for which to uninitailize this instance.</param>
        /// <param name="scale">Scale for which to uninitalize this instance.</param>
        protected override void UninitializeCore(ScaleHost host, IScale scale)
        {
            base.UninitializeCore(host, scale);
            _nodeStyleBinding = null;
        }

        /// <summary>
        /// Gets the divisions.
        /// </summary>
        /// <returns>
        /// The divisions.
        /// </returns>
        protected override IList<DigitalSample> CalculateDivisions()
        {
            // Only plots that unwrap to a DigitalPlot take part. Any other plot type in the graph
            // contributes no divisions here.
            DigitalPlot[] plots = Axis.GraphParent.AllPlots.Select(p => p.TryUnwrapTo<DigitalPlot>()).WhereNotNull().ToArray();

            // We must create one visual for each plot and, if expanded, each signal.
            int divisionCount = 0;
            // This is the largest signal count across plots whose signals are visible. It sizes
            // one shared reference state list, so every signal sample can index up to its own
            // signal.
            int maximumStateCount = 0;
            foreach (DigitalPlot digitalPlot in plots)
            {
                // This must use the same visibility test as the generation loop below. Otherwise
                // divisionCount, used only as the list capacity, drifts from the real number of
                // divisions.
                if (_labels ? digitalPlot.IsGroupVisible : IsNodeVisible(digitalPlot.DisplayMode, digitalPlot.Index))
                {
                    ++divisionCount; // We have a node visual.
                }

                if (digitalPlot.AreSignalsVisible)
                {
                    int signalCount = digitalPlot.AllSignalPlots.Count;
                    MathUtility.UseIfLarger(signalCount, ref maximumStateCount);
                    divisionCount += signalCount; // We have a signal visual for each signal.
                }
            }

            Log.Verbose(LogCategory, "Generating digital samples for {0} divisions.", _labels ? "label" : "node");
            // All signal and label samples share this single list of ForceOff states. When no plot
            // shows signals, the list is empty.
            var referenceStates = Create.FixedList(DigitalState.ForceOff, maximumStateCount);
            var divisions = new List<DigitalSample>(divisionCount);
            foreach (DigitalPlot digitalPlot in plots)
            {
                int plotIndex = digitalPlot.Index;

                // We generate a sample that describes our plot and signal properties.
                if (_labels && digitalPlot.IsGroupVisible)
                {
                    // For labels, we just generate a "null" sample with the correct number of points.
                    divisions.Add(new DigitalSample(referenceStates, plotIndex));
                }
                else if (_labels == false && IsNodeVisible(digitalPlot.DisplayMode, plotIndex))
                {
                    // Node samples come from the mapper and not from referenceStates. They are
                    // added before their plot's signals, so each node directly precedes its signal
                    // rows.
                    divisions.Add(DigitalSampleMapper.GetGroupSample(plotIndex));
                }

                if (digitalPlot.AreSignalsVisible)
                {
                    int signalCount = digitalPlot.AllSignalPlots.Count;
                    for (int signalIndex = 0; signalIndex < signalCount; ++signalIndex)
                    {
                        divisions.Add(new DigitalSample(referenceStates, plotIndex, signalIndex));
                    }
                }
            }

            return divisions;
        }

        /// <summary>
        /// Updates the visual at the specified index.
        /// </summary>
        /// <param name="index">Index at which to update the visual.</param>
        /// <param name="division">Division to use in updating the visual.</param>
        /// <param name="visual">Visual to update.  May be <see langword="null"/>.</param>
        /// <returns><see langword="true"/> if the visual was changed; otherwise, <see langword="false"/>.</returns>
        protected override bool UpdateVisual(int index, DigitalSample division, ref UIElement visual)
        {
            int plotIndex = division.ParentIndex;
            int signalIndex = division.StateIndex;

            // This is reset on every update and set to the label margin only when a label visual
            // is configured below. A presenter whose plot no longer unwraps keeps the automatic
            // margin.
            _occlusionMargin = MathUtility.AutoThickness;
            // A negative signalIndex means a group (node) division, and zero or more means a
            // signal row. For example, ParentIndex 2 with StateIndex 3 is the fourth signal of
            // plot 2.
            if (ShouldCreateVisual(visual, signalIndex))
            {
                visual = CreateVisual(signalIndex);
            }

            DigitalPlot digitalPlot;
            // Divisions are indexed by the plot's position in AllPlots. If that entry is no longer
            // a DigitalPlot, the existing visual is left unbound apart from z-order.
            if (Axis.GraphParent.AllPlots[plotIndex].Value.TryUnwrapTo(out digitalPlot))
            {
                if (_labels)
                {
                    var content = visual.AssertType<Grid>().Children[0].AssertType<ContentPresenter>();
                    _occlusionMargin = MathUtility.LabelOcclusionMargin;
                    // Group labels get a smaller left inset than signal labels (10 versus 16).
                    // This makes signal labels appear indented under their group.
                    content.SetValue(FrameworkElement.MarginProperty, signalIndex < 0 ? _groupMargin : _signalMargin);
                    var plot = signalIndex < 0 ? (PlotBase)digitalPlot : digitalPlot.AllSignalPlots[signalIndex].Plot;
                    BindingOperations.SetBinding(content, ContentPresenter.ContentProperty, Create.Binding(plot, PlotBase.LabelProperty));
                    BindingOperations.SetBinding(visual, UIElement.VisibilityProperty, Create.Binding(Axis, DigitalAxis.PlotLabelVisibilityProperty));
                    // The axis-wide label template comes first, and the plot's own template is the
                    // fallback. NonNullMultiConverter chooses between them.
                    var multibinding = new MultiBinding
                    {
                        Converter = NonNullMultiConverter.Instance,
                        Bindings =
                        {
                            Create.Binding(Axis, DigitalAxis.PlotLabelTemplateProperty),
                            Create.Binding(plot, PlotBase.LabelTemplateProperty),
                        },
                    };

                    BindingOperations.SetBinding(content, ContentPresenter.ContentTemplateProperty, multibinding);
                }
                else if (signalIndex < 0)
                {
                    // Toggling the node expands or collapses the plot through a binding on
                    // IsExpanded.
                    BindingOperations.SetBinding(visual, ToggleButton.IsCheckedProperty, Create.Binding(digitalPlot, DigitalPlot.IsExpandedProperty));
                }
                else if (signalIndex == 0 && IsFirstLineShort(digitalPlot.DisplayMode))
                {
                    // Clearing the relative width lets the first signal line fall back to its
                    // style's default. In modes that lack a group row, this makes the first line
                    // shorter than the others.
                    visual.ClearValue(RelativePanel.RelativeWidthProperty);
                }
                else
                {
                    double height = DigitalDataMapper.GetRelativeSignalHeight();
                    RelativePanel.SetRelativeWidth(visual, height);
                }
            }

            // We always update our z-order so that it stays in sync even if the data provides a batch update that changes it.
            Panel.SetZIndex(visual, Math.Max(0, -signalIndex));
            return base.UpdateVisual(index, division, ref visual);
        }
        #endregion

        #region Style and Template Support
        #region NodeStyle
        /// <summary>
        /// Gets the style for a digital node.
        /// </summary>
        /// <returns>Default style for a digital node.</returns>
        private static Style NodeStyle
        {
            get
            {
                // The style is loaded once from an embedded XAML resource and then cached for all
                // instances. The load has no locking, so it assumes access from the UI thread.
                if (_nodeStyle == null)
                {
                    using (Stream stream = typeof(DigitalDivisionsPresenter).Assembly.GetManifestResourceStream(typeof(DigitalDivisionsPresenter), "DigitalDivisionsPresenter.NodeStyle.xaml"))
                    {
                        _nodeStyle = XamlReader.Load(stream).AssertType<Style>();
                    }
                }

                return _nodeStyle;
            }
        }
        #endregion

        #region LineStyle
        /// <summary>
        /// Gets the style for line.
        /// </summary>
        /// <returns>Default style for a line.</returns>
        private static Style LineStyle
        {
            get
            {
                if (_lineStyle == null)
                {
                    using (Stream stream = typeof(DigitalDivisionsPresenter).Assembly.GetManifestResourceStream(typeof(DigitalDivisionsPresenter), "DigitalDivisionsPresenter.LineStyle.xaml"))
                    {
                        _lineStyle = XamlReader.Load(stream).AssertType<Style>();
                    }
                }

                return _lineStyle;
            }
        }
        #endregion
        #endregion

        #region Type-Safe Properties
        /// <summary>
        /// Gets the node style binding.
        /// </summary>
        private Binding NodeStyleBinding
        {
            get
            {
                if (_nodeStyleBinding == null)
                {
                    // The binding is cached per instance and cleared in UninitializeCore. That way
                    // a new host axis gets a fresh binding that points at it.
                    _nodeStyleBinding = Create.Binding(Axis, DigitalAxis.ExpanderNodeStyleProperty);
                    // When the axis has no ExpanderNodeStyle set, the embedded default node style
                    // is used.
                    _nodeStyleBinding.TargetNullValue = NodeStyle;
                }

                return _nodeStyleBinding;
            }
        }

        /// <summary>
        /// Gets the digital axis.
        /// </summary>
        private DigitalAxis Axis => HostScale.AssertTypeOrNull<DigitalAxis>();

        /// <summary>
        /// Gets the data mapper for the digital axis.
        /// </summary>
        private DigitalSampleMapper DigitalDataMapper => Axis.GetDataMapper();
        #endregion

        #region Data Method Helpers
        private bool IsNodeVisible(DigitalPlotDisplayMode displayMode, int plotIndex)
        {
            switch (displayMode)
            {
                case DigitalPlotDisplayMode.GroupOrSignals:
                case DigitalPlotDisplayMode.GroupAndSignals:
                    // A group node is shown only in the group-capable modes, and only when the
                    // mapper reports that the plot index overlaps.
                    return DigitalDataMapper.Overlaps(plotIndex);
                default:
                    return false;
            }
        }

        /// <summary>
        /// The first signal line is short in every mode except Group and GroupAndSignals, including
        /// unknown modes.
        /// </summary>
        private static bool IsFirstLineShort(DigitalPlotDisplayMode displayMode)
        {
            switch (displayMode)
            {
                case DigitalPlotDisplayMode.Group:
                case DigitalPlotDisplayMode.GroupAndSignals:
                    return false;
                case DigitalPlotDisplayMode.Signals:
                default:
                    return true;
            }
        }
        #endregion

        #region Visual Method Helpers
        private bool ShouldCreateVisual(UIElement visual, int stateIndex)
        {
            if (visual == null)
            {
                return true;
            }

            // Label visuals are always Grids, so an existing label visual is reused unchanged.
            if (_labels)
            {
                return false;
            }

            // Here, stateIndex < 0 indicates a node visual, >= 0 indicates a signal visual.
            Type requiredType = stateIndex < 0 ? typeof(ToggleButton) : typeof(Polyline);
            // A division can change between node and signal across updates. A visual of the wrong
            // type is then replaced instead of reused.
            return visual.GetType() != requiredType;
        }

        private FrameworkElement CreateVisual(int stateIndex)
        {
            if (_labels)
            {
                var grid = new Grid
                {
                    Children = { new ContentPresenter() },
                };

                RelativePanel.SetRelativeOrientation(grid, RelativeOrientation.None);
                // A vertical position of 1 with far alignment anchors the label to the bottom edge
                // of its row.
                RelativePanel.SetRelativeVerticalPosition(grid, 1);
                RelativePanel.SetRelativeVerticalAlignment(grid, RelativeAlignment.Far);
                RelativePanel.SetRelativeHorizontalAlignment(grid, RelativeAlignment.Center);
                return grid;
            }

            if (stateIndex < 0)
            {
                var node = new ToggleButton
                {
                    DataContext = Axis,
                };

                node.SetBinding(FrameworkElement.StyleProperty, NodeStyleBinding);
                RelativePanel.SetRelativeOrientation(node, RelativeOrientation.None);
                RelativePanel.SetRelativeVerticalPosition(node, 0.5);
                RelativePanel.SetRelativeVerticalAlignment(node, RelativeAlignment.Center);
                RelativePanel.SetRelativeHorizontalAlignment(node, RelativeAlignment.Center);
                return node;
            }
            else
            {
                var line = new Polyline
                {
                    DataContext = Axis,
                    Style = LineStyle,
                };

                // The line sits at 85% of the row height and starts at the near edge.
                RelativePanel.SetRelativeVerticalPosition(line, 0.85);
                RelativePanel.SetRelativeVerticalAlignment(line, RelativeAlignment.Center);
                RelativePanel.SetRelativeHorizontalAlignment(line, RelativeAlignment.Near);
                return line;
            }
        }
        #endregion
    }
}
