namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// An executable that runs at the top of a call hierarchy on a target: its compiled name, its target and its
	/// execution state are those of <see cref="IExecutable"/>.
	/// </summary>
	public interface ITopLevelExecutable : IExecutable
	{
		/// <summary>Whether a run of it as the top level is in progress (from its start, before the target reports it running).</summary>
		bool IsRunInProgressAsTopLevel { get; }
	}
}
