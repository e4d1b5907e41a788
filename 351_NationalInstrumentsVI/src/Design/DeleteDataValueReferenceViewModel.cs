namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Delete Data Value Reference node.
    /// </summary>
    public sealed class DeleteDataValueReferenceViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteDataValueReferenceViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DeleteDataValueReferenceViewModel(NationalInstruments.VI.SourceModel.DeleteDataValueReference element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/DeleteDataValueReference");
    }
}
