namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Enqueue Element node.
    /// </summary>
    public sealed class EnqueueElementViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnqueueElementViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public EnqueueElementViewModel(NationalInstruments.VI.SourceModel.EnqueueElement element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/EnqueueElement");
    }
}
