using System;
using System.Text.RegularExpressions;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.Web.StorageServices.Internal;
using NationalInstruments.Web.StorageServices.Project;

namespace NationalInstruments.Web.StorageServices
{
	/// <summary>
	/// Client interface for communicating with a project service.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(ProjectServicesClient))]
	public abstract class ProjectServicesClient
	{
		/// <summary>
		/// A valid name is one or more slash-separated segments of word characters, dots, hyphens,
		/// spaces and underscores, with an optional trailing extension captured as "ext". The lazy
		/// quantifiers let the last ".xyz" fall into "ext", so "dir/model.xml" yields ext ".xml",
		/// while "model" matches with no ext group.
		/// </summary>
		private static readonly Regex _nameRegex = new Regex("^(([\\w\\.\\- _]+/)*?[\\w\\.\\- _]+?)(?<ext>\\.\\w{1,})?$");
		/// <summary>
		/// Matches names whose final segment is a reserved device name such as "con" or "lpt1",
		/// with or without an extension, in any folder. Callers lower-case the input first, because
		/// the alternatives are lower case only.
		/// </summary>
		private static readonly Regex _reservedNameRegex = new Regex("^(([\\w\\.\\- _]+/)*?(con|prn|aux|nul|com1|com2" +
			"|com3|com4|com5|com6|com7|com8|com9|lpt1|lpt2|lpt3|lpt4|lpt5|lpt6|lpt7|lpt8|lpt9))(?<ext>\\.\\w{1,})?$");

		/// <summary>Occurs when GetProjectsForCurrentUserAsync completes.</summary>
		public event EventHandler<GetProjectsForCurrentUserCompletedEventArgs> GetProjectsForCurrentUserCompleted;

		/// <summary>Occurs when CreateProjectAsync completes.</summary>
		public event EventHandler<CreateProjectCompletedEventArgs> CreateProjectCompleted;
		
		/// <summary>Gets the client args.</summary>
		/// <value>The client args.</value>
		protected ClientArgs ClientArgs { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ProjectServicesClient"/> class.
		/// </summary>
		/// <param name="clientArgs">The client args.</param>
		protected ProjectServicesClient(ClientArgs clientArgs)
		{
			// Subclasses read the storage type and their specific settings from this, so it must
			// be set before any derived constructor body runs.
			ClientArgs = clientArgs;
		}

		/// <summary>
		/// Creates the <see cref="ProjectServicesClient"/> specified by the arguments.
		/// </summary>
		/// <param name="clientArgs">The client args.</param>
		/// <returns>An implementation of <see cref="ProjectServicesClient"/> corresponding to <paramref name="clientArgs"/>.</returns>
		/// <exception cref="ArgumentNullException">clientArgs is null</exception>
		/// <exception cref="NotSupportedException">storage type specified by <paramref name="clientArgs"/> is not supported.</exception>
		public static ProjectServicesClient Create(ClientArgs clientArgs)
		{
			if (clientArgs == null)
			{
				throw new ArgumentNullException("clientArgs");
			}
			// Each storage type maps to exactly one client. A new StorageType value falls to the
			// default branch and throws until a case is added here.
			switch (clientArgs.Type)
			{
				case StorageType.WebStorage:
					return new WebProjectServicesClient(clientArgs);
				case StorageType.LocalStorage:
					return new LocalProjectServicesClient(clientArgs);
				case StorageType.ZipStorage:
					return new ZipProjectServicesClient(clientArgs);
				default:
					throw new NotSupportedException();

			}
		}

		/// <summary>
		/// Gets the type of the storage.
		/// </summary>
		/// <value>The type of the storage.</value>
		public StorageType StorageType
		{
			get { return ClientArgs.Type; }
		}
		
		/// <summary>
		/// Get a list containing all projects visible to the current user.
		/// </summary>
		public void GetProjectsForCurrentUserAsync()
		{
			GetProjectsForCurrentUserAsync(null);
		}

		/// <summary>
		/// Asynchronously gets a list containing all projects visible to the current user.
		/// </summary>
		/// <param name="userState">User state to be passed to the callback.</param>
		public void GetProjectsForCurrentUserAsync(Object userState)
		{
			GetProjectsForCurrentUserAsync(userState, null);
		}

		/// <summary>
		/// Asynchronously gets a list containing all projects visible to the current user.
		/// </summary>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public void GetProjectsForCurrentUserAsync(Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
		{
			GetProjectsForCurrentUserAsync(null, callback);
		}

		/// <summary>
		/// Gets the projects for current user async.
		/// </summary>
		/// <param name="userState">User state to be passed to the callback.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public abstract void GetProjectsForCurrentUserAsync(object userState, Action<GetProjectsForCurrentUserCompletedEventArgs> callback);

		/// <summary>
		/// Called when GetProjectsForCurrentUserAsync completes.
		/// </summary>
		/// <param name="args">The <see cref="GetProjectsForCurrentUserCompletedEventArgs"/> instance containing the event data.</param>
		/// <param name="callback">The callback.</param>
		/// <exception cref="ArgumentNullException">args is null</exception>
		protected virtual void OnGetProjectsForCurrentUserCompleted(GetProjectsForCurrentUserCompletedEventArgs args, Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
		{
			// A null args would hand the callback and the handlers nothing to report, so it fails
			// fast here.
			if (args == null)
			{
				throw new ArgumentNullException("args");
			}
			// The per-call callback runs before the shared event, so a caller's own continuation
			// sees the result before other subscribers do.
			if (callback != null)
			{
				callback(args);
			}
			// Copying the event to a local first avoids a race in which the last handler
			// unsubscribes between the null check and the call.
			var completed = GetProjectsForCurrentUserCompleted;
			if (completed != null)
			{
				completed(this, args);
			}
		}

		/// <summary>
		/// Asynchronously create a new project.
		/// </summary>
		/// <param name="metadata">The metadata. The ID specified in the metadata will be overwritten by the Web service.</param>
		/// <exception cref="ArgumentNullException">metadata is null</exception>
		public void CreateProjectAsync(ProjectMetadata metadata)
		{
			// This check runs before the overload chain, so the ArgumentNullException comes from
			// the public entry point and not from deeper in the chain.
			if (metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}
			
			CreateProjectAsync(metadata, null);
		}

		/// <summary>
		/// Asynchronously create a new project.
		/// </summary>
		/// <param name="metadata">The metadata. The ID specified in the metadata will be overwritten by the Web service.</param>
		/// <param name="userState">User state to be passed to the callback.</param>
		/// <exception cref="ArgumentNullException">metadata is null</exception>
		public void CreateProjectAsync(ProjectMetadata metadata, Object userState)
		{
			if (metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}
			
			CreateProjectAsync(metadata, userState, null);
		}

		/// <summary>
		/// Asynchronously create a new project.
		/// </summary>
		/// <param name="metadata">The metadata. The ID specified in the metadata will be overwritten by the Web service.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public void CreateProjectAsync(ProjectMetadata metadata, Action<CreateProjectCompletedEventArgs> callback)
		{
			// This overload does not check metadata for null. A null passes straight to the
			// abstract implementation.
			CreateProjectAsync(metadata, null, callback);
		}

		/// <summary>
		/// Asynchronously create a new project.
		/// </summary>
		/// <param name="metadata">The metadata. The ID specified in the metadata will be overwritten by the Web service.</param>
		/// <param name="userState">User state to be passed to the callback.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public abstract void CreateProjectAsync(ProjectMetadata metadata, object userState, Action<CreateProjectCompletedEventArgs> callback);

		/// <summary>
		/// Called when CreateProjectAsync completes.
		/// </summary>
		/// <param name="args">The <see cref="CreateProjectCompletedEventArgs"/> instance containing the event data.</param>
		/// <param name="callback">The callback.</param>
		/// <exception cref="ArgumentNullException">args is null</exception>
		protected virtual void OnCreateProjectCompleted(CreateProjectCompletedEventArgs args, Action<CreateProjectCompletedEventArgs> callback)
		{
			if (args == null)
			{
				throw new ArgumentNullException("args");
			}
			// This uses the same ordering as the projects-list completion: callback first, then
			// event subscribers.
			if (callback != null)
			{
				callback(args);
			}
			var completed = CreateProjectCompleted;
			if (completed != null)
			{
				completed(this, args);
			}
		}
		
		/// <summary>
		/// Creates a <see cref="IProjectProvider"/> instance that provides project contents.
		/// </summary>
		/// <param name="projectId">The project ID.</param>
		/// <returns>An instance of <see cref="IProjectProvider"/>.</returns>
		public abstract IProjectProvider CreateProjectProvider(string projectId);

		/// <summary>
		/// Creates a <see cref="IReadOnlyProjectProvider"/> instance that provides read-only access to project contents.
		/// </summary>
		/// <param name="projectId">The project ID.</param>
		/// <returns>An instance of <see cref="IReadOnlyProjectProvider"/>.</returns>
		public abstract IReadOnlyProjectProvider CreateReadOnlyProjectProvider(string projectId);
		
		/// <summary>
		/// Gets a value indicating whether <paramref name="id"/> is a valid resource identifier.
		/// </summary>
		/// <param name="id">A string representing a resource identifier.</param>
		/// <param name="checkExtension">A value indicating whether the extension should be checked.</param>
		/// <returns><c>true</c> if <paramref name="id"/> is a valid resource identifier; otherwise, <c>false</c>.</returns>
		public static bool IsValidItemIdentifier(string id, bool checkExtension)
		{
			// Match throws on a null id, so callers must pass a string. An empty string does not
			// match, because at least one name character is required.
			var match = _nameRegex.Match(id);
			if (match.Success)
			{
				// With checkExtension set, a bare name such as "model" is rejected, while
				// "model.xml" is accepted.
				if (checkExtension && !match.Groups["ext"].Success)
				{
					return false;
				}
				// The reserved check runs on the lower-cased id, so "CON.txt" and "con.txt" are
				// both rejected.
				return !_reservedNameRegex.IsMatch(id.ToLower(CultureInfo.CurrentCulture));
			}
			return false;
		}
	}
}
