using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provides a 'base' call method to start 'walking' a graphical source model.
    /// </summary>
    /// <remarks>This method is typically called from 'outside' the visitor algorithm.</remarks>
    public interface ISourceModelAutoLayoutBaseVisitor
    {
        /// <summary>
        /// Gets the context for the visitor.
        /// </summary>
        SourceModelDiagramAutoLayoutContext AutoLayoutContext { get; }

        /// <summary>
        /// Handles a generic 'base' case. Often this just resolves to the 'correct' specific visit method.
        /// </summary>
        /// <param name="node">Node to act upon.</param>
        void BaseVisit(Node node);

        /// <summary>
        /// Handles Border Nodes.
        /// </summary>
        /// <param name="borderNode">Border node to act upon.</param>
        void BaseVisit(BorderNode borderNode);
    }
}
