using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using NationalInstruments.Web.RalmeMex.Base;
using NationalInstruments.Web.StorageServices.Project;
using NationalInstruments.Web.StorageServices.Restricted;

namespace NationalInstruments.Web.StorageServices.Internal
{
	/// <summary>API for accessing the contents of a Web-based project.</summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "Lifetime of client matches lifetime of process.")]
	internal class WebProjectProvider : ProjectProviderBase
	{
		private IProjectService _projectService;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="WebProjectProvider"/> class.
		/// </summary>
		/// <param name="projectId">The project ID.</param>
		/// <param name="projectService">The project service.</param>
		public WebProjectProvider(string projectId, IProjectService projectService)
			: base(projectId)
		{
			_projectService = projectService;
		}

		#region IProjectProvider Members
		/// <summary>
		/// Gets the type of the storage.
		/// </summary>
		/// <value>The type of the storage.</value>
		public override StorageType StorageType
		{
			get { return StorageType.WebStorage; }
		}

		/// <summary>
		/// Gets the project metadata.
		/// </summary>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void ReadMetadataAsync(Object userState, Action<ReadMetadataCompletedEventArgs> callback)
		{
			// Created on the calling thread so the completion posts back to that context. The user
			// state travels in the args, not in the operation.
			AsyncOperation op = AsyncOperationManager.CreateOperation(null);
			_projectService.ReadProjectAsync(
				ProjectID,
				delegate(ServiceCompletedArgs<ProjectMetadataXml> svcCompletedArgs)
				{
					// The result is converted even when the call reported an error. The error
					// travels alongside whatever metadata results.
					ProjectMetadata metadata = ProjectMetadata.FromProjectMetadataXml(svcCompletedArgs.Result);
					ReadMetadataCompletedEventArgs args = new ReadMetadataCompletedEventArgs(metadata, svcCompletedArgs.Error, false, userState);
					op.PostOperationCompleted(delegate
					{
						OnReadMetadataCompleted(args, callback);
					}, null);
				});
		}

		/// <summary>
		/// Save the project metadata to storage.
		/// </summary>
		/// <param name="metadata">The metadata.</param>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void SaveMetadataAsync(ProjectMetadata metadata, Object userState, Action<SaveMetadataCompletedEventArgs> callback)
		{
			if (metadata == null)
			{
				throw new ArgumentNullException("metadata");
			}
			AsyncOperation op = AsyncOperationManager.CreateOperation(null);
			// The conversion happens on the calling thread, before the request is sent.
			ProjectMetadataXml metadataxml = ProjectMetadataXml.FromProjectMetadata(metadata);
			_projectService.UpdateProjectAsync(
				ProjectID,
				metadataxml,
				delegate(ServiceCompletedArgs<Boolean> svcCompletedArgs)
				{
					SaveMetadataCompletedEventArgs args = new SaveMetadataCompletedEventArgs(svcCompletedArgs.Error, false, userState);
					op.PostOperationCompleted(delegate
					{
						OnSaveMetadataCompleted(args, callback);
					}, null);
				});
		}

		/// <summary>
		/// Deletes the project; attempting to call other methods afterwards produces an exception.
		/// </summary>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void DeleteAsync(Object userState, Action<DeleteCompletedEventArgs> callback)
		{
			AsyncOperation op = AsyncOperationManager.CreateOperation(null);
			_projectService.DeleteProjectAsync(
				ProjectID,
				delegate(ServiceCompletedArgs<Boolean> svcCompletedArgs)
				{
					DeleteCompletedEventArgs args = new DeleteCompletedEventArgs(svcCompletedArgs.Error, false, userState);
					op.PostOperationCompleted(delegate
					{
						OnDeleteCompleted(args, callback);
					}, null);
				});
		}

		/// <summary>
		/// Lists all resources in the project.
		/// </summary>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="completedAction">The completed action.</param>
		/// <param name="context">The synchronization context.</param>
		public override void GetItemsAsync(Object userState, Action<GetItemsCompletedEventArgs> completedAction, SynchronizationContext context)
		{
			// Unlike the public-facing methods, this posts to the context the base class supplies
			// instead of creating its own AsyncOperation.
			_projectService.GetProjectItemsAsync(
				ProjectID,
				delegate(ServiceCompletedArgs<ProjectItemMetadataXml[]> svcCompletedArgs)
				{
					ProjectItemMetadataXml[] projectItemMetadataxmls = svcCompletedArgs.Result;
					ProjectItemMetadata[] projectItemMetadatas = null;
					// A null result, for example on error, leaves the item array null instead of
					// empty.
					if (projectItemMetadataxmls != null)
					{
						projectItemMetadatas = new ProjectItemMetadata[projectItemMetadataxmls.Length];
						for (int i = 0; i < projectItemMetadatas.Length; i++)
						{
							projectItemMetadatas[i] = ProjectItemMetadata.FromProjectItemMetadataXml(projectItemMetadataxmls[i]);
						}
					}
					GetItemsCompletedEventArgs args = new GetItemsCompletedEventArgs(projectItemMetadatas, svcCompletedArgs.Error, false, userState);
					// context must not be null, because Post is called on it without a check.
					context.Post(delegate
					{
						completedAction(args);
					}, null);
				});
		}

		/// <summary>
		/// Core method for reading the content of a project item into a stream.
		/// </summary>
		/// <param name="id">Item identifier.</param>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="completedAction">The completed action.</param>
		/// <param name="context">The synchronization context.</param>
		public override void ReadItemAsyncCore(string id, Object userState, Action<ReadItemCompletedEventArgs> completedAction, SynchronizationContext context)
		{
			_projectService.ReadProjectItemAsync(
				ProjectID,
				id,
				delegate(ServiceCompletedArgs<Stream> svcCompletedArgs)
				{
					ReadItemCompletedEventArgs args = new ReadItemCompletedEventArgs(svcCompletedArgs.Result, svcCompletedArgs.Error, false, userState);
					context.Post(delegate
					{
						completedAction(args);
					}, null);
				});
		}

		/// <summary>
		/// Core method for beginning the processing of saving to stream.
		/// </summary>
		/// <param name="id">Identifier of the item to be created or replaced.</param>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <returns>An instance of the <see cref="IProjectItemSaveable"/> class.</returns>
		public override IProjectItemSaveable BeginSaveItemCore(string id, Object userState)
		{
			// The item is buffered in memory until SaveAsync uploads it. Each call gets a fresh
			// buffer.
			return new WebStorageProjectItemSaveable(ProjectID, id, _projectService, userState);
		}

		/// <summary>
		/// Deletes the resource named by <paramref name="id"/>; it is not an error if it doesn't exist.
		/// </summary>
		/// <param name="id">Identifier of the item to be deleted.</param>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void DeleteItemAsyncCore(string id, Object userState, Action<DeleteItemCompletedEventArgs> callback)
		{
			AsyncOperation op = AsyncOperationManager.CreateOperation(null);
			_projectService.DeleteProjectItemAsync(
				ProjectID,
				id,
				delegate(ServiceCompletedArgs<Boolean> svcCompletedArgs)
				{
					DeleteItemCompletedEventArgs args = new DeleteItemCompletedEventArgs(svcCompletedArgs.Error, false, userState);
					op.PostOperationCompleted(delegate
					{
						OnDeleteItemCompleted(args, callback);
					}, null);
				});
		}

		/// <summary>
		/// Renames the resource named by <paramref name="srcId"/> to <paramref name="destId"/>.
		/// </summary>
		/// <param name="srcId">Identifier of the item.</param>
		/// <param name="destId">Identifier to which to rename the item.</param>
		/// <param name="userState">User state to be passed to the event handler.</param>
		/// <param name="callback">Callback to invoke when the method completes.</param>
		public override void RenameItemAsyncCore(string srcId, string destId, Object userState, Action<RenameItemCompletedEventArgs> callback)
		{
			AsyncOperation op = AsyncOperationManager.CreateOperation(null);
			_projectService.RenameProjectItemAsync(
				ProjectID,
				srcId,
				destId,
				delegate(ServiceCompletedArgs<Boolean> svcCompletedArgs)
				{
					RenameItemCompletedEventArgs args = new RenameItemCompletedEventArgs(svcCompletedArgs.Error, false, userState);
					op.PostOperationCompleted(delegate
					{
						OnRenameItemCompleted(args, callback);
					}, null);
				});
		}
		#endregion

		/// <summary>
		/// Writers fill Stream, then call SaveAsync once to upload the whole buffer. Dispose
		/// releases that buffer.
		/// </summary>
		private class WebStorageProjectItemSaveable : IProjectItemSaveable, IDisposable
		{
			private MemoryStream _stream;
			private IProjectService _projectService;
			private String _projectId;
			private String _itemId;
			private Object _userState;

			public WebStorageProjectItemSaveable(String projectId, String itemId, IProjectService projectService, Object userState)
			{
				_projectService = projectService;
				_projectId = projectId;
				_itemId = itemId;
				_stream = new MemoryStream();
				_userState = userState;
			}

			#region IProjectItemSaveable Members
			public string ItemId
			{
				get { return _itemId; }
			}

			public Stream Stream
			{
				get { return _stream; }
			}

			public void SaveAsync()
			{
				SaveAsync(null);
			}

			public void SaveAsync(Action<SaveItemCompletedEventArgs> callback)
			{
				AsyncOperation op = AsyncOperationManager.CreateOperation(null);
				// ToArray copies the full buffer regardless of the stream's position, so writes
				// after this call are not included in the upload.
				_projectService.PutProjectItemAsync(
					_projectId,
					_itemId,
					_stream.ToArray(),
					delegate(ServiceCompletedArgs<Boolean> svcCompletedArgs)
					{
						SaveItemCompletedEventArgs itemArgs = new SaveItemCompletedEventArgs(svcCompletedArgs.Error, false, _userState);
						op.PostOperationCompleted(delegate
						{
							OnSaveCompleted(itemArgs, callback);
						}, null);
					});
			}

			private void OnSaveCompleted(SaveItemCompletedEventArgs args, Action<SaveItemCompletedEventArgs> callback)
			{
				// The callback runs before the SaveCompleted handlers, matching the ordering the
				// other operations use.
				if (callback != null)
				{
					callback(args);
				}
				var handler = SaveCompleted;
				if (handler != null)
				{
					handler(this, args);
				}
			}

			public event EventHandler<SaveItemCompletedEventArgs> SaveCompleted;
			#endregion

			#region IDisposable Members
			public void Dispose()
			{
				// After Dispose, Stream still returns the disposed buffer, so SaveAsync must come
				// before Dispose.
				if (_stream != null)
				{
					_stream.Dispose();
				}
				GC.SuppressFinalize(this);
			}
			#endregion
		}
	}
}
