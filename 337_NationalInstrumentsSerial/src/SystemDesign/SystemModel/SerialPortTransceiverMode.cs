using Resources = NationalInstruments.Serial.SystemDesign.Resources.LocalizedStrings;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>
	/// The value is persisted through an enum serializer, so renaming or removing a member can
	/// break stored settings.
	/// </summary>
	internal enum SerialPortTransceiverMode
	{
		/// <summary>Behaves in accordance with hardware device's TR mode. Corresponds with TransceiverMode.FourWireAuto.</summary>
		Auto,

		/// <summary>Four wire. Corresponds with TransceiverMode.TransceiverMode.FourWireAuto.</summary>
		FourWireAuto,

		/// <summary>3 wire. Corresponds with TransceiverMode.TransceiverMode.TwoWireWithEcho.</summary>
		TwoWireWithEcho,

		/// <summary>2 wire with no echo. Corresponds with TransceiverMode.TransceiverMode.TwoWireWithNoEcho.</summary>
		TwoWireWithNoEcho,

		/// <summary>Behaves in accordance with hardware device's TR mode. Corresponds with TransceiverMode.TransceiverMode.TwoWireAuto.</summary>
		TwoWireAuto,

		/// <summary>Data Terminal Equipment. Corresponds with TransceiverMode.TransceiverMode.DTE.</summary>
		DTE,

		/// <summary>Data Communication Equipment. Corresponds with TransceiverMode.TransceiverMode.DCE.</summary>
		DCE,
	}

	/// <summary>
	/// Turns a transceiver mode into its localized label for display.
	/// </summary>
	internal static class SerialPortTransceiverModeExtensions
	{
		/// <summary>
		/// Auto and any value outside the defined members share the Auto label, since the switch
		/// falls through to default.
		/// </summary>
		public static string ToDisplayString(this SerialPortTransceiverMode mode)
		{
			// Auto has no case of its own and is handled by default.
			switch (mode)
			{
				case SerialPortTransceiverMode.FourWireAuto:
					return Resources.FourWireAuto;

				case SerialPortTransceiverMode.TwoWireWithEcho:
					return Resources.TwoWireWithEcho;

				case SerialPortTransceiverMode.TwoWireWithNoEcho:
					return Resources.TwoWireWithNoEcho;

				case SerialPortTransceiverMode.TwoWireAuto:
					return Resources.TwoWireAuto;

				case SerialPortTransceiverMode.DTE:
					return Resources.Dte;

				case SerialPortTransceiverMode.DCE:
					return Resources.Dce;

				default:
					return Resources.Auto;
			}
		}
	}
}
