using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// What a discovery service is handed: the associations between discovered resources and the content standing for
    /// them (written new: DiscoveryServiceContext implements it).
    /// </summary>
    public interface IDiscoveryServiceContext
    {
        /// <summary>Gets the content associated with the resource, or null.</summary>
        ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);

        /// <summary>Gets the resource associated with the discovered content, or null.</summary>
        IDiscoveryResource GetAssociatedResourceForContent(ISystemModelContent discoveryContent);
    }
}
