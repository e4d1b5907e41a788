/*
 * Declares whether resources, by id or by name and workspace, are allowed.
 */
namespace NationalInstruments.Skyline.SkylineUtilities.Auth
{
    public interface IResourceChecker
    {
        bool AnyAllowed { get; }
        bool IsAllowed(ResourceId resource);
        bool IsAllowed(string resource, string workspace);
    }
}
