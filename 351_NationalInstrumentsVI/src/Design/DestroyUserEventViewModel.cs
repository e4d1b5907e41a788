namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Destroy User Event node.
    /// </summary>
    public sealed class DestroyUserEventViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DestroyUserEventViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DestroyUserEventViewModel(NationalInstruments.VI.SourceModel.DestroyUserEvent element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(this, "Design/Resources/DestroyUserEventNode");
    }
}
