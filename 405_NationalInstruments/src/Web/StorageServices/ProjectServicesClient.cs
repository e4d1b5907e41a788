using System;
using System.Globalization;
using System.Text.RegularExpressions;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.StorageServices.Internal;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Quota;

namespace NationalInstruments.Web.StorageServices
{
    /// <summary>
    /// This abstract class provides the methods for calling each of the services
    /// </summary>
    public abstract class ProjectServicesClient
    {
        /// <summary>
        /// Gets and sets the <see cref="Credentials"/> to use when connecting to the service.
        /// There is no need to reset these credentials when they renew.
        /// </summary>
        public abstract Credentials ActiveCredentials { get; set; }

        // A Storage-Service-object name may contain letters, numbers, underscore, space, period, and dash.
        // The name may not begin or end with a forward slash (/). Virtual directories separated by '/'
        // have the same naming restrictions.
        // Filename extensions are optional, but if present must have a "." prefix and be one to four
        // alphabetic or alphanumeric characters.
        private static readonly Regex _nameRegex = new Regex("^(([\\w\\.\\- _]+/)*?[\\w\\.\\- _]+?)(?<ext>\\.\\w{1,})?$");
        /// <summary>
        /// Device names are matched only as the final path segment, optionally followed by an
        /// extension. For example "dir/aux.txt" matches, while "auxx" does not.
        /// </summary>
        private static readonly Regex _reservedNameRegex = new Regex("^(([\\w\\.\\- _]+/)*?(con|prn|aux|nul|com1|com2|com3|com4|com5|com6|com7|com8|com9|lpt1|lpt2|lpt3|lpt4|lpt5|lpt6|lpt7|lpt8|lpt9))(?<ext>\\.\\w{1,})?$");

        /// <summary>
        /// Protected constructor
        /// </summary>
        /// <param name="clientArgs">The <see cref="ClientArgs"/> this client was created with.</param>
        protected ProjectServicesClient(ClientArgs clientArgs)
        {
            // The arguments are kept so that subclasses can reach the services they describe.
            ClientArgs = clientArgs;
        }

        /// <summary>
        /// The <see cref="ClientArgs"/> this client was created with.
        /// </summary>
        protected ClientArgs ClientArgs { get; private set; }

        /// <summary>
        /// Static method to create a <see cref="ProjectServicesClient"/> provider by passing in <see cref="ClientArgs"/>.
        /// </summary>
        /// <param name="clientArgs">The <see cref="ClientArgs"/> contains information about the type of client to create.</param>
        /// <returns>Instance of the respective <see cref="ProjectServicesClient"/>. Can be either Web or Local.</returns>
        public static ProjectServicesClient Create(ClientArgs clientArgs)
        {
            // A null argument is rejected before the type test, which would otherwise just fail
            // and throw the less specific ArgumentException.
            if (clientArgs == null)
                throw new ArgumentNullException("clientArgs");

            // WebClientArgs is the only recognized kind; any other ClientArgs subclass falls
            // through to the exception.
            if (clientArgs is WebClientArgs)
                return new WebProjectServicesClient(clientArgs);

            throw new ArgumentException("Unknown ClientArgs type", "clientArgs");
        }

        /// <summary>
        /// Starts an asynchronous operation to retrieve array of projects. The event handler
        /// on the client will be called with the result.
        /// </summary>
        /// <param name="query">Query object indicating which projects to return.</param>
        public void GetProjectsForCurrentUserAsync(ProjectQuery query)
        {
            // The cast picks the callback overload instead of the userState overload, since a bare
            // null would be ambiguous.
            GetProjectsForCurrentUserAsync(query, (Action<GetProjectsForCurrentUserCompletedEventArgs>)null);
        }

        /// <summary>
        /// Starts an asynchronous operation to retrieve array of projects. The event handler
        /// on the client will be called with the result.
        /// </summary>
        /// <param name="query">Query object indicating which projects to return.</param>
        /// <param name="userState">User state that will be returned to the completion handler.</param>
        public void GetProjectsForCurrentUserAsync(ProjectQuery query, object userState)
        {
            // The cast again selects the three-argument abstract overload with no callback.
            GetProjectsForCurrentUserAsync(query, userState, (Action<GetProjectsForCurrentUserCompletedEventArgs>)null);
        }

        /// <summary>
        /// Starts an asynchronous operation to retrieve array of projects.
        /// </summary>
        /// <param name="query">Query object indicating which projects to return.</param>
        /// <param name="callback">The <see cref="Action"/> to call when the retrieval has completed.</param>
        public void GetProjectsForCurrentUserAsync(ProjectQuery query, Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
        {
            GetProjectsForCurrentUserAsync(query, null, callback);
        }

        /// <summary>
        /// Starts an asynchronous operation to retrieve array of projects.
        /// </summary>
        /// <param name="query">Query object indicating which projects to return.</param>
        /// <param name="userState">User state that will be returned to the completion handler.</param>
        /// <param name="callback">The <see cref="Action"/> to call when the retreival has completed.</param>
        public abstract void GetProjectsForCurrentUserAsync(ProjectQuery query, object userState, Action<GetProjectsForCurrentUserCompletedEventArgs> callback);

        /// <summary>
        /// Occurs when <see cref="GetProjectsForCurrentUserAsync"/> gets the array of projects requested
        /// </summary>
        public event EventHandler<GetProjectsForCurrentUserCompletedEventArgs> GetProjectsForCurrentUserCompleted;

        /// <summary>
        /// Raises the GetProjectsForCurrentUserCompleted event. Passes in <see cref="GetProjectsForCurrentUserCompletedEventArgs"/> and any callback specified when GetProjectsForCurrentUserAsync was called.
        /// Subclasses can override this method if they have some special handling for this event.
        /// </summary>
        /// <param name="args">The <see cref="GetProjectsForCurrentUserCompletedEventArgs"/> to pass to the callback.</param>
        /// <param name="callback">The <see cref="Action"/> to call when the create has completed</param>
        protected virtual void OnGetProjectsForCurrentUserCompleted(GetProjectsForCurrentUserCompletedEventArgs args, Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
        {
            // A null args is rejected so that neither the callback nor the event subscribers
            // receive null.
            if (args == null)
                throw new ArgumentNullException("args");

            // The per-call callback runs before the shared event; if it throws, the event is not
            // raised.
            if (callback != null)
                callback(args);

            // Subscribers are optional. The event is checked for null because raising it with no
            // subscribers would throw.
            if (GetProjectsForCurrentUserCompleted != null)
                GetProjectsForCurrentUserCompleted(this, args);
        }

        /// <summary>
        /// Starts an asynchronous operation to create a project. The event handler for
        /// <see cref="CreateProjectCompleted"/> on the client will be called with the result.
        /// </summary>
        /// <param name="metadata">Metadata instance that contains the rest of the metadata associated
        /// with this project.</param>
        public void CreateProjectAsync(ProjectMetadata metadata, UpdateProjectOptions options)
        {
            // Null metadata is rejected here at the public entry point, before any asynchronous
            // work starts.
            if (metadata == null)
                throw new ArgumentNullException("metadata");

            // The cast selects the callback overload; that overload itself does no null check.
            CreateProjectAsync(metadata, options, (Action<CreateProjectCompletedEventArgs>)null);
        }

        /// <summary>
        /// Starts an asynchronous operation to create a project. The event handler for
        /// <see cref="CreateProjectCompleted"/> in the client will be called with the result.
        /// The event handler for CreateProjectCompleted will be called with the result.
        /// </summary>
        /// <param name="metadata">Metadata instance that contains the rest of the metadata associated
        /// with this project.</param>
        /// <param name="userState">User state that will be returned to the completion handler.</param>
        public void CreateProjectAsync(ProjectMetadata metadata, UpdateProjectOptions options, object userState)
        {
            // This is the same null check as the other convenience overloads, because the abstract
            // overload is reached directly.
            if (metadata == null)
                throw new ArgumentNullException("metadata");

            CreateProjectAsync(metadata, options, userState, null);
        }

        /// <summary>
        /// Starts an asynchronous operation to create a project.
        /// </summary>
        /// <param name="metadata">Metadata instance that contains the rest of the metadata associated
        /// with this project.</param>
        /// <param name="callback">The <see cref="Action"/> to call when the create has completed</param>
        public void CreateProjectAsync(ProjectMetadata metadata, UpdateProjectOptions options, Action<CreateProjectCompletedEventArgs> callback)
        {
            // Unlike its siblings, this overload forwards without checking metadata, leaving that
            // to the implementation.
            CreateProjectAsync(metadata, options, null, callback);
        }

        /// <summary>
        /// Starts an asynchronous operation to create a project.
        /// </summary>
        /// <param name="metadata">Metadata instance that contains the rest of the metadata associated
        /// with this project.</param>
        /// <param name="userState">User state that will be returned to the completion handler.</param>
        /// <param name="callback">The <see cref="Action"/> to call when the create has completed.</param>
        public abstract void CreateProjectAsync(ProjectMetadata metadata, UpdateProjectOptions options, object userState, Action<CreateProjectCompletedEventArgs> callback);

        /// <summary>
        /// Occurs when <see cref="CreateProjectAsync"/> has created a project.
        /// </summary>
        public event EventHandler<CreateProjectCompletedEventArgs> CreateProjectCompleted;

        /// <summary>
        /// Raises the CreateProject event. Passes in <see cref="CreateProjectCompletedEventArgs"/> and any callback specified when CreateProjectAsync was called.
        /// Subclasses can override this method if they have some special handling for this event.
        /// </summary>
        /// <param name="args">The <see cref="CreateProjectCompletedEventArgs"/> to pass to the callback.</param>
        /// <param name="callback">The <see cref="Action"/> to call when the create has completed</param>
        protected virtual void OnCreateProjectCompleted(CreateProjectCompletedEventArgs args, Action<CreateProjectCompletedEventArgs> callback)
        {
            // A null args is rejected before either the callback or the event handlers can be
            // reached.
            if (args == null)
                throw new ArgumentNullException("args");

            // The per-call callback is invoked first, and the event follows only if the callback
            // returns normally.
            if (callback != null)
                callback(args);

            // The event is raised only when at least one handler is attached.
            if (CreateProjectCompleted != null)
                CreateProjectCompleted(this, args);
        }

        /// <summary>
        /// Returns an <see cref="IProjectProvider"/> that will be used to perform file-like
        /// operations on the project with its associated ID.
        /// </summary>
        /// <param name="projectId">The unique identifier of the project</param>
        /// <returns>
        /// An <see cref="IProjectProvider"/> that contains the calls to perform other
        /// operations which have to do with ProjectService project management operations.
        /// </returns>
        public abstract IProjectProvider CreateProjectProvider(string projectId);

        /// <summary>
        /// Returns an <see cref="IReadOnlyProjectProvider"/> that will be used to perform file-like
        /// operations on the project with its associated ID.
        /// </summary>
        /// <param name="projectId">The unique identifier of the project</param>
        /// <returns>
        /// An <see cref="IProjectProvider"/> that contains the calls to perform other
        /// operations which have to do with ProjectService project management operations.
        /// </returns>
        public abstract IReadOnlyProjectProvider CreateReadOnlyProjectProvider(string projectId);

        /// <summary>
        /// Returns true if the identifier is valid, false otherwise.
        /// </summary>
        /// <param name="id">Identifier to check for validity.</param>
        /// <param name="checkExtension">Indicate whether the extension should be checked for validity.</param>
        /// <returns>True if identifier is valid, false otherwise.</returns>
        public static bool IsValidItemIdentifier(string id, bool checkExtension)
        {
            // Match throws ArgumentNullException on a null id, so a null id does not simply return
            // false.
            var match = _nameRegex.Match(id);
            if (match.Success)
            {
                // If checkExtension is true, a name is valid only when the optional ext group
                // captured a trailing "." followed by word characters.
                if (checkExtension)
                {
                    // For example, "notes" fails this check, while "notes.txt" passes it.
                    if (!match.Groups["ext"].Success)
                        return false;
                }

                // The reserved check is case-insensitive only through lowering the string, so
                // "CON.txt" is lowered to "con.txt" and rejected.
                return !_reservedNameRegex.IsMatch(id.ToLower(CultureInfo.CurrentCulture));
            }
            else
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Settings for *Async calls on the <see cref="ProjectServicesClient"/> class.
    /// </summary>
    public class UpdateProjectOptions
    {
        /// <summary>
        /// Instantiates a new <see cref="UpdateProjectOptions"/>.
        /// </summary>
        public UpdateProjectOptions()
        {
        }
    }
}
