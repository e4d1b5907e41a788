using System.Collections.Generic;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Determines if any required inputs are missing and retrieves them from the cached data.
    /// Must be invoked before any other steps that transform the inputs (like AggregateStep).
    /// </summary>
    internal sealed class RetrieveCachedDataStep : AllDataStepBase
    {
        /// <summary>
        /// Maps each description to the input indices of its dimensions, in dimension order, and
        /// builds the adjuster groups from the scales each description uses.
        /// </summary>
        public RetrieveCachedDataStep(IRenderableGraph owner, int inputCount, IReadOnlyDictionary<DefaultDataItemDescription, IReadOnlyList<PipelineDataDimensionInfo>> groupedDimensionInfo) 
            : base(owner, inputCount) {
            var calculator = new AdjusterGroupCalculator();
            var scales = new HashSet<IScale>();

            foreach (var description in groupedDimensionInfo.Keys) {
                var dimensionInfos = groupedDimensionInfo[description];
                
                // Store to help invoke later.
                var indices = new int[dimensionInfos.Count];
                
                // Cleared for each description, so an input is grouped only with the scales of its
                // own description.
                scales.Clear();

                for (var i = 0; i < dimensionInfos.Count; i++) {
                    var dimensionInfo = dimensionInfos[i];
                    // Position i here must line up with buffer i of the description's raw data
                    // when cached data is restored.
                    indices[i] = dimensionInfo.InputIndex;
                    scales.Add(dimensionInfo.Scale);
                }
                
                // Store in private dictionary (replacing as necessary).
                _descriptionInputs[description] = indices;

                // Add groups to the adjuster
                foreach (var dimensionInfo in dimensionInfos) {
                    calculator.Add(dimensionInfo.InputIndex, scales);
                }
            }
            
            _adjusterGroups.AddRange(calculator.GetGroupInformation());
        }

        /// <summary>
        /// Expect input in the given description.
        /// </summary>
        /// <param name="description">Dimension description to expect.</param>
        public void Expect(DefaultDataItemDescription description) {
            // Add required inputs to the expected inputs.
            if (_descriptionInputs.TryGetValue(description, out var inputIndices)) {
                // An unknown description is ignored. Expectations accumulate until the next Invoke
                // consumes them.
                _expectedInputs.UnionWith(inputIndices);
            }
        }

        protected override void Invoke(PipelineDataSet data) {
            // Setup which inputs are available.
            _availableInputs.Clear();
            // Expected inputs count as available even when their buffer is null, so they are never
            // pulled from the cache.
            _availableInputs.UnionWith(_expectedInputs);
            
            // Reset for next use after we copy to the available list.
            _expectedInputs.Clear();

            // The index of each entry in this array is the input index used by the sets above.
            var inputs = data.ExtractAll<IBuffer>();
            
            for (var i = 0; i < inputs.Length; i++) {
                if (inputs[i] != null) {
                    _availableInputs.Add(i);
                }
            }
            
            _requiredInputs.Clear();

            // Apply the adjuster's logic for adding back inputs that belong to a group.
            if (_availableInputs.Count > 0 && _availableInputs.Count < inputs.Length) {
                foreach (var adjusterGroup in _adjusterGroups) {
                    if (_availableInputs.Overlaps(adjusterGroup)) {
                        _requiredInputs.UnionWith(adjusterGroup);
                    }
                }
            }
                
            // Remove inputs that are already available, our goal is to add back required only.
            _requiredInputs.ExceptWith(_availableInputs);

            // Iterate for any missing inputs and see if we can find the buffer in the cached data.
            if (_requiredInputs.Count > 0) {
                // Process by "description" so we can get the raw data all at once. 
                foreach (var description in _descriptionInputs.Keys) {
                    var indices = _descriptionInputs[description];
                    
                    // We control the "description indices" and the first will always be valid.
                    var firstIndex = indices[0];
                    
                    var hasInputs = _availableInputs.Contains(firstIndex);

                    // If this description's first index is NOT available, we should check the raw data.
                    if (!hasInputs) {
                        var buffers = description.GetRawData();

                        if (buffers != null) {
                            // Found some cached data, assign to the proper input indices.
                            for (var i = 0; i < indices.Length; i++) {
                                // Our local indices.
                                var index = indices[i];
                                
                                // Cached data buffer.
                                var buffer = buffers[i];
                                
                                // Assign.
                                inputs[index] = buffer;
                            }
                        }
                    }
                }
            }
            
            data.PublishAll(inputs);
        }

        public override string ToString() {
            return base.ToString() + ", Groups=" + _adjusterGroups.Count;
        }
        
        private readonly Dictionary<DefaultDataItemDescription, int[]> _descriptionInputs = new Dictionary<DefaultDataItemDescription, int[]>();
        private readonly List<ICollection<int>> _adjusterGroups = new List<ICollection<int>>();
        private readonly HashSet<int> _expectedInputs = new HashSet<int>();
        private readonly HashSet<int> _availableInputs = new HashSet<int>();
        private readonly HashSet<int> _requiredInputs = new HashSet<int>();
    }
}
