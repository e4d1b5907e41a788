namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	using Resources = NationalInstruments.Serial.SystemDesign.Resources.LocalizedStrings;

	// The enum itself is built from SerialPortTransceiverMode.cs (the public one with the driver's values).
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
