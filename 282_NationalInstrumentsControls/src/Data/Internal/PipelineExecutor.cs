/*
 * Runs a pipeline step over one data set and hands the outputs, keyed by output index, to a
 * callback with a per-run id. Invoke builds a DataSetState from the initial input; the step then
 * extracts inputs, carves out index subsets, opens sequences and publishes outputs through it, and
 * ToDictionary collects the outputs and disposes the state. The state keeps input and output
 * arrays, bit vectors marking extracted and published slots, and a map of index blocks that
 * translate subset-local indices into array slots. If the step defers with ExtractAsynchronously,
 * the data moves into a continuation, and its results reach the callback later through a resume
 * delegate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Restricted;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data.Internal
{
    internal sealed class PipelineExecutor
    {
        /// <summary>
        /// Result key used instead of output indices when a data set was abandoned; it maps to the
        /// single value passed to Abandon.
        /// </summary>
        public const int AbandonedInvokeIndex = -1;

        /// <summary>
        /// Receives the invoke id and the output dictionary. It is called synchronously from
        /// Invoke, or later from the delegate made by OnAsynchronousDataSetCreated.
        /// </summary>
        private readonly Action<ulong, IDictionary<int, object>> _receiveOutput;
        /// <summary>
        /// Last issued invoke id. It starts at zero, so the first id is 1, and an Id of zero is
        /// shown as no id in disposed-object messages.
        /// </summary>
        private ulong _lastId;

        public PipelineExecutor(Action<ulong, IDictionary<int, object>> receiveOutput)
        {
            DalneLix.NotNull(DalneLix.GuardParam(receiveOutput, "receiveOutput"));
            _receiveOutput = receiveOutput;
        }

        [SuppressMessage("Microsoft.Design", "CA1024:Use properties where appropriate", Justification = "Requires calculation.")]
        public ulong GetNextInvokeId()
        {
            return ++_lastId;
        }

        /// <summary>
        /// Issues a fresh id so the caller can match it to the callback, which may come after this
        /// returns when the step continues asynchronously.
        /// </summary>
        public ulong Invoke<T>(IPipelineStep target, IDictionary<int, T> initialInput, object tag = null)
        {
            var id = GetNextInvokeId();
            Invoke(id, target, initialInput, tag);
            return id;
        }

        public void Invoke<T>(ulong id, IPipelineStep target, IDictionary<int, T> initialInput, object tag)
        {
            DalneLix.NotNull(DalneLix.GuardParam(target, "target"));

            var originDataSet = DataSetState.CreateState(this, tag, id, target.Contracts, initialInput);
            var dataSet = new PipelineDataSet(originDataSet);
            // The step extracts, subsets and publishes through the wrapper; when it returns, the
            // data must be either complete or deferred.
            target.Invoke(dataSet);

            // This is null when the step moved the data into an asynchronous continuation, and the
            // callback is then left to the resume delegate. Otherwise ToDictionary throws if any
            // input was left unextracted or any output unpublished, and it disposes the state
            // either way.
            var results = originDataSet.ToDictionary();
            if (results != null)
            {
                _receiveOutput(id, results);
            }
        }

        /// <summary>
        /// Builds the resume delegate for a continuation. It must only run after the deferred work
        /// has extracted and published everything, because ToDictionary throws otherwise. Results
        /// go to the callback under the continuation's Id, which was copied from the origin.
        /// </summary>
        internal Action OnAsynchronousDataSetCreated(DataSetState state)
        {
            return delegate
            {
                var invokeId = state.Id;
                var results = state.ToDictionary();
                _receiveOutput(invokeId, results);
            };
        }

        /// <summary>
        /// Key of an index block in a DataSetState's map. Zero, the default, addresses the whole
        /// set, and positive values address subsets made by ExtractSubset.
        /// </summary>
        internal struct SubsetToken
        {
            private readonly int _value;

            internal SubsetToken(int value)
            {
                _value = value;
            }

            internal int Value { get { return _value; } }

            public bool IsSubset { get { return Value > 0; } }

            public override string ToString()
            {
                return IsSubset ? "Subset " + Value : "None";
            }

            public static readonly SubsetToken None;
        }

        /// <summary>
        /// Per-invoke data store and bookkeeping. Public operations first check the state and, for
        /// a subset token, that its block is still in the map, because finished subsets are
        /// removed.
        /// </summary>
        internal sealed class DataSetState : IIndicateDisposed, IDisposable
        {
            public static readonly ScopedFlag DoNotTrackDisposableValues = new ScopedFlag("Disables debug value tracking for disposable data (for tests that force data changes during background processing).");
            /// <summary>
            /// Placeholder that is already Disposed, with empty arrays and no index map: IsComplete
            /// reports true, and guarded calls throw the disposed error.
            /// </summary>
            public static readonly DataSetState Empty = new DataSetState(null, State.Disposed, null, 0);
            private static readonly SubsetToken RootToken = SubsetToken.None;

            /// <summary>
            /// Values at or below Disposed count as disposed, so Abandoned and Continued sets
            /// reject extraction; only Normal and Asynchronous are live.
            /// </summary>
            private enum State
            {
                Abandoned = -2,
                Continued = -1,
                Disposed = 0,
                Normal = 1,
                Asynchronous = 2
            }
            /// <summary>
            /// Flags for the input parameter of TryTranslate and MarkIndexRange: true selects input
            /// counts and offsets, false selects output ones.
            /// </summary>
            private const bool Input = true;
            private const bool Output = false;
            /// <summary>
            /// The root block is always key 0, and TryComplete only removes keys above a parent
            /// key, so the root survives. Its parent key -1 is never in the map, which ends the
            /// parent walk in TryComplete.
            /// </summary>
            private const int RootId = 0;
            private const int RootParentKey = -1;

            /// <summary>
            /// Executor that builds the resume delegate. It is null for Empty and for
            /// continuations, so ExtractAsynchronously on a continuation throws.
            /// </summary>
            private readonly PipelineExecutor _parent;
            /// <summary>
            /// Keys of blocks with an open BeginExtractSubsetSequence scope. IsComplete and
            /// PrepareForInput do not count these blocks as pending subsets.
            /// </summary>
            private readonly HashSet<int> _activeSequences = new HashSet<int>();
            /// <summary>
            /// Maps block keys to index blocks. When processing continues asynchronously, the map
            /// moves to the continuation and is set to null on the source.
            /// </summary>
            private Dictionary<int, IndexBlock> _indexMap;
            private int _state;

            /// <summary>
            /// Highest key handed out by ExtractSubset. Keys only grow, so FindPreviousChildBlock
            /// and TryComplete scan downward from it.
            /// </summary>
            private int _lastIndexMapKey;
            /// <summary>
            /// Both arrays have one slot per data index up to the contracts' MaximumCount.
            /// PrepareForInput swaps them so one step's published outputs become the next step's
            /// inputs.
            /// </summary>
            private object[] _inputData;
            private object[] _outputData;

            /// <summary>
            /// One bit per data slot. Set reports false when the bit was already set, and Extract,
            /// Publish and PassThru turn that into duplicate errors.
            /// </summary>
            private BitVector _extractedInput;
            private BitVector _publishedOutput;
            /// <summary>
            /// Set when a subset inside an active sequence covers all of its input. The subset's
            /// output count then replaces the root output count in completion checks and in the
            /// next remap. ToDictionary, new sequences and remapping clear it.
            /// </summary>
            private int? _sequenceSubsetOutputCount;

            public object Tag { get; private set; }
            public ulong Id { get; private set; }
            public bool IsDisposed => Volatile.Read(ref _state) <= (int)State.Disposed;

            /// <summary>
            /// Copies the initial input into the input slots by key, and a null dictionary leaves
            /// every slot null. The uint cast rejects negative keys too: key -1 becomes 4294967295,
            /// which is never below the count.
            /// </summary>
            internal static DataSetState CreateState<T>(PipelineExecutor parent, object tag, ulong id, PipelineContractCollection contracts, IDictionary<int, T> initialInput)
            {
                var state = new DataSetState(parent, tag, id, contracts);
                if (initialInput != null)
                {
                    var inputCount = (uint)contracts.Summary.InputCount;
                    foreach (var kvp in initialInput)
                    {
                        var index = kvp.Key;
                        DalneLix.GuardCondition(unchecked((uint)index < inputCount), "Initial input collection contains data (index={0}) not in pipeline contract (count={1}).", index, inputCount);

                        var value = kvp.Value;
                        state._inputData[index] = value;
                    }
                }

                return state;
            }

            /// <summary>
            /// Leaves the index map null and the arrays empty, which is all Empty needs. A
            /// continuation receives its real fields from ContinueAsynchronouslyFromSource.
            /// </summary>
            private DataSetState(PipelineExecutor parent, State state, object tag, ulong id)
            {
                _parent = parent;
                _state = (int)state;
                Tag = tag;
                Id = id;
                _inputData = Default<object>.EmptyArray;
                _outputData = Default<object>.EmptyArray;
            }

            private DataSetState(PipelineExecutor parent, object tag, ulong id, PipelineContractCollection contracts)
                : this(parent, State.Normal, tag, id)
            {
                // Sizing by the largest contract lets each swap reuse the same arrays. The root
                // block starts at offset 0 with the summary counts.
                var maximumCount = contracts.MaximumCount;
                _inputData = new object[maximumCount];
                _outputData = new object[maximumCount];

                _extractedInput = new BitVector(maximumCount);
                _publishedOutput = new BitVector(maximumCount);

                var root = IndexBlock.Create(RootId, RootParentKey, contracts, 0, 0);
                _indexMap = new Dictionary<int, IndexBlock>
                {
                    { RootId, root }
                };
            }

            private IndexBlock Root { get { return _indexMap[RootId]; } }

            /// <summary>
            /// The setter only changes a live state (above Disposed), so Abandoned, Continued and
            /// Disposed stick. The compare-exchange drops the write if the state changed after it
            /// was read. Dispose writes the field directly instead.
            /// </summary>
            private State InternalState
            {
                get { return (State)_state; }
                set
                {
                    var original = _state;
                    if (original > (int)State.Disposed)
                    {
                        Interlocked.CompareExchange(ref _state, (int)value, original);
                    }
                }
            }

            /// <summary>
            /// Moves all data from the source into this new state, so the deferred work keeps its
            /// data while the source is finished off.
            /// </summary>
            private void ContinueAsynchronouslyFromSource(DataSetState source)
            {
                var sourceRoot = source.Root;
                // Only the root block is kept; other entries are dropped before the map moves.
                if (source._indexMap.Count > 1)
                {
                    source._indexMap.Clear();
                    source._indexMap[RootId] = sourceRoot;
                }

                // All of the following objects must leave the source before it is disposed
                // because they are source of partitioned state that remains active.
                this._indexMap = source._indexMap;
                this._inputData = source._inputData;
                this._outputData = source._outputData;
                this._extractedInput = source._extractedInput;
                this._publishedOutput = source._publishedOutput;

                // Marking the source Continued makes its ToDictionary return null, so the
                // synchronous Invoke reports nothing. This must happen while the source is still
                // live, because the setter ignores disposed states.
                source.InternalState = State.Continued;
                source._indexMap = null;
                source._inputData = null;
                source._outputData = null;
                source._extractedInput = default(BitVector);
                source._publishedOutput = default(BitVector);
            }

            internal IDictionary<int, object> ToDictionary()
            {
                // A continued origin has handed its data to a continuation and has no results of
                // its own.
                if (InternalState == State.Continued)
                {
                    return null;
                }

                var root = RootToken;
                // Abandoned passes this check. A second call throws, because the first call has
                // already disposed the state.
                GuardNotDisposed(root);

                try
                {
                    // Cleared so that completion is measured against the root counts alone.
                    _sequenceSubsetOutputCount = null;
                    if (!IsComplete(root))
                    {
                        throw ExceptionBuilderBase.InvalidOperation("Data pipeline did not extract and publish all data, or defer completion using ExtractAsynchronously.");
                    }

                    var isAbandoned = InternalState == State.Abandoned;
                    // Outputs are read from the first Root.OutputCount slots, and null values are
                    // left out; for example, three outputs with slot 1 null give keys 0 and 2.
                    var count = isAbandoned ? 1 : Root.OutputCount;
                    var result = new Dictionary<int, object>(count);

                    if (isAbandoned)
                    {
                        // Abandon replaced the output array with one that holds its value.
                        result.Add(AbandonedInvokeIndex, _outputData[0]);
                    }
                    else
                    {
                        for (var i = 0; i < count; i++)
                        {
                            var value = _outputData[i];
                            if (value != null)
                            {
                                result[i] = value;
                                _outputData[i] = null; // NOTE for safety
                            }
                        }
                    }

                    return result;
                }
                finally
                {
                    // Runs even when the completeness check throws, so a data set can only be
                    // collected once.
                    Dispose();
                }
            }

            /// <summary>
            /// Overwrites any state, including Abandoned, so the set reads as plainly disposed
            /// afterwards.
            /// </summary>
            public void Dispose()
            {
                Volatile.Write(ref _state, (int)State.Disposed);
            }

            public bool IsComplete(SubsetToken token) { return IsComplete(token, false); }
            /// <summary>
            /// A disposed set, or a token whose block TryComplete already removed, counts as
            /// complete. Otherwise the set is incomplete if a pending non-sequence subset remains,
            /// or if the token has an active sequence and the check is not in sequence mode. The
            /// final test covers the whole data range: every root input extracted and every output
            /// published, using the sequence output count when it is set. Sequence mode also
            /// requires at least one output, so a set with no outputs is never treated as ready for
            /// the next step.
            /// </summary>
            private bool IsComplete(SubsetToken token, bool sequence)
            {
                if (IsDisposed)
                {
                    return true;
                }

                IndexBlock block;
                if (!_indexMap.TryGetValue(token.Value, out block))
                {
                    return true;
                }

                var activeChild = _sequenceSubsetOutputCount != null || _activeSequences.Contains(token.Value);
                if (_indexMap.Count - _activeSequences.Count > 1 || (activeChild && !sequence))
                {
                    return false;
                }

                var root = Root;
                var inputCount = root.InputCount;
                var outputCount = _sequenceSubsetOutputCount ?? root.OutputCount;
                return (!sequence || outputCount > 0) &&
                    _extractedInput.AllSet(0, inputCount) &&
                    _publishedOutput.AllSet(0, outputCount);
            }

            /// <summary>
            /// True only for a token with no child subsets, when nothing at all has been extracted
            /// or published and the token's block spans the root's input count and offsets. When
            /// requireExactOutput is set, the output count must also match the root's.
            /// </summary>
            private bool CoversAllData(SubsetToken token, bool requireExactOutput)
            {
                var root = Root;
                var keyFrame = _indexMap[token.Value];

                var result = FindPreviousChildBlock(token) == null &&
                    !_extractedInput.AnySet() && !_publishedOutput.AnySet() &&
                    keyFrame.InputCount == root.InputCount && keyFrame.InputOffset == root.InputOffset &&
                    keyFrame.OutputOffset == root.OutputOffset && (keyFrame.OutputCount == root.OutputCount || !requireExactOutput);

                return result;
            }

            /// <summary>
            /// Allows the Abandoned state, so counts and ToDictionary still work after Abandon.
            /// </summary>
            private void GuardNotDisposed(SubsetToken token)
            {
                GuardNotDisposedCore(token, State.Abandoned);
            }

            /// <summary>
            /// Uses the Normal default, which a disposed set can never be in, so any disposed,
            /// continued or abandoned set throws.
            /// </summary>
            private void GuardNotDisposedOrAbandoned(SubsetToken token)
            {
                GuardNotDisposedCore(token);
            }

            private void GuardNotDisposedCore(SubsetToken token, State allowed = State.Normal)
            {
                // A subset token also fails once its key is gone from the map, which happens when
                // TryComplete finishes its parent.
                if ((IsDisposed && InternalState != allowed) || (token.IsSubset && !_indexMap.ContainsKey(token.Value)))
                {
                    var id = Id != 0 ? (ulong?)Id : null;
                    var type = token.IsSubset ? "Subset" : "Set";
                    throw ExceptionBuilderBase.ObjectDisposed("Pipeline Data {0} {1}".FormatWithCurrentCulture(type, id));
                }
            }

            /// <summary>
            /// Counts come from the token's block, so after a remap the root reports the previous
            /// step's output count as its input count.
            /// </summary>
            public int GetInputCount(SubsetToken token)
            {
                GuardNotDisposed(token);
                return _indexMap[token.Value].InputCount;
            }

            public int GetOutputCount(SubsetToken token)
            {
                GuardNotDisposed(token);
                return _indexMap[token.Value].OutputCount;
            }

            /// <summary>
            /// Translates the subset-local index through the block's offset; for example, a block
            /// with input offset 2 maps index 1 to slot 3. PrepareForInput runs before the bit is
            /// set, so when the previous step has finished, the swap has already made its outputs
            /// readable here.
            /// </summary>
            public object Extract(SubsetToken token, int inputIndex)
            {
                GuardNotDisposedOrAbandoned(token);

                int dataIndex;
                IndexBlock block;
                if (!TryTranslate(token, inputIndex, Input, out dataIndex, out block))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("inputIndex");
                }

                PrepareForInput();
                if (!_extractedInput.Set(dataIndex))
                {
                    throw ExceptionBuilderBase.InvalidArgument("inputIndex", "Data for specified input index has already been extracted from the data set.");
                }

                var result = _inputData[dataIndex];
                _inputData[dataIndex] = null; // release data
                // May finish the parent block and remove this subset's token from the map.
                TryComplete(block);
                return result;
            }

            /// <summary>
            /// Only allowed on untouched full data. It returns null when the token already has an
            /// open sequence; a using statement skips a null, so nested calls do not end the outer
            /// sequence early.
            /// </summary>
            public IDisposable BeginExtractSubsetSequence(SubsetToken token)
            {
                GuardNotDisposedOrAbandoned(token);
                PrepareForInput();
                if (!CoversAllData(token, false))
                {
                    throw ExceptionBuilderBase.InvalidOperation("BeginExtractSubsetSequence can only be used on a full data set.");
                }

                if (!_activeSequences.Add(token.Value))
                {
                    return null;
                }

                _sequenceSubsetOutputCount = null;
                return new SubsetScope(this, token);
            }

            private sealed class SubsetScope : IDisposable
            {
                private readonly DataSetState _parent;
                private readonly SubsetToken _token;

                public SubsetScope(DataSetState parent, SubsetToken token)
                {
                    _parent = parent;
                    _token = token;
                }

                /// <summary>
                /// Ending the scope lets the block complete. The map is null when the data moved to
                /// an asynchronous continuation, and then there is nothing left to complete.
                /// </summary>
                public void Dispose()
                {
                    _parent._activeSequences.Remove(_token.Value);

                    IndexBlock block;
                    if (_parent._indexMap != null && _parent._indexMap.TryGetValue(_token.Value, out block))
                    {
                        _parent.TryComplete(block);
                    }
                }

                public override string ToString() { return "BeginExtractSubsetSequence"; }
            }

            /// <summary>
            /// Creates a child block, with counts from contract, for a subset of the token's data.
            /// Offsets place it right after the latest sibling. With a parent at input offset 0, a
            /// first child of 2 inputs gets offset 0, and a second child of 3 inputs gets max(0, 0)
            /// + 2 = 2, so it covers slots 2 to 4.
            /// </summary>
            public SubsetToken ExtractSubset(SubsetToken token, PipelineContractCollection contract)
            {
                GuardNotDisposedOrAbandoned(token);
                if (contract == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("contract");
                }

                var inputOutputCount = PrepareForInput();
                var index = ++_lastIndexMapKey;
                var block = _indexMap[token.Value];

                // Calculates offset based on existing and new subsets to ensure full data is addressable.
                // The calculation works with both forward extractions and backward publishing.
                var previousChildBlock = FindPreviousChildBlock(token);
                var newInputOffset = Math.Max(block.InputOffset, previousChildBlock.GetValueOrDefault().InputOffset) + previousChildBlock.GetValueOrDefault().InputCount;
                var newOutputOffset = Math.Max(block.OutputOffset, previousChildBlock.GetValueOrDefault().OutputOffset) + previousChildBlock.GetValueOrDefault().OutputCount;
                var newBlock = IndexBlock.Create(index, token.Value, contract, newInputOffset, newOutputOffset);

                // Check forward and backward translations for bounds.
                var inputCount = newBlock.InputCount;
                // The new block's last slot, in parent-local terms, must lie inside the parent.
                // With the second child above and a parent of 5 inputs, 3 + 2 - 0 - 1 = 4 is
                // valid; 4 inputs would give 5 and throw.
                var backTranslateIndex = inputCount + newBlock.InputOffset - block.InputOffset - 1;
                if (inputCount > 0 && !TryTranslate(block, backTranslateIndex, Input))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("InputCount");
                }

                // PrepareForInput returns null while other subsets are open, and null never equals
                // the count. When the subset takes all input, its outputs are bounded by the
                // parent's output count instead of its own.
                var coversAllInput = inputCount == inputOutputCount && !(newBlock.OutputCount > _outputData.Length);
                var outputCount = coversAllInput ? block.OutputCount : newBlock.OutputCount;
                var forwardTranslateIndex = outputCount + newBlock.OutputOffset - block.OutputOffset - 1;
                if (outputCount > 0 && !TryTranslate(block, forwardTranslateIndex, Output))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("OutputCount");
                }

                // Verify that the data in the subset has not been modified
                var initializedCount = 0;
                // Throws if any input slot in the subset has already been extracted. Non-null
                // slots are counted to tell whether the subset holds any data.
                for (var inputIndex = 0; inputIndex < newBlock.InputCount; inputIndex++)
                {
                    int dataIndex;
                    newBlock.TryTranslate(inputIndex, Input, out dataIndex);

                    if (_extractedInput.Get(dataIndex))
                    {
                        throw ExceptionBuilderBase.InvalidArgument("contract", "Data for subset contract has already been extracted.");
                    }

                    if (_inputData[dataIndex] != null)
                    {
                        ++initializedCount;
                    }
                }

                _indexMap.Add(index, newBlock);

                // Records the output count that the sequence will produce through this subset.
                if (coversAllInput && _activeSequences.Contains(token.Value))
                {
                    _sequenceSubsetOutputCount = newBlock.OutputCount;
                }

                // When none of these conditions hold, the subset's inputs are all null. Its whole
                // input and output range is then marked done at once, completion is tried, and
                // None is returned instead of a subset token.
                if (coversAllInput || initializedCount > 0 || initializedCount == newBlock.InputCount || contract.AlwaysExtract)
                {
                    return new SubsetToken(index);
                }

                MarkIndexRange(newBlock, Input, _extractedInput);
                MarkIndexRange(newBlock, Output, _publishedOutput);
                TryComplete(newBlock);
                return SubsetToken.None;
            }

            /// <summary>
            /// Only allowed on untouched full data with exact output counts and a parent executor.
            /// The data moves to a new Asynchronous continuation with the same Tag and Id, this set
            /// becomes Continued, and resume later reports the continuation's outputs through the
            /// executor callback.
            /// </summary>
            public DataSetState ExtractAsynchronously(SubsetToken token, out Action resume)
            {
                GuardNotDisposedOrAbandoned(token);
                PrepareForInput();
                if (_parent == null || !CoversAllData(token, true))
                {
                    throw ExceptionBuilderBase.InvalidOperation("ExtractAsynchronously can only be used once to defer processing pipeline data.");
                }

                var continuation = new DataSetState(null, State.Asynchronous, Tag, Id);
                continuation.ContinueAsynchronouslyFromSource(this);

                resume = _parent.OnAsynchronousDataSetCreated(continuation);
                return continuation;
            }

            /// <summary>
            /// Stores the value in the translated slot. Publishing a slot twice throws, and
            /// TryComplete may then finish the parent block.
            /// </summary>
            public void Publish(SubsetToken token, int outputIndex, object value)
            {
                GuardNotDisposedOrAbandoned(token);

                int dataIndex;
                IndexBlock block;
                if (!TryTranslate(token, outputIndex, Output, out dataIndex, out block))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("outputIndex");
                }

                if (!_publishedOutput.Set(dataIndex))
                {
                    throw ExceptionBuilderBase.InvalidArgument("outputIndex", "Data for specified output index has already been published to the data set.");
                }

                _outputData[dataIndex] = value;
                TryComplete(block);
            }

            /// <summary>
            /// Moves an input straight to the output with the same local index; for example, input
            /// offset 0 and output offset 2 move index 1 from slot 1 to slot 3. The block must have
            /// equal input and output counts, and both bits must still be unset.
            /// </summary>
            public void PassThru(SubsetToken token, int index)
            {
                GuardNotDisposedOrAbandoned(token);

                int dataInputIndex, dataOutputIndex;
                IndexBlock block;
                if (!TryTranslate(token, index, Input, out dataInputIndex) ||
                    !TryTranslate(token, index, Output, out dataOutputIndex, out block))
                {
                    throw ExceptionBuilderBase.ArgumentOutOfRange("index");
                }

                if (block.InputCount != block.OutputCount)
                {
                    throw ExceptionBuilderBase.InvalidOperation("PassThru source and destination are ambiguous.");
                }

                if (!_extractedInput.Set(dataInputIndex))
                {
                    throw ExceptionBuilderBase.InvalidArgument("index", "Data for specified index has already been extracted from the data set.");
                }

                if (!_publishedOutput.Set(dataOutputIndex))
                {
                    throw ExceptionBuilderBase.InvalidArgument("index", "Data for specified index has already been published to the data set.");
                }

                _outputData[dataOutputIndex] = _inputData[dataInputIndex];
                _inputData[dataInputIndex] = null; // release data
                TryComplete(block);
            }

            /// <summary>
            /// Visits the block's not-yet-extracted inputs of type TInput in local order, passing
            /// state by ref; null values never match the type test. It stops when the visitor
            /// returns false and changes no data or bits.
            /// </summary>
            public TState Peek<TInput, TState>(SubsetToken token, TState initialState, PipelineDataSet.Visitor<TInput, TState> visitor)
            {
                GuardNotDisposedOrAbandoned(token);
                if (visitor == null)
                {
                    throw ExceptionBuilderBase.ArgumentNull("visitor");
                }

                var continuePeeking = true;
                var state = initialState;
                var block = _indexMap[token.Value];
                for (var pipelineInput = 0; continuePeeking && pipelineInput < block.InputCount; pipelineInput++)
                {
                    int dataIndex;
                    block.TryTranslate(pipelineInput, Input, out dataIndex);

                    var value = _inputData[dataIndex];
                    if (value is TInput && !_extractedInput.Get(dataIndex))
                    {
                        continuePeeking = visitor((TInput)value, ref state);
                    }
                }

                return state;
            }

            /// <summary>
            /// Returns the current output array and replaces it with a single-slot array holding
            /// value, which ToDictionary reports under AbandonedInvokeIndex. The setter only
            /// switches a live set to Abandoned. Afterwards extraction and publishing throw, while
            /// counts and ToDictionary still work.
            /// </summary>
            public IEnumerable<object> Abandon(SubsetToken token, object value)
            {
                GuardNotDisposedOrAbandoned(token);
                var result = _outputData;
                InternalState = State.Abandoned;
                _outputData = new[] { value };
                return result;
            }

            /// <summary>
            /// Scans keys downward from the latest to the token's own key and returns the first
            /// block whose parent is the token, which is its newest child, or null if there is
            /// none. Example: with map 0, 1 (parent 0), 2 (parent 1) and token 0, key 2 is skipped
            /// and block 1 is returned.
            /// </summary>
            private IndexBlock? FindPreviousChildBlock(SubsetToken token)
            {
                IndexBlock previousFrame;
                var candidateKey = _lastIndexMapKey;
                while (!_indexMap.TryGetValue(candidateKey, out previousFrame) || previousFrame.ParentKey != token.Value)
                {
                    if (candidateKey == token.Value)
                    {
                        break;
                    }
                    --candidateKey;
                }

                return candidateKey != token.Value ? previousFrame : default(IndexBlock?);
            }

            /// <summary>
            /// Advances a sequence. When the whole set is complete in sequence mode, the bits are
            /// cleared and the arrays swapped, so published outputs become inputs; if the output
            /// count differs, the root and active sequence blocks take it as their input count.
            /// Example: a finished step with 3 inputs and 2 outputs leaves a root with 2 inputs,
            /// and this returns 2. While the set is incomplete, it returns the root input count
            /// when the root is the only block or every block is an active sequence, and null
            /// otherwise.
            /// </summary>
            private int? PrepareForInput()
            {
                var root = Root;

                if (!IsComplete(RootToken, true))
                {
                    return (_indexMap.Count == 1 || _indexMap.Count - _activeSequences.Count == 0) ? root.InputCount : default(int?);
                }

                _extractedInput.Clear();
                _publishedOutput.Clear();
                Pair.Swap(ref _inputData, ref _outputData);

                var outputCount = _sequenceSubsetOutputCount ?? root.OutputCount;
                if (outputCount != root.InputCount)
                {
                    // Remap root and all child block frames that have not been extracted.
                    foreach (var sequenceKey in _activeSequences)
                    {
                        var keyFrame = _indexMap[sequenceKey];
                        _indexMap[sequenceKey] = keyFrame.UpdateInputCount(sequenceKey, outputCount);
                    }

                    _indexMap[RootId] = root.UpdateInputCount(RootId, outputCount);
                    _sequenceSubsetOutputCount = null;
                }

                return outputCount;
            }

            /// <summary>
            /// Sets the bit of every slot the block covers on the chosen side.
            /// </summary>
            private static void MarkIndexRange(IndexBlock block, bool input, BitVector bitVector)
            {
                var count = input ? block.InputCount : block.OutputCount;
                for (var pipelineIndex = 0; pipelineIndex < count; ++pipelineIndex)
                {
                    int dataIndex;
                    block.TryTranslate(pipelineIndex, input, out dataIndex);
                    bitVector.Set(dataIndex);
                }
            }

            [DebuggerHidden]
            private static bool TryTranslate(IndexBlock block, int index, bool input)
            {
                int dataIndex;
                return block.TryTranslate(index, input, out dataIndex);
            }

            [DebuggerHidden]
            private bool TryTranslate(SubsetToken token, int index, bool input, out int dataIndex)
            {
                IndexBlock block;
                return TryTranslate(token, index, input, out dataIndex, out block);
            }

            private bool TryTranslate(SubsetToken token, int index, bool input, out int dataIndex, out IndexBlock block)
            {
                // Stays -1 when the token's block is gone from the map.
                dataIndex = -1;
                return _indexMap.TryGetValue(token.Value, out block) && block.TryTranslate(index, input, out dataIndex);
            }

            /// <summary>
            /// Walks up from the block's parent. An ancestor whose input range is fully extracted
            /// and output range fully published has its direct children removed, and the walk moves
            /// on to its parent; the sequence output count applies to the root and to active
            /// sequences. The walk stops at the first unfinished ancestor, after an active
            /// sequence, or above the root. Example: a root with children 1 (inputs 0-1) and 2
            /// (inputs 2-4) loses both once all its slots are done.
            /// </summary>
            private void TryComplete(IndexBlock block)
            {
                IndexBlock parent;
                var parentKey = block.ParentKey;
                while (_indexMap.TryGetValue(parentKey, out parent))
                {
                    var isRoot = parentKey == RootId;
                    var isActiveSequence = _activeSequences.Contains(parentKey);
                    var sequenceOutputCount = isRoot || isActiveSequence ? _sequenceSubsetOutputCount : default(int?);

                    if (_extractedInput.AllSet(parent.InputOffset, parent.InputCount) &&
                        _publishedOutput.AllSet(parent.OutputOffset, sequenceOutputCount ?? parent.OutputCount))
                    {
                        for (var childKey = _lastIndexMapKey; childKey > parentKey; --childKey)
                        {
                            IndexBlock childBlock;
                            if (_indexMap.TryGetValue(childKey, out childBlock) && childBlock.ParentKey == parentKey)
                            {
                                _indexMap.Remove(childKey);
                            }
                        }

                        if (isActiveSequence)
                        {
                            break; // sequences will filter as children are processed until removed from scope.
                        }
                    }
                    else
                    {
                        break;
                    }

                    parentKey = parent.ParentKey;
                }
            }

            /* Unique IndexBlock can capture offset and count to translate between an arbitrary subset of pipeline inputs and
             * outputs to a spanning index of uniform size across the whole data set. The block also specifies a key back to
             * a parent block, forming a chain through _indexMap used to root searches. This allows processing to resume at a
             * block after a new block has subdivided and processed data as a subset.
             */
            private struct IndexBlock
            {
                public int ParentKey { get; private set; }
                public int InputCount { get; private set; }
                public int OutputCount { get; private set; }

                public int InputOffset { get; private set; }
                public int OutputOffset { get; private set; }

                public static IndexBlock Create(int id, int parentKey, PipelineContractCollection contracts, int inputOffset, int outputOffset)
                {
                    var inputCount = contracts.Summary.InputCount;
                    var outputCount = contracts.Summary.OutputCount;

                    return new IndexBlock(id, parentKey, inputCount, outputCount, inputOffset, outputOffset);
                }

                private IndexBlock(int id, int parentKey, int inputCount, int outputCount, int inputOffset, int outputOffset)
                    : this()
                {
                    ParentKey = parentKey;
                    InputCount = inputCount;
                    OutputCount = outputCount;

                    InputOffset = inputOffset;
                    OutputOffset = outputOffset;
                }

                /// <summary>
                /// Keeps the parent, offsets and output count and replaces only the input count, as
                /// PrepareForInput needs after a swap.
                /// </summary>
                public IndexBlock UpdateInputCount(int id, int inputOutput)
                {
                    return new IndexBlock(id, ParentKey, inputOutput, OutputCount, InputOffset, OutputOffset);
                }

                /// <summary>
                /// Adds the block offset to the local index, and the uint cast makes negative
                /// indices invalid. With input offset 2 and count 3, index 1 gives slot 3 and is
                /// valid, while index 3 gives slot 5 and is not. dataIndex is computed even when
                /// invalid, so callers must check the result.
                /// </summary>
                public bool TryTranslate(int index, bool input, out int dataIndex)
                {
                    bool isValid;
                    if (input)
                    {
                        isValid = unchecked((uint)index < InputCount);
                        dataIndex = index + InputOffset;
                    }
                    else
                    {
                        isValid = unchecked((uint)index < OutputCount);
                        dataIndex = index + OutputOffset;
                    }

                    return isValid;
                }
            }
        }
    }
}
