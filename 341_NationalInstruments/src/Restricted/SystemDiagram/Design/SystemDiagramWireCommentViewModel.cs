using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Represents a view model for a wire comment in a block diagram.
    /// </summary>
    public class SystemDiagramWireCommentViewModel : NationalInstruments.Design.WireCommentViewModel
    {
        /// <summary>
        /// Initializes a new instance of SystemDiagramWireCommentViewModel for a wire comment in a document.
        /// </summary>
        /// <param name="comment">The underlying model object.</param>
        public SystemDiagramWireCommentViewModel(WireComment comment)
            : base(comment)
        {
        }

        /// <inheritdoc/>
        public override bool CanDetach
        {
            // Always false, so a comment on a system diagram wire always stays attached to its
            // wire.
            get { return false; }
        }
    }
}
