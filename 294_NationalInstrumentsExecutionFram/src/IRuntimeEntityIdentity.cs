namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// The identity of something built for a target and deployed to it: the name it has in the editor and
	/// the name it has at runtime.
	/// </summary>
	public interface IRuntimeEntityIdentity
	{
		/// <summary>
		/// Gets the name of the entity in the editor.
		/// </summary>
		CompilableDefinitionName EditorName { get; }

		/// <summary>
		/// Gets the name of the entity at runtime.
		/// </summary>
		string RuntimeName { get; }
	}
}
