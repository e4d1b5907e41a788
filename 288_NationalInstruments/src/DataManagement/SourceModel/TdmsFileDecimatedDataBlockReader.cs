/*
 * Reads decimated TDMS data as a single block. The read optionally waits for a prerequisite task,
 * then loads the decimated buffers for the requested range and level from the decimation engine on
 * a background worker. It then switches back to the UI and reports end of data.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

#nullable enable

namespace NationalInstruments.DataManagement.SourceModel
{
    internal sealed class TdmsFileDecimatedDataBlockReader : DecimatedDataBlockReader
    {
        private bool _endOfData;

        private TDMSDecimationEngine DecimationEngine { get; }

        private Task? Waiter { get; }

        private IRange DesiredRange { get; }

        private int Level { get; }

        private bool IgnoreStartTime { get; }

        public TdmsFileDecimatedDataBlockReader(TDMSDecimationEngine decimationEngine, Task? waiter, IRange desiredRange, bool ignoreStartTime, int level)
        {
            DecimationEngine = decimationEngine;
            Waiter = waiter;
            DesiredRange = desiredRange;
            Level = level;
            IgnoreStartTime = ignoreStartTime;

            // Decimation status per plot is taken once, at construction, for the given level.
            IsPlotDataDecimated = DecimationEngine.GetPlotDecimationStatus(level);
        }

        public override bool EndOfData => _endOfData;

        public override Collection<bool> IsPlotDataDecimated { get; }

        protected override void Dispose(bool disposing)
        {
        }
        
        public override async Task<Collection<BufferCollection>?> ReadNextDataBlockAsync()
        {
            if (Waiter != null)
            {
                // Lets the caller hold back reading until earlier work, given as a task, has
                // finished.
                await Waiter;
            }

            await DecimationEngine.Host.ContinueOnBackground(AsyncTaskPriorityToken.WorkerNormal, nameof(ReadNextDataBlockAsync));
            
            // The whole requested range is read at once, so one call returns all the data.
            var decimatedArray = DecimationEngine.GetDecimatedValueFromFile(DesiredRange, IgnoreStartTime, Level);

            await DecimationEngine.Host.ContinueOnUI(AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, nameof(ReadNextDataBlockAsync));
            // Set after the read, so EndOfData reports true from then on.
            _endOfData = true;
            return decimatedArray;
        }
    }
}
