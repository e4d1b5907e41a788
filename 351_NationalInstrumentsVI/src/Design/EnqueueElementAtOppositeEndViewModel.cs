namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Enqueue Element At Opposite End node.
    /// </summary>
    public sealed class EnqueueElementAtOppositeEndViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EnqueueElementAtOppositeEndViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public EnqueueElementAtOppositeEndViewModel(NationalInstruments.VI.SourceModel.EnqueueElementAtOppositeEnd element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/EnqueueElementAtOppositeEnd");
    }
}
