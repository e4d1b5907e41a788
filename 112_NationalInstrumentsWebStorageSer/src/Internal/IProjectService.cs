/*
 * Declares the asynchronous calls made against the project store: listing, creating, reading,
 * updating and deleting projects, and listing, writing, renaming, reading and deleting items
 * inside a project. Each method returns void and reports its result only through the
 * ServiceCompletedAction it is given. That result is the XML transfer class, bool or Stream for
 * the call.
 */
using System.IO;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
    internal interface IProjectService
    {
        void GetProjectsForCurrentUserAsync(ServiceCompletedAction<ProjectsXml> completed);
        void CreateProjectAsync(ProjectMetadataXml metadata, ServiceCompletedAction<StatusXml> completed);
        void ReadProjectAsync(string projectId, ServiceCompletedAction<ProjectMetadataXml> completed);
        void UpdateProjectAsync(string projectId, ProjectMetadataXml metadata, ServiceCompletedAction<bool> completed);
        void DeleteProjectAsync(string projectId, ServiceCompletedAction<bool> completed);
        void GetProjectItemsAsync(string projectId, ServiceCompletedAction<ProjectItemMetadataXml[]> completed);
        void PutProjectItemAsync(string projectId, string itemId, byte[] itemData, ServiceCompletedAction<bool> completed);
        void RenameProjectItemAsync(string projectId, string srcItemId, string destItemId, ServiceCompletedAction<bool> completed);
        void ReadProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<Stream> completed);
        void DeleteProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<bool> completed);
    }
}
