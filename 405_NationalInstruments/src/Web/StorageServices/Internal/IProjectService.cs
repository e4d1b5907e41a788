using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.StorageServices.Internal
{
    /// <summary>
    /// Project service interface representing all the service calls related to Project Management.
    /// </summary>
    internal interface IProjectService
    {
        /// <summary>
        /// Gets or sets the associated credentials.
        /// </summary>
        NationalInstruments.Web.RalmeMex.Credentials ActiveCredentials
        {
            // This internal IProjectService is a separate type from the public IProjectService in
            // NationalInstruments.SourceModel.Envoys, so check which namespace is imported when
            // both are in scope. Credentials is written out in full because this file imports only
            // the Base namespace. None of the calls below takes a credentials argument, so this
            // property is the only place in this interface where an account is supplied.
            get;
            // Each call below returns void and hands its outcome to a ServiceCompletedAction
            // callback. Success, failure and any returned data, such as the project list or an
            // item stream, can only be read from the callback's ServiceCompletedArgs.
            set;
        }

        /// <summary>
        /// This method will get a list of all of the projects for the user.
        /// </summary>
        /// <param name="query">Project query to send.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void GetProjectsForCurrentUserAsync(ProjectQuery query, ServiceCompletedAction<Restricted.ProjectsXml> completed);

        /// <summary>
        /// This method will create an empty project with the name and options provided.
        /// </summary>
        /// <param name="metadata">Project metadata.</param>
        /// <param name="options">Project update options.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void CreateProjectAsync(Restricted.ProjectMetadataXml metadata, UpdateProjectOptions options, ServiceCompletedAction<NationalInstruments.Web.RalmeMex.Base.StatusXml> completed);

        /// <summary>
        /// This method will read the metadata associated with a project.
        /// </summary>
        /// <param name="projectId">Project to read.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void ReadProjectAsync(string projectId, ServiceCompletedAction<Restricted.ProjectMetadataXml> completed);

        /// <summary>
        /// This method will let the user update a project's storage options, such as the name or share properties.
        /// </summary>
        /// <param name="projectId">Project to update.</param>
        /// <param name="metadata">Project metadata.</param>
        /// <param name="options">Project update options.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void UpdateProjectAsync(string projectId, Restricted.ProjectMetadataXml metadata, UpdateProjectOptions options, ServiceCompletedAction<bool> completed);

        /// <summary>
        /// This method will delete a project based on it's unique Id.
        /// </summary>
        /// <param name="projectId">Project to delete.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void DeleteProjectAsync(string projectId, ServiceCompletedAction<bool> completed);

        /// <summary>
        /// This method will get a list of the project items for a given project.
        /// </summary>
        /// <param name="projectId">Project to get items from.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void GetProjectItemsAsync(string projectId, ServiceCompletedAction<Restricted.ProjectItemMetadataXml[]> completed);

        /// <summary>
        /// This method will copy a project item from the specified source location to the destination location.
        /// </summary>
        /// <param name="projectId">Project to copy a project item in.</param>
        /// <param name="itemId">Project item id.</param>
        /// <param name="itemData"> Item data</param>
        /// <param name="completed">Callback to complete the request.</param>
        void PutProjectItemAsync(string projectId, string itemId, byte[] itemData, ServiceCompletedAction<bool> completed);

        /// <summary>
        /// This method will rename a project item from the specified source location to the destination location.
        /// </summary>
        /// <param name="projectId">Project to rename a project item in.</param>
        /// <param name="srcItemId">Source project item id.</param>
        /// <param name="destItemId">Destination project item id</param>
        /// <param name="completed">Callback to complete the request.</param>
        void RenameProjectItemAsync(string projectId, string srcItemId, string destItemId, ServiceCompletedAction<bool> completed);

        /// <summary>
        /// This method will read a project item given the project + item id.
        /// </summary>
        /// <param name="projectId">Project to read a project item from.</param>
        /// <param name="itemId">Project item id.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void ReadProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<System.IO.Stream> completed);

        /// <summary>
        /// This method will delete a project item, given the project + item ids.
        /// </summary>
        /// <param name="projectId">Project to delete a project item from.</param>
        /// <param name="itemId">Project item id.</param>
        /// <param name="completed">Callback to complete the request.</param>
        void DeleteProjectItemAsync(string projectId, string itemId, ServiceCompletedAction<bool> completed);
    }
}
