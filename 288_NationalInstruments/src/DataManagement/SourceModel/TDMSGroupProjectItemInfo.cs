using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using NationalInstruments.Analysis.Math;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DataManagement.IO;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Tdms;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// This class holds information about each Tdms Group in an expanded Tdms file
    /// in the Exploratory Area of the Data View Pane.
    /// </summary>
    public class TDMSGroupProjectItemInfo : TDMSBaseProjectItemInfo
    {
        #region Nested Types

        /// <summary>
        /// Produces a data element representing all the data in this group.
        /// </summary>
        private sealed class GroupDataElementProducer : IDataElementInfo, IQueryService
        {
            #region Member Variables

            private readonly TDMSGroupProjectItemInfo _tdmsGroupProjectItemInfo;
            private readonly TDMSDataProjectItemInfo _singleChildItemInfo;

            // Cache the data element for this group
            private IDataElement _dataElement;
            /// <summary>
            /// Set once the first element has been built; later calls rebuild only when the
            /// homogeneous type changes, so a group with no usable type keeps returning the cached
            /// null element.
            /// </summary>
            private bool _dataElementEvaluated;
            /// <summary>
            /// True only when an array base type had to be wrapped in a one-field cluster; passed
            /// to the group element as CreateClusteredArray so it builds the matching shape.
            /// </summary>
            private bool _baseTypeClustered;

            private readonly DataElementMetadata _metadata;
            private readonly bool _wrapDataArrayInCluster;

            /// <summary>
            /// Null when not yet calculated.
            /// </summary>
            private bool? _childrenOfSameLength;
            #endregion

            #region Constructor

            /// <summary>
            /// Constructor for the group data element.
            /// </summary>
            public GroupDataElementProducer(TDMSGroupProjectItemInfo tdmsGroupProjectItemInfo, bool wrapArrayInCluster)
            {
                _tdmsGroupProjectItemInfo = tdmsGroupProjectItemInfo;
                _wrapDataArrayInCluster = wrapArrayInCluster;

                // Initially unset
                this.ChildDataType = ValriTor.Unset;

                this._metadata = new DataElementMetadata();
                _metadata.SetTimingMetadata(_tdmsGroupProjectItemInfo.Timestamp);
                _metadata.SetSourceMetadata(_tdmsGroupProjectItemInfo.Source, _tdmsGroupProjectItemInfo.SourceTypeIdentifier);

                // With exactly one channel the group simply stands in for that channel: type, name
                // and data element all come from it, and the type is never re-evaluated
                // afterwards.
                if (_tdmsGroupProjectItemInfo.Children.HasExactly(1))
                {
                    _singleChildItemInfo = _tdmsGroupProjectItemInfo.Children.Single();

                    DataType = _singleChildItemInfo.DataType;
                    this.ChildDataType = _singleChildItemInfo.DataType;
                }
                else
                    TryUpdatingHomogeneousDataType();
            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Returns true only if DataType or ChildDataType actually changed, which is what
            /// forces ProduceDataElement to rebuild its cached element. Heterogeneous, empty or
            /// unset-typed children leave both types as they are.
            /// </summary>
            private bool TryUpdatingHomogeneousDataType()
            {
                bool updatedTypes = false;

                if (AreChildrenHomogeneous)
                {
                    ValriTor baseType = _tdmsGroupProjectItemInfo.Children.First().DataType;

                    // A channel whose type is not yet known gives no basis for a group type, so
                    // the current types are kept until a later call.
                    if (!baseType.IsUnset())
                    {
                        ValriTor oldDataType = DataType;
                        ValriTor oldBaseType = this.ChildDataType;
                        ValriTor newDataType;
                        GetHomogeneousBaseAndChildDataTypes(baseType, out newDataType);

                        if (!Equals(oldDataType, newDataType))
                        {
                            DataType = newDataType;
                            updatedTypes = true;
                        }

                        if (!Equals(oldBaseType, baseType))
                        {
                            this.ChildDataType = baseType;
                            updatedTypes = true;
                        }
                    }
                }

                return updatedTypes;
            }

            /// <summary>
            /// Three shapes, in order: an array of analog waveforms stays as is (channels are
            /// concatenated); equal-length 1-D arrays become one 2-D array, e.g. three channels of
            /// 1000 doubles give a 3 x 1000 table; any other array is optionally wrapped in a
            /// cluster before the outer array is made, so the result is never an array directly of
            /// arrays.
            /// </summary>
            private void GetHomogeneousBaseAndChildDataTypes(ValriTor baseType, out ValriTor newDataType)
            {
                _baseTypeClustered = false;

                if (baseType.IsArray() && baseType.GetElementType().IsAnalogWaveform())
                {
                    // DataType equal to ChildDataType is how ProduceDataElement later recognises
                    // this case and turns on ConcatenateWaveformArrays.
                    newDataType = baseType;
                    return;
                }
                else if (baseType.IsArray() && baseType.GetRank() == 1 && this.AreChildrenEqualLength)
                {
                    // Drops the array level to get the element type, so the 2-D array holds
                    // scalars rather than arrays.
                    var dereferenceType = baseType.GetDereferenceType();
                    newDataType = dereferenceType.MakeArray(2);
                    return;
                }
                else if (baseType.IsArray() && _wrapDataArrayInCluster)
                {
                    var clusterBuilder = baseType.Factory.DefineCluster();
                    clusterBuilder.DefineField(baseType, ClusterFieldExtensions.MakeDefaultFieldName(1));
                    baseType = clusterBuilder.CreateType();
                    _baseTypeClustered = true;
                }

                newDataType = baseType.MakeArray();
            }

            private bool AreChildrenHomogeneous
            {
                get
                {
                    // Homogeneous means exactly one distinct type, so a group with no channels is
                    // not homogeneous and stays Unset.
                    return _tdmsGroupProjectItemInfo.Children.Select(child => child.DataType)
                        .Distinct()
                        .HasExactly(1);
                }
            }

            private bool AreChildrenEqualLength
            {
                get
                {
                    // While recording, lengths keep growing, so the 2-D table shape is never
                    // offered and the answer is not cached.
                    if (_tdmsGroupProjectItemInfo.IsRecording)
                        return false;

                    // Cached after the first file read; it is only cleared when the producer is
                    // replaced through ChildrenChanged.
                    if (!this._childrenOfSameLength.HasValue)
                        this._childrenOfSameLength = AreChannelLengthsEqual();

                    return this._childrenOfSameLength.Value;
                }
            }

            private bool AreChannelLengthsEqual()
            {
                // Any read failure (no access, IO error or library error) counts as unequal
                // lengths, so the group falls back to the cluster-wrapped shape instead of
                // throwing.
                try
                {
                    var dataIOProvider = _tdmsGroupProjectItemInfo.Host.GetSharedExportedValue<DataIOHelper>().DefaultIOProvider;
                    using (var session = dataIOProvider.NewSession(_tdmsGroupProjectItemInfo.FilePath, FileOpenMode.Read, null))
                    {
                        ulong? testLength = null;

                        foreach (TDMSDataProjectItemInfo child in _tdmsGroupProjectItemInfo.Children)
                        {
                            // All children must be TDMS arrays type (not cluster) to extend one of them to a 2D table.
                            // If one of the children has a cluster type, it cannot be part the a cluster array.
                            if (!child.DataType.IsArray() || child.DataType.IsOrContainsCluster())
                                return false;

                            var length = GetArrayChannelLength(dataIOProvider, session, child);

                            // Not an array, not equal length
                            if (!length.HasValue)
                                return false;

                            // The first channel sets the reference length; any later difference
                            // fails the whole group.
                            if (testLength == null)
                                testLength = length;
                            else if (!Equals(testLength, length))
                                return false;
                        }
                    }
                }
                catch (Exception ex) when (ex is UnauthorizedAccessException || ex is IOException || ex is NIErrorException)
                {
                    return false;
                }

                return true;
            }

            private ulong? GetArrayChannelLength(IDataIOProvider dataIOProvider, IDataIOSession session, TDMSDataProjectItemInfo child)
            {
                return dataIOProvider.GetValueProperty<ulong>(session, _tdmsGroupProjectItemInfo.GroupName, child.DataName,
                    TdmsHelper.ChannelLengthProperty);
            }
            #endregion

            #region Internal Interface Implementation

            /// <summary>
            /// Utility method for creating a data element representing all channel data in this group. In the case
            /// where the channel is 1-dimensional data that is all the same length, it will present a 2-d collection
            /// representing the composed channels. This method will produce Unset data element in cases where there
            /// is zero or more than one child and all of the channels do not have the same arrangement/shape/layout.
            /// In these three cases (0 children, more than 1 child and heterogeneous, or more than one child and the
            /// data type changed), it is necessary to call this method again to produce the new state.
            /// </summary>
            /// <returns></returns>
            public IDataElement ProduceDataElement()
            {
                // Don't do anything if it's already been evaluated and we aren't forcing the type to be
                // a new one.
                if (_dataElementEvaluated && !IsDataTypeChanged())
                    return _dataElement;
                // Marked before building so a group whose type stays Unset does not retry until
                // the type changes.
                _dataElementEvaluated = true;

                // A single channel reuses the channel's own element; with no usable type the
                // element stays null.
                if (_singleChildItemInfo != null)
                    _dataElement = _singleChildItemInfo.DataElement;
                else if (this.DataType != ValriTor.Unset)
                {
                    _dataElement =
                        new TDMSGroupDataElement(_tdmsGroupProjectItemInfo, DataType, _metadata)
                        {
                            ConcatenateWaveformArrays = DataType.Equals(this.ChildDataType),
                            CreateClusteredArray = _baseTypeClustered
                        };
                }

                return _dataElement;
            }

            private bool IsDataTypeChanged() => _singleChildItemInfo == null && TryUpdatingHomogeneousDataType();

            /// <summary>
            /// Gets the data type for the group.
            /// </summary>
            public ValriTor DataType { get; private set; }

            /// <summary>
            /// Gets the the data type for each individual channel
            /// </summary>
            public ValriTor ChildDataType { get; private set; }

            /// <summary>
            /// Gets whether the group will produce a data element with data.
            /// </summary>
            public bool IsData => !DataType.IsUnset();

            /// <summary>
            /// Gets the name of the group, or the name of the single channel when the group holds only one.
            /// </summary>
            public string Name
            {
                get
                {
                    return _singleChildItemInfo == null ? _tdmsGroupProjectItemInfo.GroupName : _singleChildItemInfo.DataName;
                }
            }

            #endregion

            #region IQueryService

            public QueryResult<T> QueryService<T>() where T : class
            {
                // The producer answers for itself when it implements T, then the timing and source
                // metadata are appended so queries also reach them.
                var result = new QueryResult<T>(this as T);

                if (this._metadata != null)
                    result = result.AppendedWith(this._metadata.QueryService<T>());

                return result;
            }

            #endregion
        }

        #endregion

        #region Member Variables

        private bool _isRecording;
        private GroupDataElementProducer _dataElementProducer;
        private GroupDataElementProducer _unwrappedDataElementProducer;
        #endregion

        #region Public and Internal Properties

        /// <summary>
        /// Gets the name of the Group this info is representing
        /// </summary>
        public string GroupName => Definition.GroupName;

        /// <summary>
        /// This property loads information regarding the source data of the envoy persistently.
        /// </summary>
        public string Source => Definition.Source;

        /// <summary>
        /// This property loads information regarding the source type of the envoy persistently.
        /// </summary>
        public string SourceTypeIdentifier => Definition.SourceTypeIdentifier;

        /// <summary>
        /// The TdmsProjectItem this group is contained within
        /// </summary>
        public override TDMSRootProjectItemInfo RootInfo
        {
            get
            {
                // The owner lookup walks the model, so it is done under the envoy's model read
                // lock.
                using (AssociatedEnvoy.AcquireModelReadLock())
                    return ((Envoy)AssociatedEnvoy.Owner).GetDataPaneRootItemInfo();
            }
        }

        /// <summary>
        /// This property determines if the group project item info is valid
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Short-circuit order keeps the file-opening checks first; the data element is
                // only built and checked when the group actually has a data type.
                return IsTDMSFilePathValid() && IsDataTypeValid() && IsGroupNameValid() && Children.All(child => child.IsValid) && (DataElementProducer.DataType == ValriTor.Unset || DataElement.IsValidValue);
            }
        }

        internal bool IsGroupNameValid()
        {
            // While recording the file is still being written, so it is not opened to check the
            // group name.
            if (this.IsRecording)
                return true;

            using (var dataIOSession = DataIOProvider.NewSession(FilePath, FileOpenMode.Read))
            {
                var groups = DataIOProvider.GetGroups(dataIOSession).ToList();
                // Valid only when the file holds exactly one group and it is this one; any extra
                // group makes the item invalid.
                return groups.Count == 1 && groups.First().Equals(GroupName);
            }
        }

        /// <summary>
        /// A child which tells the data type of the data element in this group at any given time.
        /// </summary>
        public IEnumerable<TDMSDataProjectItemInfo> Children => AssociatedEnvoy.Envoys.Select(t => t.GetDataPaneDataItemInfo());

        private TDMSGroupProjectItemDefinition Definition => (TDMSGroupProjectItemDefinition) AssociatedEnvoy.ReferenceDefinition;

        #endregion

        #region Public Interface Implementation

        /// <summary>
        /// Get an icon for the envoy
        /// </summary>
        /// <returns>NationalInstruments.Core.PlatformImage which is the type of the icon for this item</returns>
        public override PlatformImage Icon => ResourceHelpers.LoadImage(typeof(TDMSGroupProjectItemInfo), "Resources/Data_16x16.xml");

        /// <summary>
        /// Get the DispalyName
        /// </summary>
        /// <returns></returns>
        public override string DisplayName => this.GroupName;

        /// <summary>
        /// Get the SubName. This will return the local time stamp of this group.
        /// </summary>
        /// <returns></returns>
        public override string SubName
        {
            get
            {
                return this.Timestamp.ToLocalTime().ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the group is being recorded.
        /// </summary>
        public override bool IsRecording
        {
            get
            {
                return _isRecording;
            }
            set
            {
                if (_isRecording != value)
                {
                    _isRecording = value;
                    foreach (var child in Children)
                    {
                        child.IsRecording = _isRecording;
                    }

                    OnIsRecordingPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Deletes the source model element associated with the Data Pane Info Item.
        /// It will also check if there are task owners and handle clean up.
        /// </summary>
        /// <remarks>Tdms Group items can only be deleted when no children are busy.</remarks>
        public override async Task DeleteAsync()
        {
            // RootInfo takes the model lock, so it is read on the UI thread before switching away;
            // the file delete then runs on a background thread and the project change back on the
            // UI thread.
            await AssociatedEnvoy.Host.ContinueOnUI("DeleteAsync");

            var rootProjectItemInfo = RootInfo;

            await this.Host.ContinueOnBackground("DeleteAsync");

            this.DeleteBackingFiles();

            await AssociatedEnvoy.Host.ContinueOnUI("DeleteAsync");
            RemoveGroupFromProject();

            // Set after removal so the root is marked modified even though this item is gone.
            rootProjectItemInfo.IsDirty = true;
        }

        /// <summary>
        /// Deletes the backing Tdms file.
        /// </summary>
        private void DeleteBackingFiles()
        {
            TdmsFileManagement.DeleteTDMSFileAndAllAssociatedFiles(this.FilePath);
        }

        /// <summary>
        /// Removes this group from its parent project.
        /// </summary>
        private void RemoveGroupFromProject()
        {
            using (var transaction = AssociatedEnvoy.TransactionManager.BeginTransaction("Delete Data Pane Group Item", TransactionPurpose.DestructiveChange))
            {
                DataItemUsageDataLogging.OnProjectItemRemove(this);
                AssociatedEnvoy.RemoveFromProject();
                transaction.CommitAndDiscardUnsafely();
            }
        }

        /// <summary>
        /// Set the name of the group.
        /// </summary>
        /// <param name="name"></param>
        public override async Task OnRenameAsync(string name)
        {
            // Ordinal comparison: a change only in letter case still renames the file contents.
            if (name.Equals(DisplayName, StringComparison.Ordinal))
                return;

            // The file is renamed before the definition so a failed file rename leaves the project
            // name unchanged.
            await this.RenameAsync(name);

            using (var transaction = Definition.TransactionManager.BeginTransaction("Modifying captured data", TransactionPurpose.DestructiveChange))
            {
                Definition.GroupName = name;
                transaction.CommitAndDiscardUnsafely();
            }

            CommandExtensions.InvalidateRequerySuggested();
        }

        protected override void NotifyDefinitionPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(TDMSGroupProjectItemDefinition.GroupName))
                this.OnPropertyChanged(DisplayNamePropertyName);
        }

        /// <summary>
        /// Renames the group in the Tdms file.
        /// </summary>
        /// <remarks>May cause expensive re-writing of Tdms files</remarks>
        private async Task RenameAsync(string name)
        {
            await this.Host.ContinueOnBackground("RenameAsync");

            var originalName = this.GroupName;
            var targetFilePath = this.FilePath;

            using (var session = this.DataIOProvider.NewSession(targetFilePath, FileOpenMode.Open))
            {
                this.DataIOProvider.RenameGroup(session, originalName, name);
            }

            // Keeps the stored range data keyed by the new group name in the same file.
            TDMSRangeData.RenameGroup(this.Host, targetFilePath, originalName, name);
        }

        /// <summary>
        /// Tests whether this item can be exported.
        /// </summary>
        public override bool CanExport(IExportData exporter)
        {
            IDataElement dataElement;
            if (CanTreatAsData)
            {
                dataElement = DataElement;
            }
            else
            {
                // We want to create a plugin for exporting a non-data group
                IDataElement nonValueGroupElement = new NonValueGroupDataElement(this);
                dataElement = nonValueGroupElement;
            }

            return exporter.CanExport(dataElement);
        }

        /// <summary>
        /// Exports the item as a TDMS file
        /// </summary>
        public override async Task ExportAsync(string exportLocation, IExportData exporter, CancellationToken token)
        {
            IDataElement dataElement;
            if (CanTreatAsData)
            {
                dataElement = DataElement;
            }
            else
            {
                // We want to create a plugin for exporting a non-data group
                IDataElement nonValueGroupElement = new NonValueGroupDataElement(this);
                dataElement = nonValueGroupElement;
            }

            await exporter.ExportDataAsync(dataElement, this.Host, exportLocation, token);
        }

        /// <summary>
        /// Export the group to a Tdms file
        /// </summary>
        /// <param name="outputPath">Full path where the data will be exported.</param>
        public override void ExportToTDMS(string outputPath)
        {
            // An empty group exports nothing; otherwise the whole file of the first channel is
            // copied, overwriting any existing file at the target path.
            if (Children.Any())
                CopyTDMSFile(Children.First().FilePath, outputPath);
        }
        /// <summary>
        /// Copy the file to the provided location
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="outputPath"></param>
        private void CopyTDMSFile(string sourcePath, string outputPath)
        {
            if (!String.IsNullOrEmpty(outputPath))
                NationalInstruments.Core.IO.LongPathFile.Copy(sourcePath, outputPath, true);
        }

        /// <summary>
        /// Tests whether this item can be edited
        /// </summary>
        /// <remarks>
        /// whether it can be edited in a data viewer.
        /// </remarks>
        public override bool CanEditDocument() => this.CanTreatAsData;

        /// <summary>
        /// The dataelement producer for this group.
        /// </summary>
        private GroupDataElementProducer DataElementProducer
        {
            get
            {
                // Built lazily and kept until ChildrenChanged discards it, since building may read
                // the file to compare channel lengths.
                _dataElementProducer = _dataElementProducer ?? new GroupDataElementProducer(this, true);
                return _dataElementProducer;
            }
        }

        /// <summary>
        /// The data element producer for this group that does not wrap any multidimensional data in cluster.
        /// </summary>
        private GroupDataElementProducer UnwrappedDataElementProducer
        {
            get
            {
                _unwrappedDataElementProducer = _unwrappedDataElementProducer ?? new GroupDataElementProducer(this, false);
                return _unwrappedDataElementProducer;
            }
        }

        /// <summary>
        /// Dropping both producers forces types, lengths and cached elements to be recomputed for
        /// the new set of channels.
        /// </summary>
        protected override void ChildrenChanged()
        {
            base.ChildrenChanged();
            _dataElementProducer = null;
            _unwrappedDataElementProducer = null;
        }

        /// <summary>
        /// Gets a value which determines if the DataElement for this item is data.
        /// </summary>
        public override bool CanTreatAsData => this.DataElementProducer.IsData;

        /// <summary>
        /// The data type this item is going to return. This will always be unset for non-data.
        /// </summary>
        public override ValriTor DataTypeForIconColor => this.DataElementProducer.ChildDataType;

        /// <summary>
        /// Gets whether a recording icon is shown for this item.
        /// </summary>
        public override bool ShowRecordingIcon => true;

        #endregion

        #region ILongRunningOwner

        public override PrecisionDateTime Timestamp => Definition.Timestamp;

        /// <summary>
        /// Get the data element for this group
        /// </summary>
        public override IDataElement DataElement => this.DataElementProducer.ProduceDataElement();

        /// <summary>
        /// Only a combined group element can report busy; a single-channel or null element counts
        /// as not busy.
        /// </summary>
        internal override bool IsBusy => (DataElement as TDMSGroupDataElement)?.IsBusy ?? false;

        /// <summary>
        /// Any busy channel blocks modifying the group, matching the rule that groups are deleted
        /// only when no child is busy.
        /// </summary>
        protected override bool CanModify => base.CanModify && !Children.Any(info => info.IsBusy);

        #endregion

        #region DataElement

        /// <summary>
        /// Gets the data element corresponding to the group without wrapping digital data in a cluster
        /// </summary>
        public IDataElement OriginalDataElement => this.UnwrappedDataElementProducer.ProduceDataElement();

        #endregion
    }
}
