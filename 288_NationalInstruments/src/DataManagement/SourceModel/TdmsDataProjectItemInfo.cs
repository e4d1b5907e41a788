/*
 * Represents one TDMS data item in the project tree. It reads its name and data type from the
 * referenced definition, reaches its group through the envoy's owner, and lazily creates a
 * TDMSDataElement for its value. Validation, deletion, renaming and export all work on the item's
 * file through the shared data IO provider. DeleteAsync deletes from the file on a background
 * thread and removes the item from the project on the UI thread inside a transaction. If the group
 * has no children left afterwards, the group is deleted too.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace NationalInstruments.DataManagement.SourceModel
{
    public class TDMSDataProjectItemInfo : TDMSBaseProjectItemInfo
    {
        private IDataElement? _dataElement;
        private bool _isRecording;

        /// <summary>
        /// The envoy's owner is the group's envoy, which supplies the group item info. The getter
        /// throws once the associated envoy is gone.
        /// </summary>
        public TDMSGroupProjectItemInfo GroupInfo
        {
            get
            {
                if (AssociatedEnvoy is null)
                {
                    Log.ReportErrorInternal(0x561F25BC, "Trying to access the GroupInfo of this DataItem failed because the associated envoy is no longer valid");
                    throw new InvalidOperationException();
                }
                using (_ = AssociatedEnvoy.AcquireModelReadLock())
                {
                    return ((Envoy)AssociatedEnvoy.Owner).GetDataPaneGroupItemInfo();
                }
            }
        }

        public override TDMSRootProjectItemInfo RootInfo => GroupInfo.RootInfo;

        /// <summary>
        /// Short-circuits in order: path, data type, file contents, then the element's own
        /// validity. The element is therefore created only when the earlier checks pass.
        /// </summary>
        public override bool IsValid => IsTDMSFilePathValid() && IsDataTypeValid() && IsGroupAndChannelValid() && DataElement.IsValidValue;

        private bool IsGroupAndChannelValid()
        {
            if (IsRecording)
            {
                //This file is currently being written to, we cannot actually validate it to get accurate information.
                //Otherwise we'll end up closing/opening the file while we are recording the data
                return true;
            }

            using (var session = DataIOProvider.NewSession(FilePath))
            {
                var groups = DataIOProvider.GetGroups(session).ToList();
                // The file must contain exactly one group, matching this group's name, and that
                // group must contain DataName. A file with groups A and B fails even if one of
                // them matches.
                if (groups.Count != 1 || !groups.First().Equals(GroupInfo.GroupName))
                {
                    return false;
                }
                var channelNames = DataIOProvider.GetDataItems(session, GroupInfo.GroupName).ToList();
                return channelNames.Contains(DataName);
            }
        }

        public DataTypes.ValriTor DataType => Definition.DataType;

        public string DataName => Definition.DataName;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public override IDataElement DataElement => _dataElement ?? (_dataElement = new TDMSDataElement(AssociatedEnvoy!));

        /// <summary>
        /// Defers to the element, whose busy state comes from its range data.
        /// </summary>
        internal override bool IsBusy => DataElement.As<TDMSDataElement>().IsBusy;

        /// <summary>
        /// Modification is also blocked while the owning group is busy.
        /// </summary>
        protected override bool CanModify => base.CanModify && !GroupInfo.IsBusy;

        private TDMSDataProjectItemDefinition Definition => AssociatedEnvoy!.ReferenceDefinition.As<TDMSDataProjectItemDefinition>();

        protected override void NotifyDefinitionPropertyChanged(string propertyName)
        {
            // Only DataName changes raise the display-name notification, which TDMSDataElement
            // then raises again as a Name change.
            if (propertyName == nameof(TDMSDataProjectItemDefinition.DataName))
            {
                OnPropertyChanged(DisplayNamePropertyName);
            }
        }

        public override PlatformImage Icon => StockDiagramUIResources.GetSmallWideImage(DataType);

        public override string DisplayName => DataName;

        public override string? SubName => null;

        public override bool IsRecording
        {
            get => _isRecording;
            set
            {
                // Notifies only on an actual change.
                if (_isRecording != value)
                {
                    _isRecording = value;
                    OnIsRecordingPropertyChanged();
                }
            }
        }

        public override async Task DeleteAsync()
        {
            await Host.ContinueOnUI(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "DeleteAsync");
            _ = RootInfo;
            // Captured before the item leaves the project. The empty-group check at the end uses
            // this reference instead of resolving the group again.
            var groupInfo = GroupInfo;
            await Host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "DeleteAsync");
            // The file change runs on a background thread. The UI thread is resumed before the
            // transactional project removal.
            DeleteDataFromTDMSFile();
            await Host.ContinueOnUI(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "DeleteAsync");
            RemoveDataFromProject();
            await DeleteGroupIfEmptyAsync(groupInfo);
        }

        private void DeleteDataFromTDMSFile()
        {
            // If the file is gone, there is nothing to delete in it, and the project entry is
            // still removed.
            if (LongPathFile.Exists(FilePath))
            {
                DataIOProvider.DeleteData(FilePath, GroupInfo.GroupName, DataName);
            }
        }

        private void RemoveDataFromProject()
        {
            using (var transaction = AssociatedEnvoy!.TransactionManager.BeginTransaction("Delete Data Pane Data Item"))
            {
                DataItemUsageDataLogging.OnProjectItemRemove(this);
                AssociatedEnvoy.RemoveFromProject();
                transaction.CommitAndDiscardUnsafely();
            }
        }

        private async Task DeleteGroupIfEmptyAsync(TDMSGroupProjectItemInfo groupInfo)
        {
            if (!groupInfo.Children.Any())
            {
                await groupInfo.DeleteAsync();
            }
        }

        public override async Task OnRenameAsync(string name)
        {
            // An ordinal comparison, so renaming to the same name does nothing, while a case-only
            // change goes ahead.
            if (name.Equals(DisplayName, StringComparison.Ordinal))
            {
                return;
            }
            // Made unique among the group's children before any file change.
            name = GetUniqueName(name, 0);
            // Do rename on background thread first and then continue with our current depth event handling
            await RenameAsync(name);
            using (var transaction = Definition.TransactionManager.BeginTransaction("Modifying captured data"))
            {
                // The definition is updated only after the file rename has finished. If
                // RenameAsync throws, the definition keeps its old name.
                Definition.DataName = name;
                transaction.CommitAndDiscardUnsafely();
            }
            CommandExtensions.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Recursive suffixing: with "Data" and "Data 1" taken, a base of "Data" yields "Data 2".
        /// The check includes this item's own name.
        /// </summary>
        private string GetUniqueName(string baseName, int currentNumber)
        {
            var name = baseName;
            if (currentNumber > 0)
            {
                name += " " + currentNumber.ToString(CultureInfo.CurrentCulture);
            }
            if (GroupInfo.Children.Any((TDMSDataProjectItemInfo c) => c.DataName.Equals(name)))
            {
                return GetUniqueName(baseName, currentNumber + 1);
            }
            return name;
        }

        private async Task RenameAsync(string name)
        {
            await Host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, "RenameAsync");
            // The group name and path are read once, so the file rename and the range data rename
            // use the same values.
            var groupName = GroupInfo.GroupName;

            // The group name could become stale if someone renames while
            // the file is being moved (even though I'm not sure how).
            var path = FilePath;
            using (var session = DataIOProvider.NewSession(path, FileOpenMode.ReadWrite))
            {
                DataIOProvider.RenameData(session, groupName, DataName, name);
            }
            // Applies the same old and new names to the range data kept for this path and group.
            TDMSRangeData.RenameData(Host, path, groupName, DataName, name);
        }

        public override bool CanExport(IExportData exporter)
        {
            return CanTreatAsData && exporter.CanExport(DataElement);
        }

        public override void ExportToTDMS(string outputPath)
        {
            //Copying from an open file is fine when we are just reading, normally should open with load
            var groupName = GroupInfo.GroupName;
            using var inputSession = DataIOProvider.NewSession(FilePath);
            using (var outputSession = DataIOProvider.NewSession(outputPath, FileOpenMode.Create))
            {
                // Channels are looked up by DisplayName, which is DataName.
                var channels = DataIOProvider.GetChannels(inputSession, groupName, DisplayName);

                //DO NOT CHANGE THIS : Mark this session as copying data where we are overriding the DataName with 
                //the channel name and when resaving the channels we are going to overwrite the DataName with the Channel Name which
                //will make us lose the property for both the input and output session. 
                inputSession.TreatDataNamesAsChannelNames = true;
                outputSession.TreatDataNamesAsChannelNames = true;

                TdmsHelper.CopyChannels(DataIOProvider, inputSession, outputSession, groupName, channels);
            }
        }

        public override async Task ExportAsync(string exportLocation, IExportData exporter, CancellationToken token)
        {
            if (CanTreatAsData)
            {
                await exporter.ExportDataAsync(DataElement, Host, exportLocation, token);
            }
        }

        /// <summary>
        /// Always true, because the DataElement getter creates the element when it is missing.
        /// </summary>
        public override bool CanTreatAsData => DataElement != null;

        public override PrecisionDateTime Timestamp => GroupInfo.Timestamp;

        public override bool CanEditDocument() => true;
    }
}
