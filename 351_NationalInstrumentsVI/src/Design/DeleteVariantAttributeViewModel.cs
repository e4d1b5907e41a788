namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Delete Variant Attribute node.
    /// </summary>
    public sealed class DeleteVariantAttributeViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteVariantAttributeViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DeleteVariantAttributeViewModel(NationalInstruments.VI.SourceModel.DeleteVariantAttribute element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/DeleteVariantAttribute");
    }
}
