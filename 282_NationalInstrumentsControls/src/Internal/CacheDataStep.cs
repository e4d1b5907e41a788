/*
 * Pipeline step that passes every input buffer through unchanged but first hands usable buffers to
 * their data item descriptions. The constructor fixes, for each description, which input positions
 * belong to it. On each invocation, each description receives the buffers at its positions that
 * are non-null and not flagged as invalid data. A shared scratch list collects them and is emptied
 * again after each description.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class CacheDataStep : AllDataStepBase
    {
        public CacheDataStep(IRenderableGraph owner, int inputCount, IReadOnlyDictionary<DefaultDataItemDescription, IReadOnlyList<PipelineDataDimensionInfo>> groupedDimensionInfo)
            : base(owner, inputCount)
        {
            // Input positions are computed once per description from its grouped dimension infos
            // by the base class's GetInputIndices, and stay fixed for the step's lifetime.
            _descriptionInputIndices = groupedDimensionInfo.ToDictionary(kvp => kvp.Key, kvp => GetInputIndices(kvp.Value));
        }

        protected override void Invoke(PipelineDataSet data)
        {
            var inputData = data.ExtractAll<IBuffer>();

            CacheValidData(inputData);

            data.PublishAll(inputData);
        }

        private void CacheValidData(IBuffer[] input)
        {
            foreach (var keyValuePair in _descriptionInputIndices)
            {
                var description = keyValuePair.Key;
                var indices = keyValuePair.Value;

                foreach (var index in indices)
                {
                    var item = input[index];
                    // Empty slots and buffers carrying the invalid-data trait are left out.
                    if (item != null && !item.Traits.HasBooleanTrait(BufferExtensions.InvalidData))
                    {
                        _cacheableData.Add(item);
                    }
                }

                // A description whose buffers are all missing or invalid is not updated, so it
                // keeps whatever raw data it had before.
                if (_cacheableData.Count > 0)
                {
                    description.SetRawData(_cacheableData);
                    _cacheableData.Clear();
                }
            }
        }

        private readonly Dictionary<DefaultDataItemDescription, int[]> _descriptionInputIndices;
        /// <summary>
        /// Scratch list reused across descriptions and invocations; it is empty whenever a new
        /// description starts.
        /// </summary>
        private readonly List<IBuffer> _cacheableData = new List<IBuffer>();
    }
}
