namespace NationalInstruments.SourceModel
{
    // Written new: a resource written under a key its generator chooses (362's graphs key each axis by its identifier
    // and refer to it by StaticResource).
    public partial class XamlResourceHelper
    {
        /// <summary>Adds a resource under the given key, replacing one of the same key.</summary>
        /// <param name="key">The key.</param>
        /// <param name="resource">The resource's element.</param>
        public void AddKeyedResource(string key, TypelessXamlElement resource)
        {
            _keyedResources[key] = resource;
        }
    }
}
