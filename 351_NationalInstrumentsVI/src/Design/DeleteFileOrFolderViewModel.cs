namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents the view model for the Delete File Or Folder node.
    /// </summary>
    public sealed class DeleteFileOrFolderViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DeleteFileOrFolderViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public DeleteFileOrFolderViewModel(NationalInstruments.VI.SourceModel.DeleteFileOrFolder element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
            => new(typeof(NationalInstruments.VI.Resources.VIModelResources), "Design/Resources/DeleteFileOrFolder");
    }
}
