using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
	/// <summary>
	/// Interface implemented by user to decide a specific node to reuse instead of creating a clone
	/// </summary>
	public interface INodeSelector
	{
		/// <summary>
        /// Returns the index of a node within a list to select for reuse during decomposition
		/// </summary>
		/// <param name="nodeList">list of nodes to select from</param>
        /// <returns>Index of node to select from the nodeList. Use -1 if none of the nodes are applicable</returns>
		int Select(IReadOnlyList<Node> nodeList);
	}
}
