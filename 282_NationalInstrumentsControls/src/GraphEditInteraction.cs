using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an interaction that edits the data of an <see cref = "Graph" />. This is an abstract
    /// class. To get an instance of an interactions, use one of those predefined in the GraphInteraction class, or
    /// create a subclass and implement its abstract members.
    /// </summary>
    /// <NIHierarchy >Controls/Charts and Graphs/Graph Interactions</NIHierarchy>
    [TypeConverter(typeof(EnumObjectConverter<GraphEditInteraction>))]
    [SuppressMessage("Microsoft.Design", "CA1036:{0} should override Equals since it implements IComparable.", Justification = "Implemented by EnumObject.")]
    public abstract class GraphEditInteraction : GraphInteraction
    {
        /// <summary>
        /// Returns a new <see cref = "InputData" /> instance of the appropriate subtype, for user editing, associated
        /// with a new <see cref = "Graph" />-owned plot.
        /// </summary>
        /// <returns>A new <see cref = "InputData" /> instance of the appropriate subtype.</returns>
        protected abstract InputData CreateInputData();

        /// <summary>
        /// Returns the <see cref="GraphInteraction" /> that edits waveform input data. Each
        /// mouse event is added as a new point to the underlying <see cref="WaveformInputData"/>.
        /// </summary>
        public static GraphEditInteraction EditWaveform
        {
            get { return EditWaveformInteraction.Instance; }
        }

        /// <summary>
        /// Gets the type that represents the underlying type of the interaction, which is the
        /// base class of all interactions.
        /// </summary>
        public override System.Type UnderlyingType
        {
            get { return typeof (GraphEditInteraction); }
        }

        /// <summary>
        /// Gets the mouse cursor to display when the interaction is active.
        /// </summary>
        public override System.Windows.Input.Cursor Cursor
        {
            get { return Cursors.Pen; }
        }

        /// <summary>
        /// Executes the interaction, using the specified parameters.
        /// </summary>
        /// <param name = "graph">The graph that contains the interaction.</param>
        /// <param name = "args">A <see cref = "GraphInteractionArgs" /> object that contains the current state
        /// such as mouse location.</param>
        public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
        {
            // Only graphs that also implement IWritableGraph can be edited; any other graph, or
            // null, fails the guard before any data is touched.
            var graph_ = graph.GuardParam("graph").NotNull().Is<IWritableGraph>().Value;

            // Normalizes the mouse position to 0..1 of the plot area and flips Y so that 0 is the
            // bottom. For example, (50, 30) in a 200 x 100 area gives (0.25, 0.7).
            var
                lastMousePosition = new Point(
                    args.LastMousePosition.X/args.PlotAreaSize.Width,
                    1.0 - args.LastMousePosition.Y/args.PlotAreaSize.Height);

            InputData inputData;
            // With no plot selected, every event starts a new input data set and selects its plot,
            // so the first point is never dropped.
            if (graph_.SelectedPlot == null)
            {
                inputData = CreateInputData();
                graph_.InputData.Add(inputData);
                graph_.SelectedPlot = graph_.GetInputPlot(graph_.InputData.IndexOf(inputData));
            }
            else
            {
                // Only a click can switch to the input data under the mouse; a drag keeps adding
                // to the selected plot even when it passes over another one.
                inputData = (args.MouseAction == PlotAreaMouseAction.Click) ? graph_.GetInputDataAt(args.LastMousePosition) : null;

                if (inputData != null)
                {
                    graph_.SelectedPlot = graph_.GetInputPlot(graph_.InputData.IndexOf(inputData));
                }
                else
                {
                    var selectedIndex = graph_.SelectedPlot.Index;
                    // The selected plot index can be past the end of InputData. Empty entries are
                    // appended until the index exists, so the indexer below cannot go out of
                    // range.
                    while (selectedIndex >= graph_.InputData.Count)
                    {
                        // A null slot is added first and then replaced with new data, so each
                        // filler slot ends up holding a fresh InputData, not null.
                        graph_.InputData.Add(null);
                        inputData = CreateInputData();
                        graph_.InputData[graph_.InputData.Count - 1] = inputData;
                    }

                    inputData = graph_.InputData[selectedIndex];
                }
            }

            // Every path above leaves inputData non-null, provided CreateInputData never returns
            // null.
            inputData.AddData(lastMousePosition, args.MouseAction);
        }

        /// <summary>
        /// Shared singleton that edits waveform data with the pen cursor inherited from the base
        /// class.
        /// </summary>
        private sealed class EditWaveformInteraction : GraphEditInteraction
        {
            private EditWaveformInteraction()
            {
            }

            public static readonly EditWaveformInteraction Instance = new EditWaveformInteraction();

            #region GraphInteraction Overrides

            public override string Name
            {
                get { return "EditWaveform"; }
            }

            public override GraphInteractionTriggers Triggers
            {
                // Firing on both press and move lets a single stroke add many points, one for each
                // mouse event.
                get { return GraphInteractionTriggers.MouseDown | GraphInteractionTriggers.MouseMove; }
            }

            public override bool AcceptsModifier(ModifierKeys modifiers)
            {
                // Returns false for every modifier combination.
                return false;
            }

            #endregion

            protected override InputData CreateInputData()
            {
                return new WaveformInputData();
            }
        }
    }
}
