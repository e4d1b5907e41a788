/*
 * Holds several graph controls and acts as a single graph. Only the active graph is visible.
 * Commands and setters are sent to every sub-graph in the order they were added. Getters, axis
 * queries and SetAxisRange use only the active graph. Until SwitchActiveGraph has been called
 * there is no active graph; the reads then return null, false, or the ranges 0 and 10.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    using Controls = NationalInstruments.Controls;

	public class MultipleGraphControl : BaseGraphControl
    {
        public MultipleGraphControl()
        {
        }

        /// <summary>
        /// Graphs are not deduplicated; a graph added twice receives every broadcast twice.
        /// </summary>
        public void AddGraph(BaseGraphControl graph)
        {
            _subGraphs.Add(graph);
        }

        public override Controls.GraphInteraction InteractionTool
        {
            // Returns the active graph's default interaction, not the tool last set through this
            // property.
            get { return ((ActiveGraph == null) ? null : ActiveGraph.InteractiveGraph.DefaultInteraction); }
            set { _subGraphs.ForEach(graphControl => graphControl.InteractionTool = value); }
        }

        public override bool HasPlotData
        {
            get { return ActiveGraph != null && ActiveGraph.HasPlotData; }
        }

        public override bool CursorVisible
        {
            get { return ActiveGraph != null && ActiveGraph.CursorVisible; }
            set { _subGraphs.ForEach(graphControl => graphControl.CursorVisible = value); }
        }

        public override Controls.Primitives.LayeredGraph Graph
        {
            get { return ((ActiveGraph == null) ? null : ActiveGraph.Graph); }
        }

        /// <summary>
        /// The list is built on the first read and then cached. Graphs added later, and cursors
        /// added to the sub-graphs later, are not included.
        /// </summary>
        public override IEnumerable<Controls.Cursor> Cursors
        {
            get
            {
                if (_cursors == null)
                {
                    var cursors = new List<Controls.Cursor>();
                    _subGraphs.ForEach(graph => cursors.AddRange(graph.Graph.Children.OfType<Controls.Cursor>()));
                    _cursors = cursors;
                }
                return _cursors;
            }
        }

        public override IMultipleFormatPlotData PlotData
        {
            get { return ((ActiveGraph == null) ? null : ActiveGraph.PlotData); }
            // Every sub-graph receives the same data object; the getter reads it back from the
            // active graph only.
            set { _subGraphs.ForEach(subGraph => subGraph.PlotData = value); }
        }

        public override Controls.Primitives.RangeScale XAxis { get { return ((ActiveGraph == null) ? null : ActiveGraph.XAxis); } }
        public override Controls.Primitives.RangeScale YAxis { get { return ((ActiveGraph == null) ? null : ActiveGraph.YAxis); } }

        public override void ResetAxes()
        {
            _subGraphs.ForEach(subGraph => subGraph.ResetAxes());
        }

        public override void Initialize(IMultipleFormatPlotData plotData, IGraphControlViewModel viewModel, AxisRanges axisRanges)
        {
            _subGraphs.ForEach(graphControl => graphControl.Initialize(plotData, viewModel, axisRanges));
        }

        public override void Activate()
        {
            _subGraphs.ForEach(graphControl => graphControl.Activate());
        }

        public override void Deactivate()
        {
            _subGraphs.ForEach(graphControl => graphControl.Deactivate());
        }

        public override void ClearData()
        {
            _subGraphs.ForEach(graphControl => graphControl.ClearData());
        }

        public override void AutoScale()
        {
            _subGraphs.ForEach(graphControl => graphControl.AutoScale());
        }

        public override void ToggleCursorVisibility()
        {
            _subGraphs.ForEach(graphControl => graphControl.ToggleCursorVisibility());
        }
        public override void SetXAxisRange(AxisScalingMode mode, double minimum, double maximum)
        {
            _subGraphs.ForEach(graphControl => graphControl.SetXAxisRange(mode, minimum, maximum));
        }

        public override void SetYAxisRange(AxisScalingMode mode, double minimum, double maximum)
        {
            _subGraphs.ForEach(graphControl => graphControl.SetYAxisRange(mode, minimum, maximum));
        }

        public override Controls.Data.IDataMapper GetAxisDataMapper(Controls.Primitives.RangeScale axis)
        {
            return ((ActiveGraph == null) ? null : ActiveGraph.GetAxisDataMapper(axis));
        }

        public override double GetAxisMinRange(Controls.Primitives.RangeScale axis)
        {
            return ((ActiveGraph == null) ? 0 : ActiveGraph.GetAxisMinRange(axis));
        }

        /// <summary>
        /// The fallbacks 0 and 10 match the AxisDouble defaults in GenericCartesianGraphControl.
        /// </summary>
        public override double GetAxisMaxRange(Controls.Primitives.RangeScale axis)
        {
            return ((ActiveGraph == null) ? 10 : ActiveGraph.GetAxisMaxRange(axis));
        }

        /// <summary>
        /// Unlike most setters here, this one goes only to the active graph, since the axis object
        /// belongs to that graph. It does nothing when no graph is active.
        /// </summary>
        public override void SetAxisRange(Controls.Primitives.RangeScale axis, SourceModel.AxisRange axisRange, bool reset)
        {
            if (ActiveGraph != null)
            {
                ActiveGraph.SetAxisRange(axis, axisRange, reset);
            }
        }

        /// <summary>
        /// Every sub-graph receives the same axis object, including graphs that do not own it.
        /// GenericCartesianGraphControl then sets an adjuster on that axis for each such call.
        /// </summary>
        public override void OnAxisRangeChanged(string rangeName, Controls.Primitives.RangeScale axis, AxisScalingMode scalingMode)
        {
            _subGraphs.ForEach(graphControl => graphControl.OnAxisRangeChanged(rangeName, axis, scalingMode));
        }

        protected BaseGraphControl ActiveGraph { get; set; }

        /// <summary>
        /// Choosing the current graph again changes nothing. Otherwise the previous graph is
        /// collapsed and the new one is made visible. The new graph must not be null, because its
        /// Visibility is set. It is not added to the sub-graph list here.
        /// </summary>
        protected void SwitchActiveGraph(BaseGraphControl newActiveGraph)
        {
            if (newActiveGraph != ActiveGraph)
            {
                if (ActiveGraph != null)
                {
                    ActiveGraph.Visibility = System.Windows.Visibility.Collapsed;
                }

                ActiveGraph = newActiveGraph;
                ActiveGraph.Visibility = System.Windows.Visibility.Visible;
            }
        }

        private readonly List<BaseGraphControl> _subGraphs = new List<BaseGraphControl>();
        private IEnumerable<Controls.Cursor> _cursors;
    }
}
