namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Owns the runtime panel of an executable while it shows it.
	/// </summary>
	public interface IRuntimePanelOwner
	{
		/// <summary>Gets whether the owner would give the panel to another owner now.</summary>
		bool CanReleaseRuntimePanel { get; }

		/// <summary>Gives the panel to another owner.</summary>
		void ReleaseRuntimePanel(IRuntimePanelOwner newOwner);
	}
}
