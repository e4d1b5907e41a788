namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// An executable that runs at the top of a call hierarchy on a target: its compiled name, its target and its
	/// execution state are those of <see cref="IExecutable"/>.
	/// </summary>
	public interface ITopLevelExecutable : IExecutable
	{
	}
}
