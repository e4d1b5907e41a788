namespace NationalInstruments.ExecutionFramework
{
	/// <summary>
	/// Provides the id of the node that is about to execute.
	/// </summary>
	public interface IProvidePendingNodeId
	{
		/// <summary>
		/// Gets the id of the pending node.
		/// </summary>
		string PendingNode { get; }
	}
}
