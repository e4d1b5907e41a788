using System.Collections.Generic;
using System;
using System.Globalization;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FFT
{
    /// <summary>
    /// An abstract class that can be inherited by classes that do individual Tcl calls
    /// for the different versions of the FFT core.
    /// </summary>
    public abstract class FFTTclTaskHelper : TclTaskHelper<FFTUpdateTaskResults>
    {
        #region Fields

        private readonly IEnumerable<string> _args;

        private FFTUpdateTaskResults _results;

        #endregion

        /// <summary>
        /// Calls the core's procs for a device family with one argument list (the FFT's settings).
        /// </summary>
        protected FFTTclTaskHelper(string deviceFamily, string logContextInfo, IEnumerable<string> args)
            : base(deviceFamily, logContextInfo)
        {
            _args = args;
        }

        /// <summary>
        /// Calls the core's procs for the target's device family with the node's settings: transform length,
        /// implementation, input width, target clock frequency and throughput.
        /// </summary>
        protected FFTTclTaskHelper(FFTNode dfirNode, NationalInstruments.Fpga.Dfir.DeviceCharacteristics targetInfo)
            : this(targetInfo.DeviceFamily, dfirNode.ComponentName, new[]
            {
                dfirNode.TransformLength.ToString(CultureInfo.InvariantCulture),
                dfirNode.Implementation.ToString(),
                dfirNode.InputTypeXilinxLevel.GetSizeOfTypeInBits().ToString(CultureInfo.InvariantCulture),
                dfirNode.TargetClockFrequency.ToString(CultureInfo.InvariantCulture),
                dfirNode.TargetThroughput.ToString(CultureInfo.InvariantCulture),
            })
        {
        }

        #region TclTaskHelper overrides
 
        /// <inheritdoc/>
        public override string CacheKey
        {
            // The key is the core type id, three underscores, then the args joined by "_". For
            // example, id FFT9 with args a, b gives "FFT9___a_b". Equal ids and args share one
            // cached result.
            get { return string.Concat(CoreTypeId, "___", string.Join("_", _args)); }
        }

        /// <inheritdoc/>
        public override FFTUpdateTaskResults DoTclCalls(ITclSession session)
        {
            // A fresh object on every call keeps an earlier call's values out of this result. The
            // parsers write into this field, so calls on one instance must not overlap.
            _results = new FFTUpdateTaskResults();

            // Each parser stores its value only when parsing succeeds. A failed parse leaves that
            // property at 0, or at the enum's zero value.
            session.CallProc(TclProcessGetBlockRamStages, _args, ParseTclProcGetBlockRAMStagesResult);
            session.CallProc(TclProcessGetImplementation, _args, ParseTclProcGetImplementationResult);
            session.CallProc(TclProcessGetTransformLatency, _args, ParseTclProcGetTransformLatencyResult);
            
            return _results;
        }

        #endregion

        #region Tcl Procs that need to be implemented in derived classes

        /// <summary>
        /// Gets the Tcl proc that will provide the block RAM stages.
        /// </summary>
        protected abstract string TclProcessGetBlockRamStages { get; }

        /// <summary>
        /// Gets the Tcl proc that will provide the implementation structure.
        /// </summary>
        protected abstract string TclProcessGetImplementation { get; }

        /// <summary>
        /// Gets the Tcl proc that will provide the Tcl for the transform latency.
        /// </summary>
        protected abstract string TclProcessGetTransformLatency { get; }

        #endregion

        #region Tcl result parsers

        private bool ParseTclProcGetBlockRAMStagesResult(CallProcResult callProcResult)
        {
            int result;
            // The invariant culture makes the session's text parse the same on every machine
            // locale.
            bool isValid = int.TryParse(callProcResult.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

            if (isValid)
            {
                _results.BlockRamStages = result;
            }

            return isValid;
        }

        private bool ParseTclProcGetImplementationResult(CallProcResult callProcResult)
        {
            Implementation result;
            // The text must name an Implementation member with matching case. Enum.TryParse also
            // accepts numeric strings.
            bool isValid = Enum.TryParse(callProcResult.Value, out result);

            if (isValid)
            {
                _results.Implementation = result;
            }

            return isValid;
        }

        private bool ParseTclProcGetTransformLatencyResult(CallProcResult callProcResult)
        {
            int result;
            bool isValid = int.TryParse(callProcResult.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result);

            if (isValid)
            {
                _results.TransformLatency = result;
            }

            return isValid;
        }
        #endregion
    }
}
