using System;
using System.Windows.Threading;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataValues;

namespace NationalInstruments.MocCommon.Execution
{
    public class PeriodicVIProbeValueObserver : PeriodicProbeValueObserver
    {
        /// <summary>
        /// Caps the length of TextValue's display string for this observer.
        /// </summary>
        private const int MaxDisplayStringLength = 1000;

        protected PeriodicVIProbeValueObserver(Dispatcher dispatcher, string probeId, IFunctionExecutionService executionService, ClonePath clonePath)
            : base(dispatcher, probeId, executionService, clonePath)
        {
        }

        /// <summary>
        /// A static method which initializes a PeriodicProbeValueObserver.
        /// </summary>
        /// <param name="dispatcher"> The Dispatcher for this PeriodicProbeValueObserver. </param>
        /// <param name="probeId"> The ID for the probe. </param>
        /// <param name="executionService"> There execution service to use for getting probe data for this observer. </param>
        /// <param name="clonePath"> The path to the clone to return. </param>
        /// <returns> The newly created PeriodicValueObserver. </returns>
        public static PeriodicVIProbeValueObserver Create(Dispatcher dispatcher, string probeId, IFunctionExecutionService executionService, ClonePath clonePath)
        {
            var observer = new PeriodicVIProbeValueObserver(dispatcher, probeId, executionService, clonePath);
            // Initialize runs after construction so that setup can call virtual members on a fully
            // built object.
            observer.Initialize();
            return observer;
        }

        /// <see cref="Value"/>
        public override string TextValue
        {
            get { return DataDisplayHelper.DataToDisplayString(Value, MaxDisplayStringLength, DataType); }
        }

        /// <see cref="PeriodicProbeValueObserver.UpdateCore"/>
        protected override void UpdateCore(PeriodicUpdateCondition condition)
        {
            ProbeData? probeData = null;
            try
            {
                // GetProbeValue's return value is ignored; only a non-null probeData counts as an
                // update.
                GetProbeValue(out probeData);
            }
            catch (ObjectDisposedException)
            {
                // Reservation cancelled. This is okay to ignore, since we are updating the 
                //  display (no need to acquire reservation here).
            }
            catch (OutOfMemoryException)
            {
                // When memory runs out, the existing value is kept and probeData stays null.
                HandleOutOfMemoryGettingProbeValue();
            }

            if (probeData != null)
            {
                // The time and type are set before Value, so anything reacting to the new value
                // sees the matching type.
                LastUpdateTime = probeData.LastUpdateTime;
                DataType = probeData.ProbeValueType;
                Value = probeData.ProbeValue;
            }
        }

        /// <summary>
        /// Tries to get the probe value from the debuggable and sets the value and
        /// type in the output parameters.
        /// </summary>
        /// <returns>
        /// True if the <paramref name="probeData"/> was successfully set to an instance of the probe. False otherwise.
        /// </returns>
        protected virtual bool GetProbeValue(out ProbeData? probeData)
        {
            if (Debuggable is null)
            {
                probeData = null;
                return false;
            }
            else
            {
                return Debuggable.GetLatestProbeValue(ProbeId, out probeData);
            }
        }
    }
}
