using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Drawing;
using NationalInstruments.VI.SourceModel;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// FlatSequenceHelper that supports one flat sequence since the new model only supports 1
    /// </summary>
    public class SingleFrameFlatSequenceHelper : FlatSequenceHelper
    {
        private bool _frameDiagramIsPushed;

        /// <summary>
        /// Creates an IFlatSequenceHelper with one frame.
        /// </summary>
        /// <param name="context">The context we are converting against.</param>
        public SingleFrameFlatSequenceHelper(BasicObjectConversionContext context)
            : base(context)
        {
        }

        /// <inheritdoc />
        public override void CreateFlatSequence(Rectangle originalBounds)
        {
            // Only one frame is created, which is why advancing and switching frames are no-ops
            // here.
            FlatSequence = Context.VirtualInstrument.CreateNode<FlatSequence>();
            var flatSequenceFrame = new FlatSequenceDiagram();
            FlatSequence.AddFrame(flatSequenceFrame);
            Context.VirtualInstrument.AddStructure(FlatSequence, originalBounds, null);
            // The structure is committed before its frame becomes the current diagram.
            Context.VirtualInstrument.CommitAndBeginNewTransaction();
            Context.VirtualInstrument.PushDiagram(flatSequenceFrame);
            _frameDiagramIsPushed = true;
        }

        /// <inheritdoc />
        public override void PopOutOfFlatSequence()
        {
            // Each push allows exactly one pop; popping again, or before creating the sequence,
            // throws.
            if (!_frameDiagramIsPushed)
            {
                throw new InvalidStateException("Frame diagram should be pushed.");
            }
            Context.VirtualInstrument.PopDiagram();
            _frameDiagramIsPushed = false;
        }

        /// <inheritdoc />
        public override void AdvanceDiagram()
        {
            // ignored, single flat sequence
        }

        /// <inheritdoc />
        public override void SwitchToFirstDiagram()
        {
            // ignored, single flat sequence
        }

        /// <inheritdoc />
        public override void SwitchToLastDiagram()
        {
            // ignored, single flat sequence
        }
    }
}
