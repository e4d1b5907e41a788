using System.Collections.Generic;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Compiler
{
	internal sealed class NodeHasOverloadsCache
	{
		public NodeHasOverloadsResult CheckForOverloads(Node node)
		{
			// A node with no group, or with a null group name, never has overloads.
			if (node is IOverloadGroup overloadGroup && overloadGroup.OverloadGroup != null)
			{
				bool hasOverloads;
				if (_nodeGroupHasOverloadsCache.TryGetValue(overloadGroup.OverloadGroup, out hasOverloads))
				{
					return (hasOverloads ? NodeHasOverloadsResult.Yes : NodeHasOverloadsResult.No);
				}
				else
				{
					// DoNotKnow tells the caller to work out the answer itself and then store it
					// with SetNodeHasOverloads.
					return NodeHasOverloadsResult.DoNotKnow;
				}
			}

			return NodeHasOverloadsResult.No;
		}

		public void SetNodeHasOverloads(Node node, NodeHasOverloadsResult hasOverloads)
		{
			if (hasOverloads == NodeHasOverloadsResult.DoNotKnow)
			{
				// Unlikely any code uses this value but to ensure changes work, the same named constant is
				// used both when checking the value and setting it.
				return;
			}

			// A null OverloadGroup here would make the dictionary indexer throw
			// ArgumentNullException.
			if (node is IOverloadGroup overloadGroup)
			{
				var hasOverloadsAsBool = (hasOverloads == NodeHasOverloadsResult.Yes);
				_nodeGroupHasOverloadsCache[overloadGroup.OverloadGroup] = hasOverloadsAsBool;
			}
		}

		/// <summary>
		/// Keyed by group name, so every node in the same group shares one entry.
		/// </summary>
		private readonly Dictionary<string, bool> _nodeGroupHasOverloadsCache = new Dictionary<string, bool>();
	}
}
