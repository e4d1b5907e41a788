namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// A function on a target that can be debugged (breakpoints, pausing, stepping).
	/// </summary>
	public interface IDebuggableFunction
	{
	}
}
