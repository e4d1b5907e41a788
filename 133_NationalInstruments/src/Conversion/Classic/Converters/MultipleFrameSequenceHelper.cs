/*
 * Builds a flat sequence with a fixed number of frames and tracks which frame's diagram is pushed
 * on the virtual instrument. Creating the sequence pushes the first frame. Advancing and switching
 * each pop the current frame and push another, so one frame diagram stays pushed until
 * PopOutOfFlatSequence removes it. The index stays -1 until the sequence is created, and pop does
 * nothing while it is -1.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Drawing;
using NationalInstruments.VI.SourceModel;
using System.Linq;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// An <see cref="IFlatSequenceHelper"/> implementation which creates a flat sequence with several frame.
    /// </summary>
    public class MultipleFrameSequenceHelper : FlatSequenceHelper
    {
        private readonly int _numberOfFrames;
        /// <summary>
        /// Index of the pushed frame; -1 means nothing has been pushed yet.
        /// </summary>
        private int _currentDiagramIndex = -1;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="context">The current network context.</param>
        /// <param name="numberOfFrames">The number of frames to create in the created <see cref="FlatSequence"/>.</param>
        public MultipleFrameSequenceHelper(BasicObjectConversionContext context, int numberOfFrames) : base(context)
        {
            _numberOfFrames = numberOfFrames;
        }

        /// <inheritdoc />
        public override void CreateFlatSequence(Rectangle originalBounds)
        {
            FlatSequence = Context.VirtualInstrument.CreateNode<FlatSequence>();
            // The frame count must be at least one, because the first nested diagram is pushed
            // once the frames are added.
            for (int i = 0; i < _numberOfFrames; i++)
            {
                FlatSequence.AddFrame(new FlatSequenceDiagram());
            }

            Context.VirtualInstrument.AddStructure(FlatSequence, originalBounds, null);
            // The sequence and its frames are committed before the first frame diagram is pushed.
            Context.VirtualInstrument.CommitAndBeginNewTransaction();
            Context.VirtualInstrument.PushDiagram(FlatSequence.NestedDiagrams.First());
            _currentDiagramIndex = 0;
        }

        /// <inheritdoc />
        public override void PopOutOfFlatSequence()
        {
            // Popping is skipped when CreateFlatSequence never ran, since no frame was pushed.
            if (_currentDiagramIndex != -1)
            {
                Context.VirtualInstrument.PopDiagram();
            }
        }

        /// <inheritdoc />
        public override void AdvanceDiagram()
        {
            // Example: with 3 frames, advancing is allowed from index 0 and 1 but throws at index
            // 2.
            if (_currentDiagramIndex + 1 >= FlatSequence.NestedDiagrams.Count())
            {
                throw new InvalidStateException(
                    "Cannot advance flat sequence frame when already at the last frame");
            }

            // The index moves first, and then the current frame is swapped for the next one on the
            // diagram stack.
            _currentDiagramIndex++;
            Context.VirtualInstrument.PopDiagram();
            Context.VirtualInstrument.PushDiagram(FlatSequence.NestedDiagrams.ElementAt(_currentDiagramIndex));
        }

        /// <inheritdoc />
        public override void SwitchToLastDiagram()
        {
            // Does nothing when the last frame is already pushed; otherwise it swaps the pushed
            // frame for the last frame.
            if (_currentDiagramIndex != FlatSequence.NestedDiagrams.Count() - 1)
            {
                Context.VirtualInstrument.PopDiagram();
                Context.VirtualInstrument.PushDiagram(FlatSequence.NestedDiagrams.Last());
                _currentDiagramIndex = FlatSequence.NestedDiagrams.Count() - 1;
            }
        }

        /// <inheritdoc />
        public override void SwitchToFirstDiagram()
        {
            // Does nothing when the first frame is already pushed, so the diagram stack is left
            // unchanged.
            if (_currentDiagramIndex != 0)
            {
                Context.VirtualInstrument.PopDiagram();
                Context.VirtualInstrument.PushDiagram(FlatSequence.NestedDiagrams.First());
                _currentDiagramIndex = 0;
            }
        }
    }
}
