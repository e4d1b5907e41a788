namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// An executable that runs at the top of a call hierarchy on a target.
	/// </summary>
	public interface ITopLevelExecutable
	{
		/// <summary>
		/// Gets the name of the compiled artifact this executable runs.
		/// </summary>
		CompilableDefinitionName CompiledName { get; }
	}
}
