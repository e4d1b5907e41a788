/*
 * Runs on each pipeline data set. The constructor groups the input dimensions by the scale they
 * use. For each group, the first processing context trait found among its buffers stands for the
 * whole group. If every scale is still in the graph and every original mapper can take its pending
 * source mapper, the source mappers are applied, each scale observer's zero value is set, and
 * scales that ask for it are invalidated. Otherwise the clones are revoked and every non-null
 * buffer is replaced by an invalid buffer. In both cases all buffers are published back into the
 * data set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Pipeline step that reconciles asynchronous changes to data mappers before renderables see them.
    /// </summary>
    internal sealed class ReconciliationStep : AllDataStepBase
    {
        /// <summary>
        /// A single shared instance, naming RangeSource, is reused for every scale invalidation.
        /// </summary>
        private static readonly EventArgs _refreshScaleEventArgs =
            new PropertyChangedEventArgs(DataMapperChangedEventArgs.RangeSource);

        private readonly IDataProcessor _dataProcessor;
        /// <summary>
        /// Holds one group per distinct scale. Its positions match the positions in the context
        /// array returned by GetGroupContexts.
        /// </summary>
        private readonly ScaleGroup[] _scaleGroups;

        public ReconciliationStep(
            IDataProcessor dataProcessor,
            IRenderableGraph owner,
            IReadOnlyList<PipelineDataDimensionInfo> dimensionInfo)
            : base(owner, dimensionInfo.Count)
        {
            dataProcessor.GuardParam(nameof(dataProcessor)).NotNull();
            _dataProcessor = dataProcessor;

            // The lazy map creates a list the first time a scale is seen. Dimensions (A, 0), (B,
            // 1), (A, 2) therefore give A:[0, 2] and B:[1].
            var scaleToDimListMap = new LazyLocalMap<IScale, List<int>>(_ => new List<int>());

            foreach (var dimension in dimensionInfo)
            {
                scaleToDimListMap[dimension.Scale].Add(dimension.InputIndex);
            }

            // Starts at -1 and is incremented before use, so the first group lands at slot 0.
            var index = -1;
            var scaleGroups = new ScaleGroup[scaleToDimListMap.CurrentCount];
            foreach (var kvp in scaleToDimListMap.CurrentItems)
            {
                var scale = kvp.Key;
                var dims = kvp.Value.ToArray();
                index++;
                scaleGroups[index] = new ScaleGroup(scale, dims);
            }

            _scaleGroups = scaleGroups;
        }

        protected override void Invoke(PipelineDataSet data)
        {
            PerformScaleUpdates(data);
        }

        /// <summary>
        /// Returns true when there are no contexts or none has a source mapper. For each pending
        /// source, the clone is first refreshed from the original without dirtying it (false), and
        /// then the original is asked whether it can take the source. The loop stops at the first
        /// refusal.
        /// </summary>
        private static bool CanReconcile(ProcessingContextTrait?[] groupContexts)
        {
            var canReconcile = true;
            for (var groupIndex = 0; (canReconcile) && (groupIndex < groupContexts.Length); groupIndex++)
            {
                var context = groupContexts[groupIndex];
                if (context?.SourceMapper is { })
                {
                    var clone = (IDataMapperClone)context.OriginalDataMapper.AssertType<IDataMapperClone>();

                    context.DataMapperClone.Update((IDataMapper)clone, false);
                    canReconcile = clone.CanUpdate((IDataMapper)context.SourceMapper);
                }
            }

            return canReconcile;
        }

        private void PerformScaleUpdates(PipelineDataSet data)
        {
            var buffers = data.ExtractAll<IBuffer>();

            // Extract the group contexts - early out if the scale is gone.
            var groupContexts = GetGroupContexts(buffers, out bool allScalesValid);
            // The || skips CanReconcile when a scale was removed, so the clones are not refreshed
            // in that case.
            if ((!allScalesValid) || (!CanReconcile(groupContexts)))
            {
                // The suffix is supplied only when a removed scale caused the failure.
                var scaleRemoved = allScalesValid ? null : " (scale removed from graph)";
                Log.Info(
                    _dataProcessor.LogCategory,
                    "[#{0}] Could not reconcile asynchronous data mapper changes with current data mapper state{1}.",
                    data.Id,
                    scaleRemoved);

                // Revoke the parameters of all of the data mapper clones - if we
                // were going to reuse them we would dirty their sources too
                // early and get ourselves into a state where the pipeline data
                // would have incorrect scales and offsets.
                foreach (var context in groupContexts.WhereNotNull())
                {
                    (context.DataMapperClone?.Tag as DataMapperCloneRevokeState)?.Revoke();
                }

                // Each non-null buffer is disposed and replaced by an invalid buffer of the same
                // data type, while null entries stay null. The invalid buffer carries the
                // VolatileDataDisposed trait if the old one had it. Otherwise it carries the old
                // IgnoredDataUpdate trait, or a new one set to true.
                for (var inputIndex = 0; inputIndex < buffers.Length; inputIndex++)
                {
                    using (var buffer = buffers[inputIndex])
                    {
                        IBuffer? invalidBuffer = null;
                        if (buffer is { })
                        {
                            var lockedDataValidInTrait = NamedValueTrait.GetNamedTrait(buffer.Traits, TraitScope.BufferScope, BufferExtensions.VolatileDataDisposed);
                            var ignoredDataUpdateTrait = NamedValueTrait.GetNamedTrait(buffer.Traits, TraitScope.BufferScope, BufferExtensions.IgnoredDataUpdate);

                            invalidBuffer = BufferExtensions.GetInvalidBuffer(buffer.DataType);
                            if (lockedDataValidInTrait is not null)
                            {
                                invalidBuffer.Traits.Add(lockedDataValidInTrait);
                            }
                            else
                            {
                                invalidBuffer.Traits.Add(ignoredDataUpdateTrait ?? new NamedValueTrait(BufferExtensions.IgnoredDataUpdate, true));
                            }
                        }

                        buffers[inputIndex] = invalidBuffer;
                    }
                }
            }
            else
            {
                // Apply scale updates while we're still on the sending thread.
                for (int groupIndex = 0; groupIndex < _scaleGroups.Length; groupIndex++)
                {
                    var scaleGroup = _scaleGroups[groupIndex];
                    var context = groupContexts[groupIndex];
                    // The context is null when none of the group's buffers carried a context
                    // trait, so nothing is applied for that scale.
                    if (context is null)
                    {
                        continue;
                    }

                    if (context.SourceMapper is { })
                    {
                        // We have a new data mapper - call Update on original with the source to get new scale/offset.
                        var clone = (IDataMapperClone)context.OriginalDataMapper.AssertType<IDataMapperClone>();

                        // at this point our original data mapper should be clean.
                        clone.Update((IDataMapper)context.SourceMapper, true);
                    }

                    // Scales whose observer is missing or does not implement
                    // IScaleObserverInternal skip the zero-value update.
                    var scaleObserver = Owner.GetScaleObserver(scaleGroup.Scale) as IScaleObserverInternal;
                    if (scaleObserver is { })
                    {
                        scaleObserver[BufferExtensions.ZeroValue] = context.NormalizedStart;
                    }

                    // The refresh is raised even for a group without a new source mapper, whenever
                    // its context requests one.
                    if (context.ScaleRefreshRequired)
                    {
                        scaleGroup.Scale.OnInvalidated(_refreshScaleEventArgs);
                    }
                }
            }

            // Publishing happens on both paths: the original buffers on success, or their invalid
            // replacements.
            data.PublishAll(buffers);
        }

        /// <summary>
        /// Contexts are gathered for every group, but ContainsScale is no longer called once one
        /// scale is found missing.
        /// </summary>
        private ProcessingContextTrait?[] GetGroupContexts(IBuffer[] buffers, out bool allScalesValid)
        {
            allScalesValid = true;
            var retVal = new ProcessingContextTrait?[_scaleGroups.Length];
            for (int i = 0; i < _scaleGroups.Length; i++)
            {
                var scaleGroup = _scaleGroups[i];
                retVal[i] = GetContext(scaleGroup, buffers);
                if (allScalesValid)
                {
                    allScalesValid = Owner.ContainsScale(scaleGroup.Scale);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Scans the group's buffers in input order, skips null buffers, and returns the first
        /// context trait found. It returns null if there is none.
        /// </summary>
        private static ProcessingContextTrait? GetContext(ScaleGroup scaleGroup, IBuffer[] buffers)
        {
            ProcessingContextTrait? contextTrait = null;

            for (int dimGroupIndex = 0;
                 contextTrait is null && dimGroupIndex < scaleGroup.InputIndices.Length;
                 dimGroupIndex++)
            {
                var index = scaleGroup.InputIndices[dimGroupIndex];
                var buffer = buffers[index];
                contextTrait = buffer is { } ? ProcessingContextTrait.Get(buffer.Traits) : null;
            }

            return contextTrait;
        }

        /// <summary>
        /// Represents a scale group.
        /// </summary>
        private struct ScaleGroup
        {
            public IScale Scale { get; }

            public int[] InputIndices { get; }

            public ScaleGroup(IScale scale, int[] inputIndices)
            {
                Scale = scale;
                InputIndices = inputIndices;
            }
        }
    }
}
