using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// What a discovery creation service may do while it makes the content of a resource (written new: the
    /// creation services of 339, 354, 368 and 406 take it; its members are the creation helper's).
    /// </summary>
    public interface IDiscoveryCreationContext : IDiscoveryCreationHelper, IDiscoveryServiceContext
    {
        /// <summary>Gets the content associated with the resource, or null (one member for both bases' forms, so a call through this context is not ambiguous).</summary>
        new ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);
    }

    /// <summary>The creation context of a secondary creation service, which may also remove secondary content.</summary>
    public interface IDiscoverySecondaryCreationContext : IDiscoveryCreationContext, IDiscoverySecondaryCreationHelper
    {
    }
}
