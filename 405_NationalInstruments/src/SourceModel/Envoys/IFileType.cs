namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A type of file items are kept in: it makes the envoys that stand for such files.
    /// </summary>
    public interface IFileType
    {
        /// <summary>
        /// Adds under a parent an envoy for an existing file.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="createInfo">The envoy's type and the file's path.</param>
        /// <returns>The envoy.</returns>
        Envoy AddEnvoyForFile(Element parent, EnvoyCreateInfo createInfo);

        /// <summary>
        /// Adds under a parent an envoy whose file is read from a stream, and starts reading it.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="createInfo">The envoy's type and the stream.</param>
        /// <returns>The envoy and its load.</returns>
        EnvoyAndLoadResult AddEnvoyForStream(Element parent, EnvoyCreateInfo createInfo);

        /// <summary>
        /// Adds under a parent an envoy for a new file of this type.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="createInfo">The envoy's type and name.</param>
        /// <returns>The new file, locked; or null when the type makes no new files.</returns>
        ILockedSourceFile AddNewEnvoy(Element parent, EnvoyCreateInfo createInfo);
    }
}
