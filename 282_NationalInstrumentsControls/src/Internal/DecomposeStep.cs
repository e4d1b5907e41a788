/*
 * Splits one incoming value into a flat set of leaf buffers, one per plot output, and republishes
 * them as a single pipeline data set. The constructor walks the initial value once in pre-order
 * and records one descriptor helper per visited buffer, null for leaves, along with the output
 * types and the expected leaf count. Invoke and observed value changes walk later buffers in the
 * same pre-order, pairing each buffer with the helper at the same position. PreparePublishData
 * then checks that the result has the recorded shape, fills extra outputs and expands short
 * buffers. The root helper's change handler feeds updates back to the data processor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Restricted;
using LocalizationHelpers = NationalInstruments.Controls.Internal.LocalizationHelpers;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The initial buffers are owned by this step until they are disposed, which happens at the
    /// latest on the first Invoke or on MonitorEmptyDynamicData; after that every decomposition
    /// works from received data.
    /// </summary>
    internal sealed class DecomposeStep : IPipelineStep, IIndicateDisposed
    {
        /// <summary>
        /// Shared result for GetInitialValueDataTypes when the root value has no decompose helper,
        /// so no dimension types exist.
        /// </summary>
        private static readonly ReadOnlyCollection<Type> _emptyTypes = Array.AsReadOnly(Type.EmptyTypes);
        /// <summary>
        /// Name of the trait that tags each decomposing helper, and the children it produced, with
        /// that helper's 1-based position in DecomposeHelpers.
        /// </summary>
        private static readonly string _level = LocalizationHelpers.NotLocalized("Level");

        /// <summary>
        /// Number of leaf outputs found in the initial value; outputs added later through AddSource
        /// come after these and get fallback data.
        /// </summary>
        private readonly int _expectedDecomposeCount;
        private readonly IDataProcessor _dataProcessor;
        private readonly List<OutputInfo> _outputInfo;
        /// <summary>
        /// Shared with InitializeInfo during construction, so the leaf types it records land
        /// directly in this list and in OutputDataTypes.
        /// </summary>
        private readonly List<Type> _outputDataTypes;
        private readonly Dispatchable.Event<ObservedValueChangedEventArgs> _onObservedValueChanged;
        private PipelineContractCollection _contracts;
        private ExtendedPropertyDictionary _metadata;
        /// <summary>
        /// Every buffer visited in the initial pre-order walk, root first, so its positions line up
        /// with DecomposeHelpers; replaced by an empty array once disposed.
        /// </summary>
        private IList<IBuffer> _initialBuffers;
        /// <summary>
        /// Registration token filled in by RegisterValueChangedHandler and passed back by reference
        /// to unregister.
        /// </summary>
        private object _observer;

        public DecomposeStep(int index, object value, Trait decomposeOption, IDataProcessor dataProcessor)
        {
            dataProcessor.GuardParam("dataProcessor").NotNull();
            value.GuardParam("value").NotNull();

            Index = index;
            DecomposeOption = decomposeOption;
            _dataProcessor = dataProcessor;
            // Updates that arrive off the dispatcher thread first go through
            // OnObservedValueChangedOffDispatcherThread, then reach OnObservedValueChanged on the
            // dispatcher.
            _onObservedValueChanged = Dispatchable.CreateEvent<ObservedValueChangedEventArgs>(Dispatchable.ToDispatchTarget(this, _dataProcessor.Dispatcher),
                                                  OnObservedValueChanged,
                                                  OnObservedValueChangedOffDispatcherThread);

            _outputInfo = new List<OutputInfo>();
            _outputDataTypes = new List<Type>();
            OutputDataTypes = _outputDataTypes.ToReadOnlyCollection();

            // A negative index lets the decompose helpers accept mixed element types.
            InitializeInfo info = new InitializeInfo(index < 0, DecomposeOption, _outputDataTypes);
            IBuffer buffer = value.GetBuffer();
            // Pre-order walk that fills info with helpers, leaf types and index data counts while
            // collecting all visited buffers.
            _initialBuffers = RetrieveBuffers(buffer, info, InitializeOutputsAndDecomposeHelpers);
            ContainsMixedData = info.MixedData;
            IndexDataCount = info.IndexDataCount;
            DecomposeHelpers = info.DecomposeHelpers;
            // Creates one OutputInfo per leaf type with no source or args, so these outputs must
            // always be supplied by decomposition rather than by fallback data.
            _expectedDecomposeCount = info.CreateOutputInfo(this);
            DimensionDataTypes = info.GetInitialValueDataTypes(value);

            // Only the root helper is observed; if the root is a leaf, nothing is registered.
            StartObservingValues(DecomposeHelpers[0], buffer);
        }

        #region IPipelineStep Members

        public bool IsDisposed { get; private set; }

        public int Index { get; }

        public bool ContainsMixedData { get; }

        public int IndexDataCount { get; }

        public Trait DecomposeOption { get; }

        public ReadOnlyCollection<IDescriptorHelper> DecomposeHelpers { get; }

        public ReadOnlyCollection<Type> DimensionDataTypes { get; }

        public ReadOnlyCollection<Type> OutputDataTypes { get; }

        public PipelineContractCollection Contracts
        {
            get
            {
                if (_contracts == null)
                {
                    // Built lazily with one input and one output per OutputInfo; AddOutputInfoCore
                    // clears it so the output count stays current.
                    _contracts = PipelineContractCollection.ForSingleContract(new PipelineContract(1, _outputInfo.Count), false);
                }
                return _contracts;
            }
        }
        /// <summary>
        /// Uses the indexed overload, so each initial buffer is checked against the helper recorded
        /// at the same pre-order position.
        /// </summary>
        public bool HasEmptyDynamicData()
        {
            return _initialBuffers
                .Where(HasEmptyDynamicData)
                .Any();
        }

        /// <summary>
        /// A buffer whose type has a descriptor never counts as empty here; otherwise a zero-size
        /// buffer counts as empty, and so does a leaf whose items are all null.
        /// </summary>
        private bool HasEmptyDynamicData(IBuffer buffer, int index)
        {
            if (DescriptorHelper.HasDescriptor(buffer.DataType))
            {
                return false;
            }

            if (buffer.Size == 0)
            {
                return true;
            }

            if (DecomposeHelpers[index] == null)
            {
                // Test if the contained objects are null instead of testing the type here.
                return buffer.AssertType<IEnumerable>()
                    .Cast<object>()
                    .All(item => item == null);
            }
            return false;
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Purpose of method is to create object.")]
        public IIndicateDisposed MonitorEmptyDynamicData()
        {
            // Only the root buffer is watched, and only when it has a helper; otherwise the result
            // is null.
            IDescriptorHelper helper = DecomposeHelpers[0];
            EmptyDynamicDataObserver result = (_initialBuffers.Count > 0) && (helper != null)
                ? new EmptyDynamicDataObserver(_dataProcessor, helper, _initialBuffers[0])
                : null;
            // Disposing here means later Invoke calls can no longer reuse the initial
            // decomposition.
            DisposeInitialBuffers();
            return result;
        }

        public int AddSource(Type dataType, DataDimensionSource source, DataDimensionArgs args)
        {
            dataType.GuardParam("dataType").NotNull();
            source.GuardParam("source").NotNull();
            args.GuardParam("args").NotNull();

            // Adds to the same list that backs OutputDataTypes, so the new type becomes visible
            // there at once.
            _outputDataTypes.Add(dataType);
            return AddOutputInfoCore(dataType, source, args);
        }

        public BufferCollection GetInitialBuffers()
        {
            return BufferLifetimeOperations.BuffersOnly
                .GetReadableBuffers(_initialBuffers, null);
        }

        public TraitSet GetInitialTraits(int bufferIndex)
        {
            return _initialBuffers.ElementAtOrDefault(bufferIndex)
                ?.Traits;
        }

        /// <summary>
        /// Maps a leaf output index to its position in the pre-order buffer list by skipping every
        /// position that holds a decomposing helper. With helpers [H, null, null], output 0 skips
        /// position 0 and returns 1, and output 1 returns 2. The loop bound grows as
        /// expectedHelperIndex grows, so later helpers are also counted.
        /// </summary>
        public int GetBufferIndex(int outputIndex)
        {
            int expectedHelperIndex = outputIndex;
            for (int i = 0; (i <= expectedHelperIndex) && (i < DecomposeHelpers.Count); i++)
            {
                if (DecomposeHelpers[i] != null)
                {
                    expectedHelperIndex++;
                }
            }
            return expectedHelperIndex;
        }

        public void Invoke(PipelineDataSet data)
        {
            IBuffer buffer = data.Extract(0).GetBuffer();
            // If the incoming value equals the initial root and no initial buffer has been
            // disposed, the new buffer is dropped and the initial root is reused, so
            // DecomposeReceivedData takes the already decomposed children from _initialBuffers
            // instead of decomposing again. Any mismatch releases the initial buffers for good.
            if (_initialBuffers.Count > 0)
            {
                IBuffer initialSet = _initialBuffers[0];
                if (!_initialBuffers.Any(b => b.IsDisposed) &&
                    buffer.SequenceEqual(initialSet))
                {
                    buffer.Dispose();
                    buffer = initialSet;
                }
                else
                {
                    DisposeInitialBuffers();
                }
            }

            DecomposeInfo info = new DecomposeInfo(_outputInfo.Count, null);
            // VisitBuffers disposes every visited buffer afterward; only the readable leaf buffers
            // stored in PublishData are kept.
            VisitBuffers(buffer, info, DecomposeReceivedData);
            DisposeInitialBuffers();

            if (PreparePublishData(info))
            {
                info.Publish(data);
            }
            else
            {
                // A mismatched shape or type abandons the whole data set; PreparePublishData has
                // already told the processor that the data type changed.
                data.AbandonAndDispose(PlotData.InvalidRelativeData);
            }
        }

        public void Dispose()
        {
            // Order matters little here, but observation must stop so change events no longer call
            // into a disposed step.
            DisposeInitialBuffers();
            StopObservingValues();
            IsDisposed = true;
        }

        #endregion

        public void StopObservingValues()
        {
            IDescriptorHelper helper = DecomposeHelpers[0];
            if ((helper != null) && (_observer != null))
            {
                Log.Verbose(_dataProcessor.LogCategory,
                    "Unregistering from change events on observer {0} for plot {1}.",
                    _observer, Index);
                // Passing _observer by reference lets the helper update or clear the registration
                // token.
                helper.UnregisterValueChangedHandler(_onObservedValueChanged.Invoke, ref _observer);
            }
        }

        private void DisposeInitialBuffers()
        {
            if (_initialBuffers.Count > 0)
            {
                _initialBuffers.DisposeAll();
                // Replacing the list with an empty array makes later calls no-ops and turns the
                // Count > 0 checks elsewhere into the "no initial data" case.
                _initialBuffers = Default<IBuffer>.EmptyArray;
            }
        }

        private int AddOutputInfoCore(Type dataType, DataDimensionSource source, DataDimensionArgs args)
        {
            // The index is the position in _outputInfo, which matches the slot in PublishData that
            // this output fills.
            OutputInfo info = new OutputInfo(dataType, _outputInfo.Count, source, args);
            _outputInfo.Add(info);
            _contracts = null;
            return info.Index;
        }

        private void StartObservingValues(IDescriptorHelper helper, IBuffer buffer)
        {
            // Registration may fail, in which case nothing is logged and _observer keeps whatever
            // value the helper left in it.
            if ((helper != null) &&
                helper.RegisterValueChangedHandler(buffer, DecomposeOption, _onObservedValueChanged.Invoke, ref _observer))
            {
                Log.Verbose(_dataProcessor.LogCategory, "Registered for change events with observer {0} on data source for plot {1}: {2}", _observer, Index, buffer.AssertType<IEnumerable>().Format());
            }
        }

        private bool PreparePublishData(DecomposeInfo info)
        {
            // The data is rejected when the walk ran past the known helpers or hit a type-changed
            // marker, when the number of decomposed leaves differs from the initial count, or when
            // any leaf's type differs from its OutputInfo type.
            if ((info.ChangedDataCount != 0) ||
                (info.PublishData.Count != _expectedDecomposeCount) ||
                !info.HasExpectedPublishDataTypes(_outputInfo))
            {
                info.PublishData.DisposeAll();
                _dataProcessor.OnProcessedDataTypeChange();
                return false;
            }

            // Fill missing decompositions with placeholder data.
            while (info.OutputIndex < _outputInfo.Count)
            {
                OutputInfo output = _outputInfo[info.OutputIndex];
                info.OutputIndex++;
                IBuffer fillerData = output.GetFallbackData(info.Size);
                info.SetPublishData(output.Index, fillerData);
            }

            NamedValueTrait indexTrait = new NamedValueTrait("Index", Index);
            // Every published buffer is tagged with this step's Index. Each buffer except the last
            // that is shorter than info.Size, the size of the last leaf visited, is replaced by
            // its expansion against the next buffer. For example, with sizes [1, 5] and Size 5,
            // buffer 0 becomes data.Expand(buffer 1), and the original is disposed by the using
            // block.
            for (int i = 0; i < info.OutputIndex; i++)
            {
                IBuffer data = info.PublishData[i];
                data.Traits.Add(indexTrait);
                if ((i < (info.OutputIndex - 1)) && (data.Size < info.Size))
                {
                    IBuffer expanded;
                    using (data)
                    {
                        int j = i + 1;
                        IBuffer next = info.PublishData[j];
                        expanded = data.Expand(next);
                    }
                    info.SetPublishData(i, expanded);
                }
            }

            // Metadata is kept so an empty change notification can resend it.
            _metadata = info.Metadata;
            _dataProcessor.UpdateMetadata(Index, _metadata);
            return true;
        }

        /// <summary>
        /// Runs before dispatch, so the first buffer carries its data source when
        /// OnObservedValueChanged reads it on the dispatcher thread.
        /// </summary>
        private void OnObservedValueChangedOffDispatcherThread(object sender, ObservedValueChangedEventArgs e)
        {
            Log.Verbose(_dataProcessor.LogCategory, "Received value update for plot {0} on non-UI thread.", Index);
            if (e.Buffers.Count > 0)
            {
                // Annotate the first buffer with the data source observed by the sender.
                object observedDataSource = DecomposeHelpers[0].GetObservedDataSource(sender);
                e.Buffers[0].Traits.Add(new NamedValueTrait(BufferExtensions.ObservedDataSource, observedDataSource));
            }
        }

        private void OnObservedValueChanged(object sender, ObservedValueChangedEventArgs e)
        {
            Log.Verbose(_dataProcessor.LogCategory, "Received value update for plot {0} from observer {1}.", Index, sender);

            // Updates that arrive while the processor is already processing on the UI thread are
            // dropped, and their buffers are disposed, not queued.
            if (_dataProcessor.IsProcessingDataOnUIThread)
            {
                Log.Verbose(_dataProcessor.LogCategory, "Ignoring value update for plot {0} received during data processing.", Index);
                e.Buffers.DisposeAll();
                return;
            }

            // An update with no buffers only resends the last known metadata.
            if (e.Buffers.Count == 0)
            {
                _dataProcessor.UpdateMetadata(Index, _metadata);
                return;
            }

            Log.Verbose(_dataProcessor.LogCategory, "Processing value update for plot {0}.", Index);

            IDescriptorHelper helper = DecomposeHelpers[0];
            // Uses the source trait added off the dispatcher thread if present; otherwise it asks
            // the root helper for the source now.
            NamedValueTrait observedDataSource = e.Buffers[0].Traits.GetNamedTrait(
                       TraitScope.BufferScope,
                       BufferExtensions.ObservedDataSource)
                   ?? new NamedValueTrait(BufferExtensions.ObservedDataSource, helper.GetObservedDataSource(sender));

            // Starting at helper 1 means the event buffers are paired with helpers after the root.
            // That skips the root re-registration in DecomposeReceivedData and tells the helpers
            // they are not decomposing the root.
            DecomposeInfo info = new DecomposeInfo(_outputInfo.Count, observedDataSource)
            {
                HelperIndex = 1
            }; // 0 : initial value, 1: sender of ValueUpdated event
            foreach (IBuffer buffer in e.Buffers)
            {
                VisitBuffers(buffer, info, DecomposeReceivedData);
            }

            if (PreparePublishData(info))
            {
                _dataProcessor.ReceiveDecomposedObservedData(this, info.PublishData);
            }
        }

        /// <summary>
        /// Initialization callback for RetrieveBuffers. A buffer with a usable helper is split, and
        /// the helper and its children share one Level trait so Invoke can later find those
        /// children among the initial buffers. Any other buffer is a leaf that adds one output type
        /// and, if it carries an IndexBufferTrait, raises IndexDataCount.
        /// </summary>
        private static IList<IBuffer> InitializeOutputsAndDecomposeHelpers(IBuffer buffer, InitializeInfo info)
        {
            var helper = DescriptorHelper.GetHelper(buffer);
            IList<IBuffer> children;
            if (info.AddDecomposeHelper(helper))
            {
                NamedValueTrait level = new NamedValueTrait(_level, info.DecomposeHelpers.Count);
                helper.Tag = level;
                // The first helper added belongs to the root buffer.
                bool first = info.DecomposeHelpers.Count == 1;
                children = helper.DecomposeValues(buffer, info.DecomposeOption, first, info.AllowMixedTypes);
                foreach (IBuffer child in children)
                {
                    child.Traits.Add(level);
                }
            }
            else
            {
                children = null;
                bool isIndexData = buffer.Traits.GetTraits<IndexBufferTrait>(TraitScope.BufferScope).Any();
                info.AddOutputInfo(buffer.DataType, isIndexData);
            }
            return children;
        }

        /// <summary>
        /// Receive-side counterpart of InitializeOutputsAndDecomposeHelpers, consuming
        /// DecomposeHelpers in the same pre-order. A buffer past the end of the helper list, or one
        /// marked with the type-changed identifier, is counted as changed and not descended into.
        /// </summary>
        private IList<IBuffer> DecomposeReceivedData(IBuffer buffer, DecomposeInfo info)
        {
            if ((info.HelperIndex >= DecomposeHelpers.Count) ||
                ReferenceEquals(buffer.Traits.GetNamedValue(TraitScope.BufferScope, BufferExtensions.InvalidData), DescriptorHelper.TypeChangedIdentifier))
            {
                info.ChangedDataCount++;
                return null;
            }

            IDescriptorHelper helper = DecomposeHelpers[info.HelperIndex++];
            // HelperIndex is 1 right after taking the root helper, so each received root
            // re-registers for change events with that buffer.
            if (info.HelperIndex == 1)
            {
                StartObservingValues(helper, buffer);
            }

            if (info.Metadata == null)
            {
                // The first buffer in pre-order that carries a Metadata trait supplies the
                // metadata for the whole publish.
                info.Metadata = buffer.Traits.GetNamedValue(TraitScope.BufferScope, "Metadata") as ExtendedPropertyDictionary;
            }

            IList<IBuffer> children;
            if (helper == null)
            {
                // Each leaf overwrites Size, so the last leaf visited sets the target size used
                // for expansion.
                info.Size = buffer.Size;
                int index = info.OutputIndex++;
                IBuffer readable = buffer.GetReadable();
                info.SetPublishData(index, readable);
                if (info.ObservedDataSource != null)
                {
                    // This is static data. Annotate it with the observed data source
                    readable.Traits.Add(info.ObservedDataSource);
                }
                children = null;
            }
            else
            {
                // While the initial buffers are still alive, Invoke is reusing the initial root,
                // so the children are the initial buffers tagged with this helper's Level.
                if (_initialBuffers.Count > 0)
                {
                    NamedValueTrait level = helper.Tag.AssertType<NamedValueTrait>();
                    children = _initialBuffers.Where(b => b.Traits.Contains(level)).ToArray();
                }
                else
                {
                    children = helper.DecomposeValues(buffer, DecomposeOption, info.HelperIndex == 1, false);
                }
                // All children of one decomposition are expected to have the size of the first
                // child; any mismatch raises the guard condition.
                for (int i = 1; i < children.Count; i++)
                {
                    IBuffer first = children[0];
                    IBuffer second = children[i];
                    if (second.Size != first.Size)
                    {
                        DalneLix.GuardCondition(false, "Decompose of {0} data produced buffers of different sizes: {1} and {2}.", buffer.DataType.GetDisplayName(),
                            first.Size, second.Size);
                    }
                }
            }
            return children;
        }

        /// <summary>
        /// Pre-order traversal: children are inserted right after their parent, so a parent's
        /// subtree is visited before its siblings. A null result from decompose means the buffer is
        /// a leaf. The returned list includes the root and every intermediate buffer.
        /// </summary>
        private static List<IBuffer> RetrieveBuffers<TState>(IBuffer initialBuffer, TState state, Func<IBuffer, TState, IList<IBuffer>> decompose)
        {
            var visited = new List<IBuffer> { initialBuffer };
            for (int i = 0; i < visited.Count; i++)
            {
                IBuffer buffer = visited[i];
                IList<IBuffer> children = decompose(buffer, state) ?? Default<IBuffer>.EmptyArray;
                visited.InsertRange(i + 1, children);
            }
            return visited;
        }

        private static void VisitBuffers<TState>(IBuffer initialBuffer, TState state, Func<IBuffer, TState, IList<IBuffer>> decompose)
        {
            // Used when only the side effects of decompose matter; every visited buffer is
            // disposed afterward.
            RetrieveBuffers(initialBuffer, state, decompose).DisposeAll();
        }

        /// <summary>
        /// Collects the initial decomposition results while RetrieveBuffers runs, before
        /// DecomposeStep copies them into its own properties.
        /// </summary>
        private sealed class InitializeInfo
        {
            private readonly List<Type> _outputDataTypes;
            private readonly List<IDescriptorHelper> _decomposeHelpers;

            public InitializeInfo(bool allowMixedTypes, Trait decomposeOption, List<Type> outputDataTypes)
            {
                AllowMixedTypes = allowMixedTypes;
                DecomposeOption = decomposeOption;
                _outputDataTypes = outputDataTypes;
                _decomposeHelpers = new List<IDescriptorHelper>();
                DecomposeHelpers = _decomposeHelpers.ToReadOnlyCollection();
            }

            public bool AllowMixedTypes { get; }

            public Trait DecomposeOption { get; }

            public bool MixedData { get; private set; }

            public int IndexDataCount { get; private set; }

            public ReadOnlyCollection<IDescriptorHelper> DecomposeHelpers { get; }

            /// <summary>
            /// Records a helper for every visited buffer, null for leaves, so positions match the
            /// pre-order list. A dynamic helper whose data type is object is not used to decompose;
            /// it marks the data as mixed and is stored as null, so that buffer becomes a leaf.
            /// </summary>
            public bool AddDecomposeHelper(IDescriptorHelper helper)
            {
                bool decompose = helper != null;
                if (decompose && helper.IsDynamic && (helper.DataType == typeof(object)))
                {
                    MixedData = true;
                    decompose = false;
                    helper = null;
                }
                _decomposeHelpers.Add(helper);
                return decompose;
            }

            public void AddOutputInfo(Type dataType, bool isIndexData)
            {
                _outputDataTypes.Add(dataType);
                if (isIndexData)
                {
                    IndexDataCount++;
                }
            }

            /// <summary>
            /// Returns the leaf count, which becomes _expectedDecomposeCount.
            /// </summary>
            public int CreateOutputInfo(DecomposeStep step)
            {
                foreach (Type dataType in _outputDataTypes)
                {
                    step.AddOutputInfoCore(dataType, null, null);
                }
                return _outputDataTypes.Count;
            }

            public ReadOnlyCollection<Type> GetInitialValueDataTypes(object initialValue)
            {
                IDescriptorHelper dimensionHelper = DecomposeHelpers[0];
                if (dimensionHelper == null)
                {
                    return _emptyTypes;
                }
                return dimensionHelper.GetDimensionDataTypes(initialValue, DecomposeOption);
            }
        }

        /// <summary>
        /// Per-walk state for one received value: the next helper and output positions, the leaf
        /// size, the changed count and the buffers to publish.
        /// </summary>
        private sealed class DecomposeInfo
        {
            public DecomposeInfo(int expectedCount, NamedValueTrait observedDataSource)
            {
                ObservedDataSource = observedDataSource;
                PublishData = new List<IBuffer>(expectedCount);
            }

            public int Size { get; set; }

            public int OutputIndex { get; set; }

            public int HelperIndex { get; set; }

            public int ChangedDataCount { get; set; }

            public NamedValueTrait ObservedDataSource { get; }

            public List<IBuffer> PublishData { get; private set; }

            [SuppressMessage("Microsoft.Design", "CA2227:Collection properties should be read only", Justification = "Used to transfer collection.")]
            public ExtendedPropertyDictionary Metadata { get; set; }

            /// <summary>
            /// Compares only the slots that are filled, in order, and stops at the first type
            /// mismatch.
            /// </summary>
            public bool HasExpectedPublishDataTypes(IList<OutputInfo> outputInfo)
            {
                bool result = true;
                for (int i = 0; result && (i < PublishData.Count); i++)
                {
                    Type expectedType = outputInfo[i].DataType;
                    Type actualType = PublishData[i].DataType;
                    result = expectedType == actualType;
                }
                return result;
            }

            public void SetPublishData(int index, IBuffer value)
            {
                // Pads with nulls so outputs can be stored by index even if earlier slots are not
                // yet set.
                while (index >= PublishData.Count)
                {
                    PublishData.Add(null);
                }
                PublishData[index] = value;
            }

            public void Publish(PipelineDataSet data)
            {
                data.PublishAll(PublishData);
                // Ownership of the buffers passes to the data set, so the list is dropped here.
                PublishData = null;
            }
        }

        private struct OutputInfo
        {
            private readonly DataDimensionSource _source;
            private readonly DataDimensionArgs _args;

            public OutputInfo(Type dataType, int index, DataDimensionSource source, DataDimensionArgs args)
            {
                DataType = dataType;
                Index = index;
                _source = source;
                _args = args;
            }

            public Type DataType { get; }

            public int Index { get; }

            /// <summary>
            /// Shared by all OutputInfo values; it is created on first use from the
            /// GetFallbackData&lt;double&gt; template and then closed over each output's DataType.
            /// </summary>
            private static IGenericMaker<Func<OutputInfo, int, IBuffer>> _getFallbackDataMaker;
            public IBuffer GetFallbackData(int size)
            {
                if (_getFallbackDataMaker == null)
                    _getFallbackDataMaker = GenericMemberUtility.CreateMethodMaker<OutputInfo, int, IBuffer>(
                        () => GetFallbackData<double>(default(OutputInfo), 0));
                // Calls GetFallbackData<TData> with TData set to this output's DataType.
                return _getFallbackDataMaker.Make(DataType).Invoke(this, size);
            }

            private static IBuffer GetFallbackData<TData>(OutputInfo self, int size)
            {
                // Only outputs added through AddSource have a source and args; the decomposed
                // outputs are always filled before fallback is needed.
                return self._source.GetFallbackData<TData>(size, self._args);
            }
        }

        /// <summary>
        /// One-shot watcher on the root buffer: the first change event disposes the update's
        /// buffers, unregisters, and reports a data type change to the processor.
        /// </summary>
        private sealed class EmptyDynamicDataObserver : IIndicateDisposed
        {
            private readonly Dispatchable.Event<ObservedValueChangedEventArgs> _onObservedEmptyDynamicDataChanged;
            private readonly IDataProcessor _dataProcessor;
            private readonly IDescriptorHelper _observerHelper;
            private object _observer;

            public EmptyDynamicDataObserver(IDataProcessor dataProcessor, IDescriptorHelper observerHelper, IBuffer values)
            {
                _onObservedEmptyDynamicDataChanged = Dispatchable.CreateEvent<ObservedValueChangedEventArgs>(Dispatchable.ToDispatchTarget(this, dataProcessor.Dispatcher),
                    OnObservedEmptyDynamicDataChanged);
                _dataProcessor = dataProcessor;
                _observerHelper = observerHelper;
                _observerHelper.RegisterValueChangedHandler(values, null,
                    _onObservedEmptyDynamicDataChanged.Invoke, ref _observer);
            }

            /// <summary>
            /// IsDisposed is true whenever _observer is null, including when registration left it
            /// unset.
            /// </summary>
            public bool IsDisposed => _observer == null;

            public void Dispose()
            {
                _observerHelper.UnregisterValueChangedHandler(_onObservedEmptyDynamicDataChanged.Invoke, ref _observer);
            }

            private void OnObservedEmptyDynamicDataChanged(object sender, ObservedValueChangedEventArgs e)
            {
                e.Buffers.DisposeAll();
                Dispose();
                _dataProcessor.OnProcessedDataTypeChange();
            }
        }
    }
}
