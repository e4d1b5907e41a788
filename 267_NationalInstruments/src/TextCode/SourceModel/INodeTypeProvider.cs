using System;

namespace NationalInstruments.TextCode.SourceModel
{
	/// <summary>
	/// Provides the type of a node.
	/// </summary>
	public interface INodeTypeProvider
	{
		/// <summary>
		/// Gets the node type.
		/// </summary>
		Type NodeType { get; }
	}
}
