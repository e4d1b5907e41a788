using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class DefaultAdjusterStep : AllDataStepBase
    {
        private readonly ScaleGroup[] _scaleGroups;

        /// <summary>Creates the first and second scale adjusters.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope",
            Justification = "Purpose of method is to create objects.")]
        public static Pair<DefaultAdjusterStep, DefaultAdjusterStep> CreateAdjusters(
            IRenderableGraph owner, int inputCount,
            IReadOnlyDictionary<DefaultDataItemDescription, IReadOnlyList<PipelineDataDimensionInfo>> groupedDimensionInfo)
        {
            // Group the data input orders by the scales their dimensions map to.

            var scaleToInputs =
                new LazyLocalMap<IScale, List<Pair<DefaultDataItemDescription, int>>>(_ => new List<Pair<DefaultDataItemDescription, int>>());

            foreach (var kvp in groupedDimensionInfo)
            {
                var key = kvp.Key;
                foreach (var info in kvp.Value)
                {
                    var dimensionDataInput = Create.Pair(key, info.InputIndex);
                    scaleToInputs[info.Scale].Add(dimensionDataInput);
                }
            }

            int currentGroup = -1;
            ScaleGroup[] scaleGroups = new ScaleGroup[scaleToInputs.CurrentCount];
            Dictionary<IScale, int> scaleToGroupOrder = new Dictionary<IScale, int>(scaleGroups.Length);
            foreach (var kvp in scaleToInputs.CurrentItems)
            {
                var scale = kvp.Key;
                var dataInputs = kvp.Value.ToArray();
                var orientation = (owner.ContainsAxis(scale) ? (Orientation?) owner.GetOrientation(scale) : null);
                currentGroup++;
                scaleToGroupOrder[scale] = currentGroup;
                scaleGroups[currentGroup] = new ScaleGroup(orientation, dataInputs);
            }

            // Every distinct scale from the first pass must get exactly one group slot, so the
            // last assigned index has to equal the array length minus one.
            System.Diagnostics.Debug.Assert(currentGroup == scaleGroups.Length - 1, "Probable error in LazyLocalMap");

            // Hook up other dimension references.

            for (int og = 0; og < scaleGroups.Length; og++)
            {
                var group = scaleGroups[og];
                // Scales that are not on an axis of the owner have no orientation, and they keep a
                // null OtherDimensionGroups, which makes MarkVisibleIndices return early for them.
                if (!group.AxisOrientation.HasValue)
                {
                    continue;
                }

                var dataInputIndices = new int[group.DataInputs.Length];
                // A horizontal scale's group looks up its data's dimension 1 and any other scale
                // looks up dimension 0, so each X group points at the matching Y group and the
                // reverse.
                var otherDimensionForThisRange
                    = group.AxisOrientation.IsHorizontal() ? 1 : 0;
                for (int dp = 0; dp < group.DataInputs.Length; dp++)
                {
                    var dimensionDataInput = group.DataInputs[dp];
                    var dataInfo = dimensionDataInput.Item1;
                    var allReferencedDimensions = dataInfo.Requirements.Dimensions;
                    // First throws if the description has no dimension with that index, so every
                    // input on an oriented scale must declare both dimensions 0 and 1.
                    var otherDataDimension = allReferencedDimensions.First(
                        d => d.Index == otherDimensionForThisRange);
                    var otherSourceDimension = dataInfo.GetSourceDimension(otherDataDimension);
                    // Only the first scale mapped to the other source dimension is used. The proxy
                    // is unwrapped because scaleToGroupOrder is keyed by the scales stored in the
                    // description.
                    var allScalesForThisDimension = dataInfo.GetScales(otherSourceDimension).First();
                    var unproxiedScale = ProxyExtensions.UnwrapObserver(allScalesForThisDimension);
                    dataInputIndices[dp] = scaleToGroupOrder[unproxiedScale];
                }

                // ScaleGroup is a struct with get-only properties, so the array slot is replaced
                // with a new value rather than changed in place.
                scaleGroups[og] = new ScaleGroup(group.AxisOrientation, group.DataInputs, dataInputIndices);
            }

            // Both adjusters share one scaleGroups array. The flag decides which scales each one
            // fits and whether it purges chart state afterwards.
            var firstAdjuster = new DefaultAdjusterStep(owner, inputCount, scaleGroups, true);
            var secondAdjuster = new DefaultAdjusterStep(owner, inputCount, scaleGroups, false);
            return Create.Pair(firstAdjuster, secondAdjuster);
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="DefaultAdjusterStep"/> is the first
        /// occurence of a <see cref="DefaultAdjusterStep"/> in the <see cref="PipelineCore"/>.
        /// </summary>
        /// <value>
        ///     <see langword="true" /> if first adjuster; otherwise, <see langword="false" />.
        /// </value>
        public bool IsFirstAdjuster { get; }

        /// <summary>
        /// A method that processes data.
        /// </summary>
        /// <param name="data">
        /// All the sources of input in the pipeline, this
        /// method of processing typically accesses only one.
        /// </param> 
        protected sealed override void Invoke(PipelineDataSet data)
        {
            AdjustData(data);
        }

        #region Implementation

        private DefaultAdjusterStep(IRenderableGraph owner, int inputCount, ScaleGroup[] scaleGroups, bool isFirstAdjuster)
            : base(owner, inputCount)
        {
            _scaleGroups = scaleGroups;
            IsFirstAdjuster = isFirstAdjuster;
        }

        /// <summary>
        /// Buffers that are null or empty stay as they are. Every other slot is replaced by a
        /// readable copy that keeps no chart-state traits, and the old buffer is disposed.
        /// </summary>
        private static void PurgeChartStateFromAllBuffers(IBuffer[] buffers)
        {
            for (int i = 0; i < buffers.Length; i++)
            {
                var input = buffers[i];
                if (input == null || input.Size == 0)
                {
                    continue;
                }

                using (input)
                {
                    buffers[i] = input.GetReadable(DefaultDataItemDescription.PurgeChartState);
                }
            }
        }

        private void AdjustData(PipelineDataSet data)
        {
            var input = data.ExtractAll<IBuffer>();
            var bufferGroups = GroupBuffers(input);
            var graph = Owner as LayeredGraph;
            // When a LayeredGraph suppresses autoscaling, no range is fitted, but the second
            // adjuster still purges chart state and every buffer is still republished.
            if (graph == null || !graph.SuppressAutoScaling)
            {
                AdjustDataCore(bufferGroups);
            }

            // We need to remove the chart state now, since the data is not going to be
            // disposed when its purposes in the pipeline are ended.
            if (!IsFirstAdjuster)
            {
                PurgeChartStateFromAllBuffers(input);
            }

            data.PublishAll(input);
        }

        private IList<BufferGroup> GroupBuffers(IBuffer[] input)
        {
            var groups = new BufferGroup[_scaleGroups.Length];
            for (int g = 0; g < _scaleGroups.Length; g++)
            {
                var scaleGroup = _scaleGroups[g];
                var inputGroup = scaleGroup.DataInputs;
                int used = 0;

                // Find the buffers in this group
                var groupBuffers = new IBuffer[inputGroup.Length];
                for (int d = 0; d < inputGroup.Length; d++)
                {
                    var dataInput = inputGroup[d];
                    var bufferIndex = dataInput.Item2;
                    var buffer = input[bufferIndex];

                    // A null slot in groupBuffers marks an input that is skipped. BufferGroup and
                    // its walkers count only the non-null slots, and that count must equal used.
                    if (buffer == null || buffer.Size == 0)
                    {
                        continue;
                    }

                    // Make sure we should be adjusting this data ourselves.
                    var context = ProcessingContextTrait.Get(buffer.Traits);
                    // A buffer is also skipped when it has no processing context, so every
                    // non-null buffer in a group is known to have a context for Contexts.
                    if (context == null || !context.UseBufferForAdjusting)
                    {
                        continue;
                    }

                    used++;
                    groupBuffers[d] = buffer;
                }

                groups[g] = new BufferGroup(scaleGroup, groupBuffers, used);
            }

            return groups;
        }

        private void AdjustDataCore(IList<BufferGroup> bufferGroups)
        {
            // Now get the input for adjusting and adjust it all.
            bool anyHorizontalScaleRequiresVisibleData;
            var adjustableGroups = SortByAdjuster(bufferGroups, out anyHorizontalScaleRequiresVisibleData);
            bool anyNeedsFirstAdjuster = anyHorizontalScaleRequiresVisibleData;
            var hasAdjustsDataToFill = false;
            for (int g = 0; g < adjustableGroups.Length; g++)
            {
                var group = adjustableGroups[g];
                // When any horizontal scale needs visible data, the first adjuster fits every
                // group. Otherwise it fits only horizontal groups, and the second adjuster takes
                // the complement.
                bool isFirstAdjuster = anyNeedsFirstAdjuster || group.AxisOrientation.IsHorizontal();

                if (!IsFirstAdjuster)
                {
                    isFirstAdjuster = !isFirstAdjuster;
                }

                var mapper = group.DataMapper;
                var rangeAdjuster = TryGetRangeAdjuster(mapper);
                var showedVisibleIndices = false;
                var requiresDataAvailabilityAdjust = rangeAdjuster != null && rangeAdjuster.FitsAvailableData;
                // Only the group that sorts first decides whether fit-to-available-data is active.
                // Later groups with the same need are told to report their visible indices
                // instead.
                if (g == 0)
                {
                    hasAdjustsDataToFill = requiresDataAvailabilityAdjust;
                }
                else if (hasAdjustsDataToFill && requiresDataAvailabilityAdjust)
                {
                    group.AddTraitToAllBuffers(new NamedValueTrait("Visible Indices", true));
                    showedVisibleIndices = true;
                }

                // A fit to available data that does not use the visible region takes its extremes
                // over all values, not just the shown ones.
                if (requiresDataAvailabilityAdjust && !rangeAdjuster.RequiresVisibleData)
                {
                    group.AddTraitToAllBuffers(new NamedValueTrait(BufferExtensions.FindExtremesAcrossAllValues, true));
                }

                ScaleChangeTrait adjustmentReport;
                if (isFirstAdjuster)
                {
                    // Marking is skipped when the group was already flagged for visible indices
                    // above, so the same trait is not added twice.
                    if (rangeAdjuster != null && rangeAdjuster.RequiresVisibleData && !showedVisibleIndices)
                    {
                        group.MarkVisibleIndices(bufferGroups);
                    }

                    adjustmentReport = AdjustScale(mapper, group);
                }
                else
                {
                    // A pass that does not fit this group reports no change, so
                    // ScaleRefreshRequired stays set for the pass that does fit it.
                    adjustmentReport = ScaleChangeTrait.Zero;
                }

                // If the scale has changed, clear the ScaleRefreshRequired flag.
                if (group.Used > 0 && group.Contexts[0].ScaleRefreshRequired)
                {
                    if (!ScaleChangeTrait.Zero.Equals(adjustmentReport ?? ScaleChangeTrait.Zero))
                    {
                        foreach (var context in group.Contexts)
                        {
                            context.ScaleRefreshRequired = false;
                        }
                    }
                }
            }
        }

        private static ScaleChangeTrait AdjustScale(IDataMapper mapper, BufferGroup bufferGroup)
        {
            var buffers = bufferGroup.Buffers;

            // Use whichever margins are larger.
            var margins = bufferGroup.GetDisplayMargins()
                .Aggregate((margin, info) => Create.Pair(Math.Max(margin.Item1, info.Item1), Math.Max(margin.Item2, info.Item2)));

            return mapper.AdjustRange(buffers, margins.Item1, margins.Item2);
        }

        private static RangeAdjuster TryGetRangeAdjuster(IDataMapper dataMapper)
        {
            IRangeDataMapper rangeDataMapper;
            return !dataMapper.TryUnwrapTo(out rangeDataMapper) ? null : rangeDataMapper.RangeAdjuster;
        }

        /// <remarks>Puts buffers whose adjusters don't require visible data first.</remarks>
        private static BufferGroup[] SortByAdjuster(IEnumerable<BufferGroup> bufferGroups, out bool anyHorizontalScaleRequiresVisibleData)
        {
            // Groups with no usable buffer are dropped, so the result can be shorter than the
            // groups MarkVisibleIndices indexes by position.
            var inputGroupsArray = bufferGroups.Where(g => g.Used > 0).ToArray();
            var requiresVisibleDataFlags = new int[inputGroupsArray.Length];
            bool anyHorizontalScaleRequiresVisibleData0 = false;

            for (int g = 0; g < requiresVisibleDataFlags.Length; g++)
            {
                var group = inputGroupsArray[g];
                var rangeAdjuster = TryGetRangeAdjuster(group.DataMapper);
                bool requiresVisibleData = rangeAdjuster != null && rangeAdjuster.RequiresVisibleData;
                requiresVisibleDataFlags[g] = requiresVisibleData ? 1 : 0; // Need to convert to int for sorting
                // The check is set from the first group that needs visible data and is never set
                // again, so only that group's orientation counts.
                if (!anyHorizontalScaleRequiresVisibleData0 && requiresVisibleData)
                {
                    anyHorizontalScaleRequiresVisibleData0 = group.AxisOrientation.IsHorizontal();
                }
            }

            // Array.Sort is not stable, so groups with the same flag may come out in any order.
            // Groups whose flag is 0, meaning no visible data is needed, come first.
            Array.Sort(requiresVisibleDataFlags, inputGroupsArray);
            anyHorizontalScaleRequiresVisibleData = anyHorizontalScaleRequiresVisibleData0;
            return inputGroupsArray;
        }

        /// <summary>Indexes a scale by input buffers.</summary>
        private struct ScaleGroup
        {
            public ScaleGroup(
                Orientation? axisOrientation,
                Pair<DefaultDataItemDescription, int>[] dataInputs,
                int[] otherDimensionGroups = null)
                : this()
            {
                AxisOrientation = axisOrientation;
                DataInputs = dataInputs;
                OtherDimensionGroups = otherDimensionGroups;
            }

            /// <summary>Gets the orientation of the scale being indexed.</summary>
            public Orientation? AxisOrientation { get; }

            /// <summary>Gets the data inputs this scale applies to.</summary>
            /// <remarks>The pair's properties are the data description and the data input index.</remarks>
            public Pair<DefaultDataItemDescription, int>[] DataInputs { get; }

            /// <summary>Gets which buffer group of each data input corresponds to the opposing dimension of the data input.</summary>
            /// <remarks>If this is a group in the X-axis adjuster, the array is the Y-group corresponding
            /// to each data input, and vice versa.</remarks>
            public int[] OtherDimensionGroups { get; }
        }

        /// <summary>Represents indexed chart data.</summary>
        private struct BufferGroup
        {
            private readonly ScaleGroup _scaleGroup;

            public BufferGroup(ScaleGroup scaleGroup, IBuffer[] buffers, int used) : this()
            {
                _scaleGroup = scaleGroup;
                Buffers = buffers;
                Contexts = new ProcessingContextTrait[used];
                int bufferIndex = 0;
                // The loop ends once used non-null buffers are found. If used were larger than the
                // non-null count, Buffers would be indexed out of range.
                for (int usedIndex = 0; usedIndex < used;)
                {
                    var buffer = Buffers[bufferIndex];
                    if (buffer != null)
                    {
                        ProcessingContextTrait context = ProcessingContextTrait.Get(buffer.Traits);
                        Contexts[usedIndex] = context;
                        usedIndex++;
                    }

                    bufferIndex++;
                }
            }

            /// <summary>Gets the data inputs to this group, parallel to the scale group's data inputs.</summary>
            /// <remarks>This array's length is the number of data inputs this scale applied to in the grouping calculation.</remarks>
            public IBuffer[] Buffers { get; }

            /// <summary>Gets the contexts for the <see cref="Buffers"/> parameter.</summary>
            /// <remarks>This array's length is the number of inputs in <see cref="Buffers"/> that were valid.</remarks>
            public ProcessingContextTrait[] Contexts { get; }

            /// <summary>Returns <see cref="Contexts"/>'s length.</summary>
            public int Used => Contexts.Length;

            /// <summary>Gets the first data mapper present in the data contained in this buffer group.</summary>
            /// <remarks>This is not generally reliable.</remarks>
            public IDataMapper DataMapper => Used == 0 ? null : Contexts[0].DataMapper;

            /// <summary>Gets the <see cref="Orientation"/> of the scale this is indexed by.</summary>
            public Orientation? AxisOrientation => _scaleGroup.AxisOrientation;

            /// <summary>Adds a trait to all buffers indexed by this instance.</summary>
            /// <param name="trait">The trait to add.</param>
            public void AddTraitToAllBuffers(NamedValueTrait trait)
            {
                int bufferIndex = 0;
                for (int usedIndex = 0; usedIndex < Used;)
                {
                    var buffer = Buffers[bufferIndex];
                    if (buffer != null)
                    {
                        usedIndex++;
                        buffer.Traits.Add(trait);
                    }

                    bufferIndex++;
                }
            }

            /// <summary>Indexes the visible region of other dimension groups in this group.</summary>
            public void MarkVisibleIndices(IList<BufferGroup> bufferGroups)
            {
                var otherDimensionGroups = _scaleGroup.OtherDimensionGroups;
                if (otherDimensionGroups == null)
                {
                    return;
                }

                int g = 0;
                for (int d = 0; d < Used;)
                {
                    // Buffers, DataInputs and OtherDimensionGroups run in parallel, so g indexes
                    // all three while d counts only the buffers in use.
                    IBuffer dataInput = Buffers[g];
                    if (dataInput != null)
                    {
                        d++;
                        var otherGroupIdx = otherDimensionGroups[g];
                        // This indexes by the position of the scale group, so bufferGroups must be
                        // the full GroupBuffers result and not the filtered, sorted array.
                        var otherDimensionGroup = bufferGroups[otherGroupIdx];
                        var dataDescription = _scaleGroup.DataInputs[g].Item1;
                        var inputIndexInOtherGroup =
                            otherDimensionGroup._scaleGroup.DataInputs.IndexOf(dp => dataDescription.Equals(dp.Item1));

                        NamedIndicesTrait visibleIndicesTrait = BufferExtensions.CreateVisibleIndicesTrait(otherDimensionGroup.Buffers[inputIndexInOtherGroup],
                            otherDimensionGroup.DataMapper);
                        if (visibleIndicesTrait != null)
                        {
                            dataInput.Traits.Add(visibleIndicesTrait);
                        }
                    }

                    g++;
                }
            }

            public IEnumerable<Pair<double, double>> GetDisplayMargins() => Contexts.Select(c => c.DisplayMargin);
        }
        #endregion
    }
}
