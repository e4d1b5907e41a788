using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.IsolatedStorage;
using System.Threading;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Quota;

namespace NationalInstruments.Web.StorageServices.Internal
{
	/// <summary>
	/// Local storage implementation of <see cref="ProjectServicesClient"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Lifetime of client matches lifetime of process.")]
	internal class LocalProjectServicesClient : ProjectServicesClient, IQuotaIncrease, IQuota
	{
		/// <summary>
		/// Postfix appended to a timestamp to create a project ID.
		/// </summary>
		public const string ProjectIDPostFix = "Web";

		/// <summary>
		/// Every instance shares the single LocalProjectService.LocalStorage, so all local clients
		/// see the same stored projects.
		/// </summary>
		private LocalProjectService _projectService;

		/// <summary>
		/// Guards <see cref="_lastIdTicks"/>.
		/// </summary>
		private static readonly object _idLock = new object();

		/// <summary>
		/// The tick value used for the most recently generated project ID.
		/// </summary>
		private static long _lastIdTicks;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalProjectServicesClient"/> class.
		/// </summary>
		/// <param name="clientArgs">The client args.</param>
		public LocalProjectServicesClient(ClientArgs clientArgs)
			: base(clientArgs)
		{
			_projectService = LocalProjectService.LocalStorage;
		}

		/// <summary>Gets the local client args.</summary>
		/// <value>The local client args.</value>
		protected LocalClientArgs LocalClientArgs
		{
			// This is null when ClientArgs is not a LocalClientArgs, so callers must not assume a
			// value.
			get { return ClientArgs as LocalClientArgs; }
		}

		/// <summary>
		/// Gets the projects for current user async.
		/// </summary>
		/// <param name="userState">User state to be passed to the callback.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void GetProjectsForCurrentUserAsync(object userState, Action<GetProjectsForCurrentUserCompletedEventArgs> callback)
		{
			// The operation is created on the calling thread, so PostOperationCompleted later
			// marshals the completion back to that thread's synchronization context.
			AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
			ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
				{
					Exception error = null;
					ProjectMetadata[] projects = null;
					try
					{
						// Only IsolatedStorageException is caught and reported through the event
						// args. Any other exception escapes on the thread-pool thread.
						projects = _projectService.GetProjects();
					}
					catch (IsolatedStorageException ex)
					{
						error = ex;
					}

					// Projects stays null when an error occurred. The args always carry cancelled
					// = false.
					operation.PostOperationCompleted(new SendOrPostCallback((postState) => OnGetProjectsForCurrentUserCompleted(
						new GetProjectsForCurrentUserCompletedEventArgs(projects, error, false, userState), callback)), null);
				}));
		}
		
		/// <summary>
		/// Creates a new project.
		/// </summary>
		/// <param name="metadata">The metadata.</param>
		/// <param name="userState">User state to be passed to the callback.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void CreateProjectAsync(ProjectMetadata metadata, object userState, Action<CreateProjectCompletedEventArgs> callback)
		{
			// The ID is the current tick count plus the "Web" suffix, for example
			// 634000000000000000 gives "634000000000000000Web". Two creations within the same tick
			// get distinct, increasing tick values.
			string timestamp = NextIdTicks().ToString(CultureInfo.InvariantCulture) + ProjectIDPostFix;
			// The ID is written into the caller's metadata object synchronously, before the work
			// is queued. This overwrites any ID the caller supplied.
			metadata.Id = timestamp;
			AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
			ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
				{
					Exception error = null;
					try
					{
						_projectService.CreateProject(timestamp, metadata);
					}
					catch (IsolatedStorageException ex)
					{
						error = ex;
					}

					// The generated ID is reported even when creation failed, so callers must
					// check Error before using it.
					operation.PostOperationCompleted(new SendOrPostCallback((postState) => OnCreateProjectCompleted(
						new CreateProjectCompletedEventArgs(timestamp, error, false, userState), callback)), state);
				}));
		}

		/// <summary>
		/// Returns the current tick count, or one more than the last value returned if that is not later.
		/// </summary>
		/// <returns>A tick value not returned before by this process.</returns>
		private static long NextIdTicks()
		{
			lock (_idLock)
			{
				_lastIdTicks = Math.Max(DateTime.Now.Ticks, _lastIdTicks + 1);
				return _lastIdTicks;
			}
		}

		/// <summary>
		/// Creates a <see cref="IProjectProvider"/> instance that provides project contents.
		/// </summary>
		/// <param name="projectId">The project ID.</param>
		/// <returns>An instance of <see cref="IProjectProvider"/>.</returns>
		public override IProjectProvider CreateProjectProvider(string projectId)
		{
			return new LocalProjectProvider(projectId, _projectService);
		}

		/// <summary>
		/// Creates a <see cref="IReadOnlyProjectProvider"/> instance that provides read-only access to project contents.
		/// </summary>
		/// <param name="projectId">The project ID.</param>
		/// <returns>An instance of <see cref="IReadOnlyProjectProvider"/>.</returns>
		public override IReadOnlyProjectProvider CreateReadOnlyProjectProvider(string projectId)
		{
			// The full provider is returned as the read-only provider.
			return CreateProjectProvider(projectId);
		}
		
		#region IQuotaIncrease Members

		/// <summary>
		/// Request more isolated storage space.
		/// </summary>
		/// <param name="bytes">The size, in bytes, being requested.</param>
		public void IncreaseQuota(long bytes)
		{
			_projectService.IncreaseQuota(bytes);
		}

		#endregion

		#region IQuota Members

		/// <summary>
		/// Asynchronously get information about how much isolated storage space is being used.
		/// </summary>
		/// <param name="userState">User state to be passed to the event handler.</param>
		public void GetQuotaAsync(Object userState)
		{
			AsyncOperation operation = AsyncOperationManager.CreateOperation(userState);
			ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
				{
					Exception error = null;
					long totalBytes = 0;
					long availableBytes = 0;
					try
					{
						totalBytes = _projectService.GetTotalQuotaBytes();
						availableBytes = _projectService.GetAvailableQuotaBytes();
					}
					catch (IsolatedStorageException ex)
					{
						error = ex;
					}

					// Used bytes are derived as total minus available. For example, a total of
					// 1048576 with 262144 available reports 786432 used. When an error occurs, all
					// three values stay 0.
					operation.PostOperationCompleted(new SendOrPostCallback((postState) =>
						{
							if (GetQuotaCompleted != null)
							{
								GetQuotaCompleted(
									this, new GetQuotaCompletedEventArgs(availableBytes, totalBytes - availableBytes, totalBytes, error, false, userState));
							}
						}), null);
				}));
		}

		/// <summary>Occurs when GetQuotaAsync completes.</summary>
		public event EventHandler<GetQuotaCompletedEventArgs> GetQuotaCompleted;

		#endregion
	}
}
