/*
 * Three single-instance graph interactions for the sampling probe are triggered by mouse down with
 * no modifier keys. They act only when the arguments report that the left button is not down. One
 * moves the digital graph's plot cursor to the mouse position. One makes the plot under the mouse
 * the view model's active waveform. The third runs both in that order.
 */
using System.Windows.Input;
using Controls = NationalInstruments.Controls;

namespace NationalInstruments.DataManagement.Design
{
    internal class SetCursorPositionGraphInteraction : Controls.GraphInteraction
    {
        /// <summary>
        /// The constructor is private, so this shared Instance is the only object.
        /// SelectPlotAndSetCursorPositionGraphInteraction also calls it.
        /// </summary>
        public static readonly SetCursorPositionGraphInteraction Instance = new SetCursorPositionGraphInteraction();

        private SetCursorPositionGraphInteraction()
        {
        }

        public override string Name => "SetCurorPosition";

        /// <summary>
        /// A null Cursor means this interaction supplies no mouse cursor of its own.
        /// </summary>
        public override Cursor Cursor => null;

        public override Controls.Primitives.GraphInteractionTriggers Triggers
        {
            get { return Controls.Primitives.GraphInteractionTriggers.MouseDown; }
        }

        public override bool AcceptsModifier(ModifierKeys modifiers)
        {
            // Returning false for every modifier combination means the interaction responds only
            // to unmodified mouse input.
            return false;
        }

        public override void Execute(Controls.Primitives.IInteractiveGraph graph, Controls.Primitives.GraphInteractionArgs args)
        {
            if (!args.IsMouseLeftButtonDown)
            {
                Controls.DigitalGraph digitalGraph = graph as Controls.DigitalGraph;

                if (digitalGraph != null)
                {
                    var cursor = digitalGraph.GetPlotCursor();
                    // The cursor must exist, because GetPlotCursor throws when the graph has no
                    // MultiPlotCursor child.
                    cursor.SetScreenPosition(args.LastMousePosition);
                }
            }
        }
    }

    internal class SelectPlotGraphInteraction : Controls.GraphInteraction
    {
        public static readonly SelectPlotGraphInteraction Instance = new SelectPlotGraphInteraction();

        private SelectPlotGraphInteraction()
        {
        }

        public override string Name => "SelectPlot";

        public override Cursor Cursor => null;

        public override Controls.Primitives.GraphInteractionTriggers Triggers
        {
            get { return Controls.Primitives.GraphInteractionTriggers.MouseDown; }
        }

        public override bool AcceptsModifier(ModifierKeys modifiers)
        {
            return false;
        }

        public override void Execute(Controls.Primitives.IInteractiveGraph graph, Controls.Primitives.GraphInteractionArgs args)
        {
            Controls.DigitalGraph digitalGraph = graph as Controls.DigitalGraph;
            var viewModel = (digitalGraph?.DataContext as SamplingProbeDataViewModel);
            if (!args.IsMouseLeftButtonDown 
                && viewModel != null)
            {
                // A point over no plot gives -1, which clears the active waveform by the same -1
                // convention that SetActivePlot uses.
                int plotIndex = digitalGraph.GetPlotIndexAt(args.LastMousePosition);
                viewModel.ActiveWaveform = plotIndex;
            }
        }
    }

    internal class SelectPlotAndSetCursorPositionGraphInteraction : Controls.GraphInteraction
    {
        public static readonly SelectPlotAndSetCursorPositionGraphInteraction Instance = new SelectPlotAndSetCursorPositionGraphInteraction();

        private SelectPlotAndSetCursorPositionGraphInteraction()
        {
        }

        public override string Name => "SelectPlotAndSetCursorPosition";

        public override Cursor Cursor => null;

        public override Controls.Primitives.GraphInteractionTriggers Triggers
        {
            get { return Controls.Primitives.GraphInteractionTriggers.MouseDown; }
        }

        public override bool AcceptsModifier(ModifierKeys modifiers)
        {
            return false;
        }

        public override void Execute(Controls.Primitives.IInteractiveGraph graph, Controls.Primitives.GraphInteractionArgs args)
        {
            // Selecting first means the active waveform is already updated when the cursor moves.
            // Each call checks the arguments again on its own.
            SelectPlotGraphInteraction.Instance.Execute(graph, args);
            SetCursorPositionGraphInteraction.Instance.Execute(graph, args);
        }
    }
}
