namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The file type of source files that are not documents of their own (341's live system and system management
    /// definitions): a new file's envoy is added under its parent and its file is made by the envoy's storage when it is
    /// loaded. Written new: declared in no part of this generation.
    /// </summary>
    public abstract class SourceFileType : EnvoyManagerFileType
    {
        /// <summary>
        /// Adds the envoy of a new file under a parent (the name made unique as the create info asks), without making or
        /// loading the file.
        /// </summary>
        /// <param name="parent">The parent: an envoy or an envoy manager.</param>
        /// <param name="createInfo">The file's create info.</param>
        /// <returns>The new envoy.</returns>
        protected Envoy InitializeNewReference(Element parent, EnvoyCreateInfo createInfo)
        {
            return AddEnvoyForFileCore(parent, createInfo);
        }

        /// <inheritdoc />
        /// <remarks>A file without a storage path is named by the create info's name.</remarks>
        protected override Envoy AddEnvoyForFileCore(Element parent, EnvoyCreateInfo createInfo)
        {
            return string.IsNullOrEmpty(createInfo.StoragePath) ? AddNamedReference(parent, createInfo, createInfo.Name) : base.AddEnvoyForFileCore(parent, createInfo);
        }
    }
}
