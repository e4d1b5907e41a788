namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Default Directory node.
    /// </summary>
    public sealed class DefaultDirectoryViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultDirectoryViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DefaultDirectoryViewModel(NationalInstruments.VI.SourceModel.DefaultDirectory element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/DefaultDirectory");
    }
}
