using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Represents a service capable of providing connected neighbors given a system model content.
	/// </summary>
	public interface IConnectivityService
	{
		/// <summary>
		/// Gets an enumeration of all siblings who are connected via ports or channels.
		/// </summary>
		/// <remarks>
		/// This method will return processes that are connected at any level in the hierarchy. For example, consider these root level processes: A and B, connected in this
        /// order. Now consider sub processes A1, below A, and B1, below B. If A and B1 are connected, calling this method with argument A will
        /// return B, and calling with A1 will return B1 as all use channels to connect in any way. 
		/// </remarks>
		/// <param name="content">The content to query the connected neighbors.</param>
		/// <returns>
		/// Enumeration of neighbors.
		/// </returns>
		IEnumerable<IProcess> GetConnectedNeighbors(IProcess content);
	}
}
