namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
	{
	/// <summary>
	/// The direction of terminal
	/// Input terminals are on the top-left of their node and are sources for the values flowing on the wires.
	/// Output terminals are on the bottom-right of their node and are targets from the wires.
	/// </summary>
	public enum TerminalDirection
		{
		/// <summary>
		/// Input
		/// </summary>
		Input,
		/// <summary>
		/// Output
		/// </summary>
		Output
		}
	}
