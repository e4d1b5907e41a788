using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.CommonModel
{
	/// <summary>
	/// The common NI.Plugins.Common IInstanceCreationData graph terminal info class.
	/// </summary>
	public sealed class CommonPluginNodeTerminalInfo
	{
		/// <summary>
		/// Gets or sets the name of the terminal.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the direction of the terminal.
		/// </summary>
		public Direction Direction { get; set; }

		/// <summary>
		/// Gets or sets the type of the terminal.
		/// </summary>
		public ValriTor DataType { get; set; }

		/// <summary>
		/// Gets or sets the side index of the terminal.
		/// </summary>
		public SideIndex SideIndex { get; set; }

		/// <summary>
		/// Gets or sets a value indicating how this terminal is used in the scope of a node.
		/// </summary>
		public NationalInstruments.Dfir.TerminalUsage Usage { get; set; } = NationalInstruments.Dfir.TerminalUsage.ComputeExecution;
	}
}
