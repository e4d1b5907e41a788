using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Method output terminal info.
	/// </summary>
	public sealed class MethodOutputTerminalInfo
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public MethodOutputTerminalInfo(Terminal terminal, ValriTor dataType, string name)
		{
			// The data type and name are fixed at construction; only the terminal can be
			// reassigned later.
			MethodTerminal = terminal;
			DataType = dataType;
			Name = name;
		}

		/// <summary>
		/// Method terminal.
		/// </summary>
		public Terminal MethodTerminal { get; set; }
		/// <summary>
		/// Method output data type.
		/// </summary>
		public ValriTor DataType { get; private set; }
		/// <summary>
		/// Method output terminal name.
		/// </summary>
		public string Name { get; private set; }
	}
}
