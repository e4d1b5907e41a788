/*
 * Sends FIR coefficients to a generated core through Tcl procedure calls and reads back the core's
 * startup latency. The constructor packs the coefficient strings into "[list ...]" chunks and
 * stores the argument lists for the finalize and latency procs. Derived classes supply the three
 * proc names. DoTclCalls sends every chunk through the append proc, then calls the finalize proc,
 * then the latency proc, whose integer reply goes into a fresh FirUpdateTaskResults. CacheKey
 * joins the core type id, both argument lists and an MD5 digest of the chunks, so helpers built
 * from identical inputs produce the same key.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.FIR
{
	public abstract class FirTclTaskHelper : TclTaskHelper<FirUpdateTaskResults>
	{
		/// <summary>
		/// Shared between DoTclCalls and the latency callback: DoTclCalls replaces it before the
		/// calls, and ParseTclProcGetGuiLatencyResult writes into it.
		/// </summary>
		private FirUpdateTaskResults _results;
		/// <summary>
		/// Built once in the constructor and reused both for the append calls and for the hash
		/// inside CacheKey, so both always see the same chunking.
		/// </summary>
		private readonly IEnumerable<string> _coefficientBatches;
		private readonly IEnumerable<string> _argsFinalizeCoefficients;
		private readonly IEnumerable<string> _argsGetLatency;

		protected abstract string TclProcessAppendCoefficients { get; }
		protected abstract string TclProcessFinalizeCoefficients { get; }
		protected abstract string TclProcessGetLatency { get; }

		/// <summary>
		/// Calls the core's procs for a device family: the coefficients (sent in batches), then the finalize and latency
		/// procs with their argument lists.
		/// </summary>
		protected FirTclTaskHelper(string deviceFamily, string logContextInfo, IEnumerable<string> coefficientStrings,
			IEnumerable<string> argsFinalizeCoefficients, IEnumerable<string> argsGetLatency)
			: base(deviceFamily, logContextInfo)
		{
			// Batching happens once, up front, so each DoTclCalls run and each CacheKey read use
			// the same chunks.
			_coefficientBatches = SplitCoefficientsIntoBatches(coefficientStrings);
			_argsFinalizeCoefficients = argsFinalizeCoefficients;
			_argsGetLatency = argsGetLatency;
		}

		/// <summary>
		/// Calls the core's procs for the target's device family with the node's coefficients: they are finalized with
		/// their width, sign and fractional bits, and the latency is asked with the data's width and sign and the rate
		/// change.
		/// </summary>
		protected FirTclTaskHelper(FirNode dfirNode, NationalInstruments.Fpga.Dfir.DeviceCharacteristics targetInfo)
			: this(targetInfo.DeviceFamily, dfirNode.ComponentName, dfirNode.BuildXilinxStyleCoefficientVector().ToList(),
				new[]
				{
					dfirNode.CoefficientWordLength.ToString(CultureInfo.InvariantCulture),
					ToSignString(dfirNode.CoefficientSign),
					dfirNode.CoefficientFractionalBits.ToString(CultureInfo.InvariantCulture),
				},
				new[]
				{
					dfirNode.InputType.GetSizeOfTypeInBits().ToString(CultureInfo.InvariantCulture),
					ToSignString(dfirNode.InputType.IsSigned()),
					dfirNode.DecimationFactor.ToString(CultureInfo.InvariantCulture),
					dfirNode.InterpolationFactor.ToString(CultureInfo.InvariantCulture),
					dfirNode.NumberOfPaths.ToString(CultureInfo.InvariantCulture),
					dfirNode.InputSamplePeriod.ToString(CultureInfo.InvariantCulture),
				})
		{
		}

		/// <summary>
		/// Walks the coefficient lengths and closes a chunk as soon as the running length passes
		/// 2048, so a chunk can end slightly over that size because it includes the coefficient
		/// that crossed the limit.
		/// </summary>
		private IEnumerable<string> SplitCoefficientsIntoBatches(IEnumerable<string> coefficientStrings)
		{
			var batches = new List<string>();
			int indexToTakeFrom = 0;

			int currentCoefficientCount = 0;
			int currentBatchStringLength = 0;
			foreach (int stringLength in coefficientStrings.Select(value => value.Length))
			{
				// The extra 1 counts the space that string.Join puts between coefficients.
				currentBatchStringLength += stringLength + 1;
				currentCoefficientCount++;

				// Example: with 9-character coefficients each adds 10, so after 204 the total is
				// 2040 and the 205th brings it to 2050, which closes a chunk of 205 coefficients.
				if (currentBatchStringLength > 2048)
				{
					// Skip and Take enumerate the source again from the start, which is why the
					// FirNode constructor passes a materialized list.
					var coefficientsBatch = coefficientStrings.Skip(indexToTakeFrom).Take(currentCoefficientCount);
					// The Tcl "[list ...]" command substitution turns the space-separated values
					// into a single list argument for the append proc.
					batches.Add("[list " + string.Join(" ", coefficientsBatch) + "]");
					indexToTakeFrom += currentCoefficientCount;
					currentCoefficientCount = 0;
					currentBatchStringLength = 0;
				}
			}

			// Add the remaining coefficients.
			if (currentCoefficientCount > 0)
			{
				var coefficientsBatch = coefficientStrings.Skip(indexToTakeFrom).Take(currentCoefficientCount);
				batches.Add("[list " + string.Join(" ", coefficientsBatch) + "]"); ;
			}

			return batches;
		}

		private static string ToSignString(bool isSigned)
		{
			// These exact words are passed to the core's procs as the sign argument.
			return isSigned ? "Signed" : "Unsigned";
		}

		public override FirUpdateTaskResults DoTclCalls(ITclSession session)
		{
			// A new result object per run, so a latency from an earlier run cannot leak into this
			// one.
			_results = new FirUpdateTaskResults();

			foreach (string batch in _coefficientBatches)
			{
				// The chunks are appended in their original order, one call each, before any
				// finalize call.
				session.CallProc(TclProcessAppendCoefficients, new[] { batch }, null);
			}

			// Finalize must come after every append so the core sees the complete coefficient set.
			session.CallProc(TclProcessFinalizeCoefficients, _argsFinalizeCoefficients, null);

			// Only the latency call has a result handler, and it is run last so the latency
			// reflects the finalized coefficients.
			session.CallProc(TclProcessGetLatency, _argsGetLatency, ParseTclProcGetGuiLatencyResult);

			return _results;
		}

		private bool ParseTclProcGetGuiLatencyResult(CallProcResult callProcResult)
		{
			int outputValue;
			// NumberStyles.Integer accepts surrounding whitespace and a leading sign, so " 12"
			// gives 12, but "12.0" fails.
			bool parseSuccessful = int.TryParse(callProcResult.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out outputValue);

			if (parseSuccessful)
			{
				// When parsing fails, StartupLatency keeps its default of 0.
				_results.StartupLatency = outputValue;
			}

			// The success flag is handed back to CallProc as the handler's result.
			return parseSuccessful;
		}

        public override string CacheKey
        {
            get
            {
                // Example: latency arguments {"16","Signed","1","1","1","10"} become
                // "16_Signed_1_1_1_10", and the four parts are then joined with "___".
                return string.Join("___", CoreTypeId, string.Join("_", _argsGetLatency), string.Join("_", _argsFinalizeCoefficients), GenerateCoefficientHash(_coefficientBatches));
            }
        }

        private string GenerateCoefficientHash(IEnumerable<string> batches)
        {
            // The hash covers the chunk strings including their "[list" and "]" wrappers, so it
            // depends on the chunking as well as the values.
            string concatinatedCoefficients = string.Concat(batches);
            var sb = new StringBuilder();
            using (var md5 = MD5.Create())
            {
                // The 16-byte MD5 digest becomes 32 lowercase hex characters through the "x2"
                // format below.
                var hash = md5.ComputeHash(Encoding.Default.GetBytes(concatinatedCoefficients));
                foreach (var t in hash)
                {
                    sb.Append(t.ToString("x2", CultureInfo.InvariantCulture));
                }
            }

            return sb.ToString();
        }
    }
}
