/*
 * Feeds data-pane items into search, imports CSV files as data items and starts drags of data-pane
 * items. DataItemInfo turns an item or group envoy into display name, short name, long date,
 * identifier and icon. DataIndexPlugin uses it to build index documents, either all at once from
 * the project or one by one from observer events queued between updates. DataActionPlugin builds
 * the summary for a search hit and opens a hit by highlighting it in the data pane.
 * CsvDataImporter checks the file's size and row count before parsing it on a background thread
 * and capturing the result on the UI thread.
 */
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Composition;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.ProjectExplorer;
using System.Threading;
using System.Windows;
using System.Globalization;
using System.IO;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.DataTypes;
using NationalInstruments.Resources;
using LocalizedStrings = NationalInstruments.DataManagement.Resources.LocalizedStrings;
using DataObject = NationalInstruments.Core.DataObject;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using IDataObject = System.Windows.IDataObject;
using NationalInstruments.Core.IO;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Internal
{
	class LansaRel
	{
		public const string Version = "9.0.0.0";
		public const string ReadableFileVersion = "9.11.0f353";
		public const string FileVersion = "9.11.0.49505";
		public const string ProductVersion = "2024 Q1";
		public const int FileBuildYear = 2024;
	}
}

namespace NationalInstruments.Restricted.DataManagement.SearchPlugins
{
	[ExportAttribute(typeof(HitActions)), PartCreationPolicyAttribute(CreationPolicy.Shared), HitActionsMetadataAttribute("Data"), PartMetadataAttribute("ExportIdentifier", "{512CD4C5-18CE-4436-883B-72BCC388516E}")]

	internal sealed class DataActionPlugin : HitActions
	{

		[ImportAttribute(typeof(ICompositionHost))]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Returns the highlight task straight away; all error handling lives in DoHitOpenAsync.
		/// </summary>
		public override Task HitOpenAsync(IHit hit)
		{
			return this.DoHitOpenAsync(hit);
		}

		/// <summary>
		/// The hit's Target is read as the data element name; a non-string target becomes null and
		/// is still passed on. InvalidStateException and cancellation are ignored silently, other
		/// exceptions are logged when ExceptionHelper says to catch them, and the rest propagate to
		/// the caller.
		/// </summary>
		private async Task DoHitOpenAsync(IHit hit)
		{
			string dataElementName = hit.Target as string;
			try
			{
				Project activeProject = this.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject;
				await DataPaneView.HighlightItemAsync(dataElementName, activeProject);
			}
			catch (NationalInstruments.InvalidStateException)
			{
			}
			catch (OperationCanceledException)
			{
			}
			catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
			{
				Log.ReportErrorInternal(1207594980u, ex);
			}
		}

		/// <summary>
		/// Returns null unless the hit is non-null and carries both the item name and the timestamp
		/// property. The summary text is the item name, and it has one labelled pair: the localized
		/// Time label and the timestamp string.
		/// </summary>
		public override HitSummary GetSummary(IHit hit)
		{
			HitSummary result = null;
			object cachedeventListString;
			object cachedtimeAsString;
			if (hit != null && hit.Properties.TryGetValue(FieldName.DataItemName, out cachedeventListString) && hit.Properties.TryGetValue(FieldName.DataItemTimestamp, out cachedtimeAsString))
			{
				string summaryText = cachedeventListString as string;
				List<Tuple<string, string>> summaries = new List<Tuple<string, string>>();
				summaries.Add(new Tuple<string, string>(LocalizedStrings.Time, cachedtimeAsString as string));
				result = new HitSummary(summaryText, summaries);
			}
			return result;
		}
	}
}

namespace NationalInstruments.Restricted.DataManagement.SearchPlugins
{
	public class DataItemInfo
	{
		public string DisplayName { get; set; }

		public string ItemName { get; set; }

		public string LongDate { get; set; }

		public string UniqueIdentifier { get; set; }

		public Uri IconUri { get; set; }

		public Envoy DataEnvoy { get; set; }

		private const string DataIconPath = "Resources/Data_16x16.xml";

		private const string DisabledDataIconPath = "Resources/DisabledDataPane_16x16.png";

		/// <summary>
		/// Plain items are checked first, then groups; any other envoy throws ArgumentException, so
		/// callers must filter envoys with the same two checks.
		/// </summary>
		public static DataItemInfo Create(Envoy envoy)
		{
			DataItemInfo result;
			if (envoy.IsDataPaneItem())
			{
				result = DataItemInfo.CreateFromItem(envoy);
			}
			else
			{
				if (!envoy.IsDataPaneGroupItem())
				{
					throw new ArgumentException("cannot create DataItemInfo from given envoy", "envoy");
				}
				result = DataItemInfo.CreateFromGroup(envoy);
			}
			return result;
		}

		private static DataItemInfo CreateFromItem(Envoy envoy)
		{
			DisplayInfo versionInfo;
			DisplayInfo nameInfo;
			// The data element comes from the first IDataPaneItemAccessor service on the envoy,
			// and the same accessor is queried again further down for the identifier and data
			// type.
			DisplayInfo.GetDisplayInfo(envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault<IDataPaneItemAccessor>().DataElement, out versionInfo, out nameInfo);
			DataItemInfo infoItem = new DataItemInfo();
			string date;
			// Only the returned list name is kept; the date output is not used.
			string displayNameForList = DisplayInfo.GetDisplayNameForList(versionInfo, nameInfo, out date);
			infoItem.DisplayName = displayNameForList;
			infoItem.ItemName = nameInfo.ShortName;
			infoItem.LongDate = versionInfo.LongName;
			IDataPaneItemAccessor accessor = envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault<IDataPaneItemAccessor>();
			infoItem.UniqueIdentifier = accessor.Identifier;
			infoItem.DataEnvoy = envoy;
			string smallWideImage = StockDiagramUIResources.GetSmallWideImage(accessor.DataElement.DataType).ToString();
			Uri uriResult = null;
			// If the stock image string is not an absolute URI, TryCreate leaves uriResult null,
			// so IconUri stays null and the index document gets no imagePath field.
			Uri.TryCreate(smallWideImage, UriKind.Absolute, out uriResult);
			infoItem.IconUri = uriResult;
			return infoItem;
		}

		/// <summary>
		/// Groups get their display info from the envoy's data-pane item info rather than from a
		/// data element.
		/// </summary>
		private static DataItemInfo CreateFromGroup(Envoy envoy)
		{
			DisplayInfo versionInfo;
			DisplayInfo nameInfo;
			DisplayInfo.GetDisplayInfoForGroup(envoy.GetDataPaneItemInfo(), out versionInfo, out nameInfo);
			string date;
			DataItemInfo infoItem = new DataItemInfo
			{
				DisplayName = DisplayInfo.GetDisplayNameForList(versionInfo, nameInfo, out date),
				ItemName = nameInfo.ShortName,
				LongDate = versionInfo.LongName
			};
			IDataPaneItemAccessor accessor = envoy.QueryService<IDataPaneItemAccessor>().FirstOrDefault<IDataPaneItemAccessor>();
			infoItem.UniqueIdentifier = accessor.Identifier;
			infoItem.DataEnvoy = envoy;
			string iconPath;
			// A group whose accessor has no data element gets the disabled icon; otherwise it gets
			// the normal data icon, resolved as a resource next to TDMSGroupProjectItemInfo.
			if (accessor.DataElement != null)
			{
				iconPath = "Resources/Data_16x16.xml";
			}
			else
			{
				iconPath = "Resources/DisabledDataPane_16x16.png";
			}
			infoItem.IconUri = ResourceHelpers.MakeResourceUri(typeof(TDMSGroupProjectItemInfo), iconPath);
			return infoItem;
		}
	}
}

namespace NationalInstruments.Restricted.DataManagement.SearchPlugins
{
	[ExportAttribute(typeof(IndexGeneratorNonPersistent)), IndexMetadataAttribute("Data", typeof(LocalizedStrings), "SearchCategory", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.5), PartMetadataAttribute("ExportIdentifier", "{512CD4C5-18CE-4436-883B-72BCC388516E}")]

	public class DataIndexPlugin : IndexGeneratorNonPersistent
	{

		[ImportAttribute]
		public ICompositionHost Host { get; set; }

		/// <summary>
		/// Must run before any observer event or update request, because the change queue is
		/// created here. The call to GetProjectFromIndexOptions discards its result.
		/// </summary>
		public override void Initialize(IDictionary<string, object> options)
		{
			base.Initialize(options);
			this.GetProjectFromIndexOptions(options);
			DataPaneObserver dataPaneObserver = this.Host.GetSharedExportedValue<DataPaneObserver>();
			dataPaneObserver.DataUnloaded += this.OnDataUnloaded;
			dataPaneObserver.DataItemAdded += this.OnDataItemAdded;
			dataPaneObserver.DataItemChanged += this.OnDataItemChanged;
			dataPaneObserver.DataItemRemoved += this.OnDataItemRemoved;
			this._dataChangeList = new Queue<IndexDoc>();
		}

		/// <summary>
		/// Pending changes are dropped because the next update rebuilds the whole index anyway.
		/// </summary>
		internal void OnDataUnloaded(object sender, DataEventArgs dataEventArgs)
		{
			this._clearIndex = true;
			this._dataChangeList.Clear();
		}

		/// <summary>
		/// Added documents keep the IndexDoc's default policy, while changed and removed items set
		/// Modify and Delete. Each is queued until the next GetIndexUpdateAsync call.
		/// </summary>
		internal void OnDataItemAdded(object sender, DataEventArgs dataEventArgs)
		{
			if (dataEventArgs.DataEnvoy.IsDataPaneGroupItem() || dataEventArgs.DataEnvoy.IsDataPaneItem())
			{
				DataItemInfo info = DataItemInfo.Create(dataEventArgs.DataEnvoy);
				IndexDoc indexDoc = this.GenerateDocumentForDataItem(info);
				this._dataChangeList.Enqueue(indexDoc);
			}
		}

		internal void OnDataItemChanged(object sender, DataEventArgs dataEventArgs)
		{
			if (dataEventArgs.DataEnvoy.IsDataPaneGroupItem() || dataEventArgs.DataEnvoy.IsDataPaneItem())
			{
				DataItemInfo info = DataItemInfo.Create(dataEventArgs.DataEnvoy);
				IndexDoc indexDoc = this.GenerateDocumentForDataItem(info);
				indexDoc.Policy = UpdatePolicy.Modify;
				this._dataChangeList.Enqueue(indexDoc);
			}
		}

		/// <summary>
		/// The document is rebuilt from the envoy being removed so that it carries the same
		/// identifier as the indexed entry to delete.
		/// </summary>
		internal void OnDataItemRemoved(object sender, DataEventArgs dataEventArgs)
		{
			if (dataEventArgs.DataEnvoy.IsDataPaneGroupItem() || dataEventArgs.DataEnvoy.IsDataPaneItem())
			{
				DataItemInfo info = DataItemInfo.Create(dataEventArgs.DataEnvoy);
				IndexDoc indexDoc = this.GenerateDocumentForDataItem(info);
				indexDoc.Policy = UpdatePolicy.Delete;
				this._dataChangeList.Enqueue(indexDoc);
			}
		}

		/// <summary>
		/// On the first call, or after an unload, the flag is true: it is cleared, queued changes
		/// are discarded, the data scope is awaited and every data-pane item is returned with
		/// status Create. On later calls only the queued changes are returned, with status Success.
		/// </summary>
		public override async Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
		{
			UpdateStatus indexUpdateStatus = this._clearIndex ? UpdateStatus.Create : UpdateStatus.Success;
			IEnumerable<IndexDoc> indexUpdates = null;
			if (!this._clearIndex)
			{
				indexUpdates = this.UpdateIndexDoc();
			}
			else
			{
				this._clearIndex = false;
				this._dataChangeList.Clear();
				Project project = this.GetProjectFromIndexOptions(indexOptions);
				await project.GetDataScopeAsync();
				indexUpdates = this.GenerateDocuments(project);
			}
			return new IndexUpdateCollection(indexUpdateStatus, indexUpdates);
		}

		/// <summary>
		/// Items are dequeued lazily, so the queue empties only as far as the caller enumerates the
		/// result. Changes queued during enumeration are also picked up.
		/// </summary>
		private IEnumerable<IndexDoc> UpdateIndexDoc()
		{
			while (this._dataChangeList.Any<IndexDoc>())
			{
				IndexDoc indexDoc = this._dataChangeList.Dequeue();
				yield return indexDoc;
			}
			yield break;
		}

		/// <summary>
		/// The sequence is lazy, so DataItemInfo objects are built only as the index consumer
		/// iterates.
		/// </summary>
		private IEnumerable<IndexDoc> GenerateDocuments(Project project)
		{
			IEnumerable<Envoy> validDataItems = from e in project.GetDataPaneEnvoys()
			where e.IsDataPaneItem() || e.IsDataPaneGroupItem()
			select e;
			foreach (Envoy dataItem in validDataItems)
			{
				DataItemInfo dataItemInfo = DataItemInfo.Create(dataItem);
				yield return this.GenerateDocumentForDataItem(dataItemInfo);
			}
			yield break;
		}

		private IndexDoc GenerateDocumentForDataItem(DataItemInfo dataItemInfo)
		{
			// The document is keyed by display name and unique identifier. The display name is
			// also stored in a substring-searchable content field.
			IndexDoc doc = new IndexDoc(dataItemInfo.DisplayName, dataItemInfo.UniqueIdentifier);
			doc.Add(new IndexField("content_substringheadandfull", dataItemInfo.DisplayName));
			doc.Add(new IndexField(FieldName.DataItemName, dataItemInfo.ItemName));
			doc.Add(new IndexField(FieldName.DataItemTimestamp, dataItemInfo.LongDate));
			if (dataItemInfo.IconUri != null)
			{
				// AbsolutePath keeps only the URI's path part and drops scheme and host.
				doc.Add(new IndexField("imagePath", dataItemInfo.IconUri.AbsolutePath));
			}
			return doc;
		}

		/// <summary>
		/// Returns null when the options are null, the key is absent or the value is not a Project.
		/// </summary>
		private Project GetProjectFromIndexOptions(IDictionary<string, object> indexOptions)
		{
			object projectEnvoy;
			if (indexOptions != null && indexOptions.TryGetValue(QueryOptionKey.ProjectToSearch, out projectEnvoy))
			{
				return projectEnvoy as Project;
			}
			return null;
		}

		/// <summary>
		/// Starts true, so the first update request always builds the full index.
		/// </summary>
		private bool _clearIndex = true;

		public const string DataItemCategoryId = "Data";

		private Queue<IndexDoc> _dataChangeList;
	}
}

namespace NationalInstruments.Restricted.DataManagement.Design
{
	[ExportAttribute(typeof(IImportData))]
	internal sealed class CsvDataImporter : IImportData
	{
		public string FileExtension
		{
			get
			{
				return CsvConstants.DefaultFileExtension;
			}
		}

		public bool CanCancel
		{
			get
			{
				return false;
			}
		}

		public double Weight
		{
			get
			{
				return 0.5;
			}
		}

		/// <summary>
		/// Files larger than 2^30 bytes (1,073,741,824) are refused with a message box. Otherwise
		/// import goes ahead unless the row check reports that the user cancelled or reading
		/// failed.
		/// </summary>
		public bool CanImport(string path)
		{
			if ((ulong)LongPathFile.GetFileSize(path) > LargestFileSizeAllowedToImport)
			{
				NIMessageBox.Show(LocalizedStrings.TooLargeToImportErrorMessage);
				return false;
			}
			return !CsvDataImporter.CheckCsvFileRowSizeAndPromptCancelIfNecessary(path);
		}

		public async Task<IEnumerable<Envoy>> ImportDataAsync(Project project, string path, CancellationToken token)
		{
			Envoy newDataEnvoy = await CsvDataImporter.ImportCsvFileAsync(project, path);
			return newDataEnvoy.ToEnumerable<Envoy>();
		}

		/// <summary>
		/// Parsing runs on a background worker. All failures are gathered into one message and
		/// thrown as IOException before control returns to the UI thread, where the new element is
		/// captured into the data pane.
		/// </summary>
		internal static async Task<Envoy> ImportCsvFileAsync(Project project, string path)
		{
			await project.Host.ContinueOnBackground(AsyncTaskPriority.WorkerNormal, "ImportCsvFileAsync");
			IDataElement dataElement = null;
			string errorMessage = null;
			try
			{
				// Fields are split on the first character of the default separator string.
				using (EnumeratedElementCollection coll = new EnumeratedElementCollection(path, CsvConstants.DefaultSeparator[0]))
				{
					if (coll.Count == 0)
					{
						// A file with no enumerated elements is reported as empty, naming the
						// file.
						errorMessage = string.Format(CultureInfo.CurrentCulture, DataCaptureStrings.ImportErrorMessageEmptyFile, LongPath.GetFileName(path));
					}
					else
					{
						// A null result from deserialization means the content was not usable data
						// and is reported as an invalid file.
						object data = DataEnumeratorFactory.DeserializeEnumeratedStrings(coll);
						if (data == null)
						{
							errorMessage = string.Format(CultureInfo.CurrentCulture, DataCaptureStrings.ImportErrorMessageInvalidFile, LongPath.GetFileName(path));
						}
						else
						{
							string fileName = LongPath.GetFileNameWithoutExtension(path);
							ValriTor valriTor = data.GetValriTor();
							// The new element is stamped with the import source label, the current
							// UTC time and an empty string, and is named after the file without
							// its extension.
							IQueryService queries = new DataElementMetadata(LocalizedStrings.ImportSource, PrecisionDateTime.UtcNow, string.Empty);
							dataElement = new DataElement(valriTor, fileName, data, queries);
						}
					}
				}
			}
			catch (IOException)
			{
				errorMessage = LocalizedStrings.CSV_ImportError;
			}
			if (!string.IsNullOrEmpty(errorMessage))
			{
				throw new IOException(errorMessage);
			}
			await project.Host.ContinueOnUI(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "ImportCsvFileAsync");
			return await project.Host.GetSharedExportedValue<IDataPaneProvider>().CaptureDataElementsAsync(project, dataElement.ToEnumerable<IDataElement>());
		}

		/// <summary>
		/// Returns true to mean cancel the import. An empty file returns false, so the import
		/// itself reports the empty-file error.
		/// </summary>
		private static bool CheckCsvFileRowSizeAndPromptCancelIfNecessary(string path)
		{
			try
			{
				IEnumerable<string> lines = LongPathFile.ReadLines(path);
				string firstLine = lines.FirstOrDefault<string>();
				if (firstLine == null)
				{
					return false;
				}
				int numberOfChannels = 0;
				if (firstLine.Contains(DataDepotStrings.Timestamp))
				{
					// With a timestamp header, columns are counted in pairs, so a header with 5
					// commas has 6 columns and gives (5 + 1) / 2 = 3 channels.
					numberOfChannels = (firstLine.Count((char c) => c == ',') + 1) / 2;
				}
				else
				{
					// Without a timestamp header, the channel count is the number of lines, and
					// counting re-reads the file from the start.
					numberOfChannels = lines.Count<string>();
				}
				if (numberOfChannels > 10000)
				{
					// Above 10000 channels a modal OK/Cancel warning appears. Only Cancel stops
					// the import, and any other result lets it continue.
					NIMessageBoxWindow displayWarning = new NIMessageBoxWindow(null, DataCaptureStrings.CSVImport_WarningMessage, DataCaptureStrings.CSVImport_WarningMessageTitle, NIMessageBoxButton.OKCancel, null, null, null, DataCaptureStrings.CSVImport_WarningMessageOkText, NIMessageBoxImage.Warning, null, NIMessageBoxResult.None, false);
					displayWarning.ShowModal();
					if ((NIMessageBoxResult)displayWarning.Result == NIMessageBoxResult.Cancel)
					{
						return true;
					}
				}
			}
			catch (IOException)
			{
				// A read failure shows an error box and returns true, so CanImport refuses the
				// file.
				NIMessageBox.Show(LocalizedStrings.CSV_ImportError, LocalizedStrings.ImportErrorTitle, NIMessageBoxButton.OK, MessageBoxImage.Hand);
				return true;
			}
			return false;
		}

		private const int TooManyChannelsNotificationCutoff = 10000;

		private static readonly ulong LargestFileSizeAllowedToImport = (ulong)Math.Pow(2.0, 30.0);
	}
}

namespace NationalInstruments.Restricted.DataManagement.Design
{
	public static class DataDragHelper
	{
		/// <summary>
		/// Does nothing for items that cannot be dragged. Otherwise the edit site is marked busy
		/// while the item's data loads, and the drag itself starts in the load callback.
		/// </summary>
		public static void StartDrag(this DataPaneItemViewModel dataItem, PlatformVisual origin)
		{
			if (!dataItem.CanDrag)
			{
				return;
			}
			// The data object begins with a "DataPaneItemData" format and an empty string payload;
			// OnDrag fills in the rest once the data has loaded.
			IDataObject dragData = new DataObject("DataPaneItemData", string.Empty);
			DocumentEditSite houseKeepingSite = DocumentEditSite.GetEditSite(origin);
			IDisposable busyLock = houseKeepingSite.SetBusy();
			dataItem.LoadData(delegate(bool success)
			{
				if (success)
				{
					dataItem.OnDrag(dragData);
					DragDrop.PlatformDoDragDrop(origin, dragData, DragDropEffects.Scroll | DragDropEffects.Copy | DragDropEffects.Move, null);
				}
				// The busy lock is released whether or not loading succeeded. Setting it to null
				// means a second callback cannot dispose it twice.
				if (busyLock != null)
				{
					busyLock.Dispose();
					busyLock = null;
				}
			});
		}
	}
}

namespace NationalInstruments.Restricted.DataManagement.Design
{
	[ExportEnvoyServiceFactoryAttribute(typeof(IProjectDragDropSupport)), BindsToKeywordAttribute("TDMSDataItemDefinition"), BindsToKeywordAttribute("TDMSGroupDefinition"), BindsToKeywordAttribute("TDMSRootDefinition"), WeightAttribute(0.75)]
	public class DataPaneItemDragDropServiceFactory : EnvoyServiceFactory
	{
		/// <summary>
		/// Binds to envoys with the data-item, group and root keywords, and creates the drag-drop
		/// service through the host so its imports are satisfied.
		/// </summary>
		protected override EnvoyService CreateService()
		{
			return base.Host.CreateInstance<DataPaneItemDragDropService>();
		}
	}
}
