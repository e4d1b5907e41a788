namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.VI.SourceModel;

    /// <summary>
    /// This class defines the ViewModel for the Delete Control node.
    /// </summary>
    public class DeleteControlNodeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteControlNodeViewModel"/> class.
        /// </summary>
        /// <param name="node">The corresponding model</param>
        public DeleteControlNodeViewModel(DeleteControlNode node)
            : base(node)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(this, "/Designer/Resources/BlockDiagram/DeleteControl");
    }
}
