namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Written new: a service of the project's settings envoy that may move a new item somewhere else than the parent it
    /// is being added under (part 259's: items added under the null target go under the default component).
    /// </summary>
    public interface IOverrideFileTypeAddParent
    {
        /// <summary>
        /// Gets the parent a new item goes under instead of <paramref name="parent"/>.
        /// </summary>
        /// <param name="parent">The parent the item is being added under.</param>
        /// <param name="createInfo">The new item's create info.</param>
        /// <returns>The parent to use, or null to keep <paramref name="parent"/>.</returns>
        Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo);
    }
}
