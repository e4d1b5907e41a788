/*
 * Makes a TDMS root item behave as a referenced file in the project, with no real file behind it.
 * The file type and the factory bind to the "TDMSRootDefinition" model definition, so the host
 * creates a TDMSRootProjectItemInfo for each such envoy. The storage path lives on the root
 * definition, and recording status comes from the first child group. Project save moves the TDMS
 * file if needed and, when not recording, may delete it. Project close empties the temporary
 * storage folder.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.DataManagement.SourceModel
{
    [ExportFileType("TDMS Root Project Item", "TDMSRootDefinition", "NotARealFile.xml", null)]
    public class TDMSRootProjectItemFileType : ReferencedFileType
    {
        public TDMSRootProjectItemFileType()
        { }
    }

    [ExportEnvoyServiceFactory(typeof(IReferencedFileService))]
    [ProvidedInterface(typeof(TDMSRootProjectItemInfo))]
    [BindsToModelDefinitionType("TDMSRootDefinition")]
    [ImmediateBind]
    public class TDMSRootProjectItemInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
			return Host.CreateInstance<TDMSRootProjectItemInfo>();
        }
    }

    public class TDMSRootProjectItemInfo : EnvoyService, IReferencedFileService, IDirtyStateNotificationService, INotifyPropertyChanged
    {
        public TDMSRootProjectItemDefinition TDMSRootDefinition
        {
            get
            {
                return AssociatedEnvoy.ReferenceDefinition as TDMSRootProjectItemDefinition;
            }
        }

        /// <summary>
        /// Each child envoy is mapped to its group info through GetDataPaneGroupItemInfo; the
        /// sequence is lazy and is rebuilt on every enumeration.
        /// </summary>
        public IEnumerable<TDMSGroupProjectItemInfo> Children => AssociatedEnvoy.Envoys.Select(t => t.GetDataPaneGroupItemInfo());

		public Envoy Envoy => AssociatedEnvoy;

		#region IReferencedFileService
		public bool ReferencedFileLoaded => true;

		public bool IsDirty { get; set; } = false;

		public string StoragePath
		{
			get
			{
				return TDMSRootDefinition.StoragePath;
			}
			set
			{
				TDMSRootDefinition.StoragePath = value;
			}
		}

		public string GetPreferredRelativePath(string projectName) => string.Empty;

		public string GetPreferredRelativeParentPath(string projectName) => string.Empty;

		/// <summary>
		/// While the first group is recording, the item reports itself as not persistent.
		/// </summary>
		public bool Persistent
		{
			get
			{
				return !IsRecording;
			}
		}

		public bool NewlyImported => false;

		public bool Hidden => true;

		/// <summary>
		/// Nothing is written here; the call only clears the dirty flag and finishes at once.
		/// </summary>
		public Task WriteToStorageAsync(EnvoySaveOptions options)
		{
			IsDirty = false;
			return AsyncHelpers.CompletedTask;
		}

		#endregion

		internal bool IsRecording
		{
			get
			{
				// Only the first child envoy is checked; a root with no child groups counts as not
				// recording.
				Envoy subEnvoy = AssociatedEnvoy.Envoys.FirstOrDefault();
				if (subEnvoy == null)
				{
					return false;
				}
				TDMSGroupProjectItemInfo subInfo = subEnvoy.GetDataPaneGroupItemInfo();
				return subInfo.IsRecording;
			}
		}

		internal string StorageLocationPath
		{
			get
			{
				// Resolved by TdmsFileManagement from this item, so it can differ from
				// StoragePath.
				return TdmsFileManagement.GetFilePath(this);
			}
		}

		public int UsageCount => TDMSRootDefinition.UsageCount;

		#region IReferencedFileService
		public ILockedSourceFile KeepReferencedFileInMemory()
		{
			// The returned lock only carries the envoy; its Dispose does nothing, so releasing it
			// has no effect.
			return new DummyFileLock(AssociatedEnvoy);
		}

		public Task<ILockedSourceFile> RefreshReferencedFileAsync(RefreshMode refreshMode)
		{
			throw new System.NotSupportedException();
		}

		public bool Refreshing => false;

		public void AddRefreshObserver(IReferencedFileRefreshedObserver observer)
		{
		}

		public void RemoveRefreshObserver(IReferencedFileRefreshedObserver observer)
		{
		}

		public string RelativeStoragePath => StoragePath;

		public bool HasSetLocation()
		{
			// A location counts as set when the resolved storage path is neither null nor empty.
			return !string.IsNullOrEmpty(StorageLocationPath);
		}

		public bool Loading => false;

		public System.Exception LastLoadException => null;

		public Task<ILockedSourceFile> LoadAsync(EnvoyLoadOptions loadOptions)
		{
			return Task.FromResult<ILockedSourceFile>(new DummyFileLock(AssociatedEnvoy));
		}

		public Task<ILockedSourceFile> LoadFromStreamAsync(Stream stream, EnvoyLoadOptions loadOptions)
		{
			throw new System.NotSupportedException();
		}

		public Stream SaveReferencedFileToStream()
		{
			throw new System.NotSupportedException();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		protected override Task OnProjectCloseAsync(Envoy associatedEnvoy)
		{
			// Built before cleanup so the logged message records the recording status at close
			// time.
			string relinquishWarningMessage = "There was an error cleaning up the Temp directory. This will not cause bad behavior but leaves files on the user's " +
				"system.Current recording status is " + IsRecording.ToString();
			// Only delete stuff out of the Temp folder.
			try
			{
				TdmsFileManagement.CleanupTemporaryStorageFolder(this);
			}
			catch (IOException ex)
			{
				// Only I/O and access errors are logged and swallowed; any other exception escapes
				// before the base close runs.
				Log.ReportErrorInternal(3428019396, ex, relinquishWarningMessage);
			}
			catch (System.UnauthorizedAccessException ex)
			{
				Log.ReportErrorInternal(807875840, ex, relinquishWarningMessage);
			}
			return base.OnProjectCloseAsync(associatedEnvoy);
		}

		protected override Task OnProjectSaveAsync(Envoy associatedEnvoy)
		{
			// Before save, determine if we're saving with "Save" or "Save As", and if we are, move the TDMS file over to its new location.
			TdmsFileManagement.RelocateTDMSFileIfNecessary(this);

			// If we're recording, and we're saving at this point in time (since OnProjectSave is called at the end of a record as well)
			// we shouldn't remove the files, since the user may want to scrap a measurement. 
			if (!IsRecording)
			{
				RemoveUnusedFiles();
			}
			
			// Relocation during save may change the storage location, so listeners are told that
			// HasSetLocation should be read again.
			this.OnPropertyChanged(nameof(HasSetLocation));
			return AsyncHelpers.CompletedTask;
		}

		private void RemoveUnusedFiles()
		{
			// Flattens every group into its children; if none remain, the TDMS file is deleted and
			// the root envoy leaves the project. A root with no groups at all also takes this
			// path, because Any is then false.
			if (!this.Children.SelectMany(c => c.Children).Any())
			{
				TdmsFileManagement.DeleteTDMSFile(StorageLocationPath);
				this.AssociatedEnvoy.RemoveFromProject();
			}
		}
	}

	/// <summary>
	/// Satisfies ILockedSourceFile by holding an envoy reference while owning no resource.
	/// </summary>
	internal sealed class DummyFileLock : ILockedSourceFile
	{
		public DummyFileLock(Envoy envoy)
		{
			Envoy = envoy;
		}

		public Envoy Envoy { get; }

		public void Dispose()
		{ }
	}
}
