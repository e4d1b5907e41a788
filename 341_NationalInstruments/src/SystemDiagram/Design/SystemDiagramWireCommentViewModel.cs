using NationalInstruments.SourceModel;
using NationalInstruments.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Contribution to enable support of SystemDesigner under <see cref="WireCommentViewModel"/>.
    /// </summary>
    internal sealed class SystemDiagramWireCommentViewModel : WireCommentViewModel
    {
        /// <summary>
        /// Constructs a new instance of <see cref="SystemDiagramWireCommentViewModel"/>.
        /// </summary>
        public SystemDiagramWireCommentViewModel(WireComment comment) : base(comment)
        {
        }

        /// <summary>
        /// Gets a value indicating whether this element can be detached by the user.
        /// </summary>
        /// <remarks>
        /// Always returns <see langword="false"/>
        /// </remarks>
        public override bool CanDetach => false;
    }
}
