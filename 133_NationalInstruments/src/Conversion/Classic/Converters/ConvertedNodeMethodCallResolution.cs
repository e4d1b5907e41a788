using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.SourceModel;
using System.Drawing;
using Label = NationalInstruments.Conversion.Classic.Heap.Label;
using Node = NationalInstruments.Conversion.Classic.Heap.Node;
using Diagram = NationalInstruments.SourceModel.Diagram;
namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    ///  Class to resolve a <see cref="NationalInstruments.SourceModel.MethodCall"/> that is being converted from a classic
    /// <see cref="NationalInstruments.Conversion.Classic.Heap.Node" />
    /// </summary>
    public class ConvertedNodeMethodCallResolution : MethodCallResolution
    {
        /// <summary>
        /// Get the <see cref="NationalInstruments.Conversion.Classic.Heap.Node" />.
        /// </summary>
        public Node OldNode
        {
            // This is null when the converted object is not a heap Node. In that case Bounds and
            // Label below throw NullReferenceException.
            get { return OldBasicObject as Node; }
        }

        /// <summary>
        /// Class that sets up the conversion of a new <see cref="NationalInstruments.SourceModel.MethodCall"/> that is being converted from a classic
        /// <see cref="NationalInstruments.Conversion.Classic.Heap.Node" />.
        /// </summary>
        /// <param name="context">Represents the current conversion context.</param>
        /// <param name="oldNode">The old node.</param>
        /// <param name="diagram">The instrument use diagram.</param>
        public ConvertedNodeMethodCallResolution(BasicObjectConversionContext context, BasicObject oldNode, Diagram diagram)
            : base(context, oldNode, diagram)
        {
        }

        /// <inheritdoc />
        protected override Rectangle MethodCallBounds
        {
            // The new call is placed at the old node's bounds.
            get { return OldNode.Bounds; }
        }

        /// <inheritdoc />
        protected override Label MethodCallLabel
        {
            get { return OldNode.Label; }
        }
    }
}
