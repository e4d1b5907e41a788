using NationalInstruments.Web.StorageServices;

namespace NationalInstruments.Web.Projects
{
    /// <summary>
    /// Provides a local storage provider for the Web Projects provider.
    /// </summary>
    public class IsolatedStorageManager : StorageServiceStorageManager
    {
        /// <summary>
        /// Creates a ProjectServicesClient object using the supplied arguments.
        /// </summary>
        /// <returns>A ProjectServicesClient.</returns>
        public override ProjectServicesClient CreateProjectServicesClient()
        {
            // Local client built without session state, unlike RalneLorStorageManager.
            return ProjectServicesClient.Create(ClientArgs.CreateLocal());
        }

        /// <summary>
        /// Gets the maximum allowable path lenght for the file storage.
        /// </summary>
        protected override int MaxPathLength
        {
            // Local limit, far below the 255 allowed by RalneLorStorageManager.
            get { return 29; }
        }
    }
}
