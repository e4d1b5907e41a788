using NationalInstruments.MocCommon.Components.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Execution
{
    /// <summary>
    /// Service that provides a <see cref="ComponentDebugFilesLocator"/>.
    /// </summary>
    public interface IComponentDebugFilesLocatorProviderService
    {
        /// <summary>
        /// Gets the <see cref="ComponentDebugFilesLocator"/>.
        /// </summary>
        /// <param name="debugAttachable"> The attachable for this remote item.</param>
        /// <returns>The <see cref="ComponentDebugFilesLocator"/>.</returns>
        /// <remarks>
        /// When querying debug files, it's often useful to know targetTriplets and tags
        /// for dynamic components.  However, we're storing DebugAttachables in a non-execution
        /// specific manner.  The Locator contains the targetTriplet/ tags for our dynamic components.
        /// </remarks>
        ComponentDebugFilesLocator GetComponentDebugFilesLocator(IDebugAttachable debugAttachable);
    }
}
