using System;
using System.Text;
using NationalInstruments.Restricted;
using NationalInstruments.UI.Converters;

namespace NationalInstruments.UI
{
	/// <summary>
	/// How a digital waveform plot labels a sample (written new: declared nowhere in the tree): as the number the
	/// states of its signals make, signal 0 the lowest bit, in binary, octal, decimal or hexadecimal, or not at all.
	/// A sample with a state other than 0 or 1 has no number; its label is then the states' characters.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(DigitalLabelFormatConverter))]
	public abstract class DigitalWaveformSampleFormat : EnumObject
	{
		private static readonly DigitalWaveformSampleFormat none = new NumberFormat("None", 0);
		private static readonly DigitalWaveformSampleFormat binary = new NumberFormat("Binary", 2);
		private static readonly DigitalWaveformSampleFormat octal = new NumberFormat("Octal", 8);
		private static readonly DigitalWaveformSampleFormat decimalFormat = new NumberFormat("Decimal", 10);
		private static readonly DigitalWaveformSampleFormat hexadecimal = new NumberFormat("Hexadecimal", 16);

		public static DigitalWaveformSampleFormat None { get { return none; } }

		public static DigitalWaveformSampleFormat Binary { get { return binary; } }

		public static DigitalWaveformSampleFormat Octal { get { return octal; } }

		public static DigitalWaveformSampleFormat Decimal { get { return decimalFormat; } }

		public static DigitalWaveformSampleFormat Hexadecimal { get { return hexadecimal; } }

		public override Type UnderlyingType
		{
			get { return typeof(DigitalWaveformSampleFormat); }
		}

		/// <summary>The label of the sample in this format.</summary>
		public abstract string FormatSample(object context, DigitalWaveformSample sample);

		/// <summary>The label drawn for the sample: its formatted label, or "" for no sample.</summary>
		internal string GetValidLabel(object context, DigitalWaveformSample sample)
		{
			return sample == null ? string.Empty : FormatSample(context, sample);
		}

		private sealed class NumberFormat : DigitalWaveformSampleFormat
		{
			private readonly string name;
			private readonly int radix;

			public NumberFormat(string name, int radix)
			{
				this.name = name;
				this.radix = radix;
			}

			public override string Name
			{
				get { return name; }
			}

			public override string FormatSample(object context, DigitalWaveformSample sample)
			{
				if (sample == null)
				{
					throw ExceptionBuilderBase.ArgumentNull("sample");
				}
				if (radix == 0)
				{
					return string.Empty;
				}
				int count = sample.States.Count;
				StringBuilder states = new StringBuilder(count);
				bool isNumber = true;
				for (int i = count - 1; i >= 0; i--)
				{
					DigitalState state = sample.States[i];
					isNumber &= state == DigitalState.ForceDown || state == DigitalState.ForceUp;
					states.Append(DigitalStateUtility.ToChar(state));
				}
				if (!isNumber || count == 0)
				{
					return states.ToString();
				}
				// The digits of the number, lowest first: each signal adds its bit, signal 0 the lowest.
				int[] digits = new int[] { 0 };
				int digitCount = 1;
				for (int i = count - 1; i >= 0; i--)
				{
					int carry = sample.States[i] == DigitalState.ForceUp ? 1 : 0;
					for (int d = 0; d < digitCount; d++)
					{
						int value = digits[d] * 2 + carry;
						digits[d] = value % radix;
						carry = value / radix;
					}
					if (carry > 0)
					{
						if (digitCount == digits.Length)
						{
							Array.Resize(ref digits, digits.Length * 2);
						}
						digits[digitCount++] = carry;
					}
				}
				StringBuilder text = new StringBuilder(digitCount);
				for (int d = digitCount - 1; d >= 0; d--)
				{
					text.Append("0123456789ABCDEF"[digits[d]]);
				}
				return text.ToString();
			}
		}
	}
}
