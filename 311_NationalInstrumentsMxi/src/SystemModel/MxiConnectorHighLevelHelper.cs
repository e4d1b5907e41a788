/*
 * Builds MXI connector processes from configuration data after checking that the downstream
 * entries carry port indexes 0, 1, 2 and so on, with no repeats. CreateMxiPorts copies the input
 * into a list so it can be enumerated twice, once to validate and once to build. Validation picks
 * out only the downstream entries, sorts their indexes and passes them to
 * ValidateDownstreamMxiPortIndexes. An invalid set throws ArgumentException before anything is
 * built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// High level helper for building MXI connectors.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IMxiConnectorHighLevelHelper))]
    public class MxiConnectorHighLevelHelper : HighLevelHelper, IMxiConnectorHighLevelHelper
    {
        /// <inheritdoc />
        public ICollection<IProcess> CreateMxiPorts(IEnumerable<MxiConnectorConfigData> mxiPortConfigurationData)
        {
            var configurationData = mxiPortConfigurationData.ToList();
            if (!ValidateMxiPorts(configurationData, out string errorMessage))
            {
                throw new ArgumentException(errorMessage, nameof(mxiPortConfigurationData));
            }

            return configurationData.Select(data => Helper.BuildConfigurationData(data)).ToList();
        }

        private static bool ValidateMxiPorts(IEnumerable<MxiConnectorConfigData> configurationData, out string errorMessage)
        {
            var downstreamPortIndexes = configurationData.OfType<DownstreamMxiConnectorConfigData>().Select(port => port.DownstreamPortIndex).ToList();
            downstreamPortIndexes.Sort();
            return ValidateDownstreamMxiPortIndexes(downstreamPortIndexes, out errorMessage);
        }

        /// <summary>
        /// Validate that the downstream MXI port indexes are unique and sequential starting with zero. 
        /// </summary>
        /// <param name="sortedDownstreamPortIndexes">The downstream port indexes to validate</param>
        /// <param name="errorMessage">The validation error message</param>
        /// <returns><c>true</c> if the indexes are valid, <c>false</c> otherwise</returns>
        internal static bool ValidateDownstreamMxiPortIndexes(IReadOnlyList<int> sortedDownstreamPortIndexes, out string errorMessage)
        {
            // Pairs each sorted index with its expected position and keeps the first nonzero
            // difference. [0, 1, 1] gives -1 (duplicate), [0, 2] or [1, 2] gives +1 (gap or wrong
            // start), and an empty list gives 0 and passes. The sign only means this when the
            // input is already sorted.
            var firstMisplacedIndex = sortedDownstreamPortIndexes.Zip(Enumerable.Range(0, sortedDownstreamPortIndexes.Count), (actual, expected) => actual - expected).FirstOrDefault(indexDifference => indexDifference != 0);
            if (firstMisplacedIndex == 0)
            {
                errorMessage = null;
                return true;
            }
            else if (firstMisplacedIndex > 0)
            {
                errorMessage = FormattableString.Invariant($"Downstream MXI port indices should start at 0 and increment sequentially.");
            }
            else
            {
                errorMessage = FormattableString.Invariant($"Downstream MXI port indices should be unique.");
            }

            return false;
        }
    }
}
