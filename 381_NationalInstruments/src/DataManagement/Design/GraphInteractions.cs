/*
 * Defines three click interactions for a digital graph, each exposed as a single shared instance.
 * One moves the graph's plot cursor to the click position, one makes the plot under the click the
 * view model's active waveform, and the third runs both of these in that order. Each ignores
 * modifier keys, keeps the default mouse cursor by returning null, and acts only when the left
 * button is no longer down.
 */
using System.Windows.Input;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.DataManagement.Design
{
#pragma warning disable CS1591
    internal class SetCursorPositionGraphInteraction : GraphInteraction
    {
        /// <summary>
        /// The private constructor leaves Instance as the only object, so code that compares
        /// interactions by reference, such as the palette's checked converter, can identify this
        /// interaction.
        /// </summary>
        private SetCursorPositionGraphInteraction() { }

        public static readonly SetCursorPositionGraphInteraction Instance = new SetCursorPositionGraphInteraction();

        public override string Name => "SetCurorPosition";

        public override Cursor Cursor => null;

        public override GraphInteractionTriggers Triggers => GraphInteractionTriggers.Click;

        public override bool AcceptsModifier(ModifierKeys modifiers)
        {
            return false;
        }

        public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
        {
            // Acting only when the left button is up means the work happens on release. Graphs
            // that are not a DigitalGraph are ignored.
            if (!args.IsMouseLeftButtonDown)
            {
                // GetPlotCursor uses First, so a graph with no MultiPlotCursor child throws here.
                if (graph is DigitalGraph digitalGraph)
                    digitalGraph.GetPlotCursor().SetScreenPosition(args.LastMousePosition);
            }
        }
    }

    internal class SelectPlotGraphInteraction : GraphInteraction
    {
        private SelectPlotGraphInteraction() { }
        public static readonly SelectPlotGraphInteraction Instance = new SelectPlotGraphInteraction();

        public override string Name => "SelectPlot";

        public override Cursor Cursor => null;

        public override GraphInteractionTriggers Triggers => GraphInteractionTriggers.Click;

        public override bool AcceptsModifier(ModifierKeys modifiers)
        {
            return false;
        }

        public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
        {
            // All three conditions must hold, or the click changes nothing.
            if (graph is DigitalGraph digitalGraph && digitalGraph.DataContext is SamplingProbeDataViewModel viewModel && !args.IsMouseLeftButtonDown)
            {
                // GetPlotIndexAt gives -1 when the vertical position maps to no sample, so
                // clicking empty space sets ActiveWaveform to -1.
                var index = digitalGraph.GetPlotIndexAt(args.LastMousePosition);
                viewModel.ActiveWaveform = index;
            }
        }
    }

    internal class SelectPlotAndSetCursorPositionGraphInteraction : GraphInteraction
    {
        private SelectPlotAndSetCursorPositionGraphInteraction() { }

        public static readonly SelectPlotAndSetCursorPositionGraphInteraction Instance = new SelectPlotAndSetCursorPositionGraphInteraction();

        public override string Name => "SelectPlotAndSetCursorPosition";

        public override Cursor Cursor => null;

        public override GraphInteractionTriggers Triggers => GraphInteractionTriggers.Click;

        public override bool AcceptsModifier(ModifierKeys modifiers)
        {
            return false;
        }

        public override void Execute(IInteractiveGraph graph, GraphInteractionArgs args)
        {
            // The plot is selected first and the cursor moved second. Each call re-checks its own
            // conditions, so either step can do nothing while the other still runs.
            SelectPlotGraphInteraction.Instance.Execute(graph, args);
            SetCursorPositionGraphInteraction.Instance.Execute(graph, args);
        }
    }
}
