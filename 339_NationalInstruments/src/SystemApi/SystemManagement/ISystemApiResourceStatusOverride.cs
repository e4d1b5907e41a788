using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Interface to override the default resource connection status of a <see cref="SystemApiResource"/> implementor.
    /// </summary>
    public interface ISystemApiResourceStatusOverride
    {
        /// <summary>
        /// Gets the default resource connection status for a give set of attributes contained in the bag.
        /// </summary>
        /// <param name="bag">The bag of attributes associated with the resource.</param>
        /// <returns>A <see cref="ResourceConnectionStatus"/>.</returns>
        ResourceConnectionStatus GetDefaultResourceConnectionStatus(IReadOnlyPropertyBag bag);
    }
}
