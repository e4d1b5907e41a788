namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Dequeue Element node.
    /// </summary>
    public sealed class DequeueElementViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DequeueElementViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DequeueElementViewModel(NationalInstruments.VI.SourceModel.DequeueElement element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/DequeueElement");
    }
}
