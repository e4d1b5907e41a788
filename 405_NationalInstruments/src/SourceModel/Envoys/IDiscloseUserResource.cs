using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Describes a particular kind of Envoy that receives special treatment in the project explorer.
    /// </summary>
    public interface IDiscloseUserResource
    {
        /// <summary>
        /// Gets the envoy that this Disclose User Resource is associated with.  Several methods for this interface rely on information in the associated envoy,
        /// and is typically exposed as a callback from the envoy's service as a Disclose User Resource.
        /// </summary>
        Envoy AssociatedItem { get; }

        /// <summary>
        /// Gets the small icon associated with this user resource.
        /// </summary>
        PlatformImage SmallIcon { get; }

        /// <summary>
        /// Gets the large icon associated with this user resource.
        /// </summary>
        PlatformImage LargeIcon { get; }

        /// <summary>
        /// Gets a value indicating whether this user resource is disclosed.
        /// </summary>
        bool IsDisclosed { get; }
    }
}
