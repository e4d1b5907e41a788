namespace NationalInstruments.LabVIEW.ILBackEndCompiler.Model
	{
	/// <summary>
	/// Common interface for accessing the Error Input and Error Output of Well-Behaved nodes
	/// </summary>
	public interface IHasErrorTerminals
		{
		/// <summary>
		/// Gets the error input terminal.
		/// </summary>
		/// <value>The error input terminal.</value>
		Terminal ErrorInputTerminal { get; }

		/// <summary>
		/// Gets the error output terminal.
		/// </summary>
		/// <value>The error output terminal.</value>
		Terminal ErrorOutputTerminal { get; }
		}
	}
