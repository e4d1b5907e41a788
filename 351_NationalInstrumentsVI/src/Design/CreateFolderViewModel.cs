namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Create Folder node.
    /// </summary>
    public sealed class CreateFolderViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CreateFolderViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public CreateFolderViewModel(NationalInstruments.VI.SourceModel.CreateFolder element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/CreateFolder");
    }
}
