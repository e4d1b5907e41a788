using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Fpga.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DDS
{
    /// <summary>
    ///     Based Base Tcl Task Helper as provided by the base <see cref="Actor"/>. <br/>
    ///     Invokes the <see cref="TclProcessGetLatency"/> to retrieve the IP's latency.
    /// </summary>
    public abstract class DDSTclTaskHelper : TclTaskHelper<DDSUpdateTaskResults>
    {
        /// <summary>
        /// The same argument list goes to the latency proc and into CacheKey, so equal arguments
        /// share one cached result.
        /// </summary>
        readonly IEnumerable<string> _args;
        private DDSUpdateTaskResults _results;

        /// <summary>
        ///     The Tcl process to Get the IP's latency based on the current property state.
        /// </summary>
        protected abstract String TclProcessGetLatency { get; }

        /// <summary>
        ///     Asks the latency of the node's core for the target's device family: the arguments are the phase width and the
        ///     phase angle width the core's settings give.
        /// </summary>
        protected DDSTclTaskHelper(DDSNode dfirNode, DeviceCharacteristics targetInfo)
            : base(targetInfo.DeviceFamily, dfirNode.ComponentName)
        {
            uint phaseAngleWidth = CalculatePhaseAngleWidth(dfirNode.NoiseShapingMode, dfirNode.OutputWidth, dfirNode.PhaseWidth);
            _args = new[] { dfirNode.PhaseWidth.ToString(CultureInfo.InvariantCulture), phaseAngleWidth.ToString(CultureInfo.InvariantCulture) };
        }

        /// <summary>
        ///     Algorithm to calculate the modified phase angle width.
        /// </summary>
        private uint CalculatePhaseAngleWidth(NoiseShapingMode noiseShapingMode, uint outputWidth, uint phaseWidth)
        {
            // Worked numbers: dithering with outputWidth 20 gives 18, capped to 16. The default
            // branch with phaseWidth 12 and outputWidth 14 gives 12. With phaseWidth 20 it gives
            // outputWidth.
            if (noiseShapingMode == NoiseShapingMode.Phase_Dithering)
            {
                uint phaseAngleWidth = outputWidth - 2;
                if (phaseAngleWidth > 16) //SPR:591008
                    return 16;
                return phaseAngleWidth;
            }
            else if (noiseShapingMode == NoiseShapingMode.Taylor_Series_Corrected)
            {
                return 11;
            }
            else
            {
                if (phaseWidth <= 16)
                {
                    //Phase width <= 16 => min(outputWidth, phaseWidth)
                    return (outputWidth >= phaseWidth) ? phaseWidth : outputWidth;
                }
                else
                {
                    return outputWidth;
                }
            }
        }

        /// <summary>
        ///     Do the Tcl calls to actually update the data. <br/>
        ///     Must be done outside of the lock.
        /// </summary>
        /// <param name="session"></param>
        /// <returns>The number of results calculated from the Tcl calls.</returns>
        public override DDSUpdateTaskResults DoTclCalls(ITclSession session)
        {
            // A fresh result object on every call keeps a previous run's latency from carrying
            // over. If parsing fails, Latency keeps its default.
            this._results = new DDSUpdateTaskResults();

            // Invoke the TCL task to get the latency of DDS IP as per updated states
            session.CallProc(TclProcessGetLatency, _args, ParseTclProcessGetLatencyResult);

            return this._results;
        }

        /// <summary>
        ///     Parses the results from the TCL call of the ‘getLatency’ function.
        /// </summary>
        /// <param name="callProcResult"></param>
        /// <returns>Result of <see cref="int.TryParse(string, out int)"/></returns>
        private bool ParseTclProcessGetLatencyResult(CallProcResult callProcResult)
        {
            int latency;
            // Invariant culture and NumberStyles.Integer accept surrounding whitespace and a
            // leading sign, but no group separators, whatever the host locale.
            bool success = int.TryParse(callProcResult.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out latency);
            if (success) _results.Latency = latency;
            return success;
        }

        /// <summary>
        ///     A value is appended to each cache key returned by base class to uniquely identify the core.
        /// </summary>
        public override String CacheKey
        {
            get
            {
                // With args "28" and "16", the key is CoreTypeId + "___28_16". With no args, it
                // ends in "___".
                return CoreTypeId + "___" + String.Join("_", _args);
            }
        }
    }
}
