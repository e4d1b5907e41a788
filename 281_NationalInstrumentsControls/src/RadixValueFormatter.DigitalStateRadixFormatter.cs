/*
 * Formats and parses DigitalState values by handing them to one shared
 * RadixFormatter<DigitalState>, always in base 2 whatever base the caller passes.
 */
using System;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls
{
	public partial class RadixValueFormatter
	{
		private sealed class DigitalStateRadixFormatter : IRadixFormatter<DigitalState>
		{
			/// <summary>
			/// Replaces the radixBase argument in both methods, so digital states always appear as
			/// binary characters.
			/// </summary>
			private const int DigitalStateRadixBase = 2;
			private static readonly RadixFormatter<DigitalState> _formatter = new RadixFormatter<DigitalState>();

			public string Format(DigitalState value, int radixBase, Alphabet alphabet,
				ContinuousNumberCompositor compositor, bool? isSigned)
			{
				return _formatter.Format(value, DigitalStateRadixBase, alphabet, compositor, isSigned);
			}

			public Tuple<DigitalState> AttemptParse(string input, int radixBase, Alphabet alphabet,
				ContinuousNumberCompositor compositor, out bool overflow)
			{
				return _formatter.AttemptParse(input, DigitalStateRadixBase, alphabet, compositor, out overflow);
			}
		}
	}
}
