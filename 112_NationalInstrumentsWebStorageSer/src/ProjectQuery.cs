namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// This class contains the parameters to filter by when querying for projects.
    /// </summary>
    public class ProjectQuery
    {
        /// <summary>
        /// The application name to filter by when querying for projects. This only yields projects matching this application name.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// The access filter to filter projects by when querying. There are three filters available: 
        /// owned, shared, and all. Owned returns projects that the current user owns. 
        /// Shared returns projects which have been shared with the current user. All
        /// returns both owned and shared projects.
        /// </summary>
        public ProjectAccessFilter AccessFilter { get; set; }
    }
}
