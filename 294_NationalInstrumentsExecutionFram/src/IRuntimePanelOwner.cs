namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Owns the runtime panel of an executable while it shows it.
	/// </summary>
	public interface IRuntimePanelOwner
	{
	}
}
