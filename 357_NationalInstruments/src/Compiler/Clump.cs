using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// cluster like ordered set of nodes
	/// </summary>
	public sealed class Clump
	{
		/// <summary>
		/// Invalid Clump ID
		/// </summary>
		public const int InvalidClumpId = -1;

		/// <summary>
		/// Backing field kept internal so code in this assembly can set the ID directly, skipping
		/// the renumbering and the non-negative check in the ClumpId setter.
		/// </summary>
		internal int _ClumpId;

		/// <summary>
		/// Constructor
		/// </summary>
		public Clump()
			: this(InvalidClumpId)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="clumpId">ClumpId.</param>
		public Clump(int clumpId)
		{
			_nodeGroup = new NodeGroup();
			Owner = null;
			IsDiagramClump = false;
			HasParallelism = false;
			ClumpStart = null;
			ClumpEnd = null;
			_shortCount = 0;
			ParallelBits = new BitVector();
			DependUponBits = new BitVector();
			ClumpsOfDiagram = new List<Clump>();
			DownstreamClumps = new List<Clump>();
			UpstreamClumps = new List<Clump>();
			// Stored without validation, so a clump built with the default constructor keeps
			// InvalidClumpId until the ClumpId setter is used.
			_ClumpId = clumpId;
		}

		#region internal properties

		/// <summary>
		/// Bit vector of Parallel ClumpIds.
		/// A bit is set for each clump that can execute in parallel with this clump.
		/// </summary>
		internal BitVector ParallelBits { get; set; }

		#endregion

		#region public properties

		/// <summary>
		/// Gets or sets ClumpEnd
		/// </summary>
		public ClumpEnd ClumpEnd { get; set; }

		/// <summary>
		/// ClumpId of this clump.
		/// </summary>
		public int ClumpId
		{
			get { return _ClumpId; }
			set
			{
				// Negative IDs are rejected here; only the constructor can leave InvalidClumpId in
				// place.
				Verifier.Verify(value, value >= 0, ExceptionGenerator.Argument, "value");
				_ClumpId = value;
				// NOTE: Renumbering all the nodes in this clump after the clump has been created will
				// probably generate incorrect code,
				// because all of the other build utilities use the original clump ID number.
				foreach (Node node in _nodeGroup.Nodes)
				{
					// Every node already in the group is stamped with the new ID. Nodes added
					// afterwards depend on the node group to pick up the ID.
					node.SetClumpId(_ClumpId);
				}
			}
		}

		/// <summary>
		/// Clumps within this diagram
		/// </summary>
		public List<Clump> ClumpsOfDiagram { get; private set; }

		/// <summary>
		/// Gets or sets ClumpStart
		/// </summary>
		public ClumpStart ClumpStart { get; set; }

		/// <summary>
		/// Bit vector of ClumpIds that this clump depends upon.
		/// A bit is set for each clump upon which this clump depends.
		/// </summary>
		internal BitVector DependUponBits { get; set; }


		/// <summary>
		/// clumps downstream this one
		/// </summary>
		public List<Clump> DownstreamClumps { get; private set; }

		/// <summary>
		/// glob
		/// </summary>
		public Glob Glob { get; internal set; }

		/// <summary>
		/// Whether has parallelism
		/// </summary>
		public bool HasParallelism { get; set; }

		/// <summary>
		/// Whether is diagram clump
		/// </summary>
		public bool IsDiagramClump { get; set; }

		/// <summary>
		/// Whether is last diagram share
		/// </summary>
		public bool IsLastDiagramShare { get; internal set; }

		/// <summary>Maximum instruction share depth</summary>
		/// <remarks>
		/// Only consider clumps with one up stream clump, this is a recursive DFS to find the MSD
		/// </remarks>
		public int MaxShareableDepth
		{
			get
			{
				var maxDepth = 0;
				// Only clumps with exactly one upstream clump count toward depth. Zero or several
				// upstreams give 0 and stop the chain here.
				if (UpstreamClumps.Count == 1)
				{
					// A diagram clump contributes its own level but never recurses into its
					// downstream clumps.
					if (!IsDiagramClump)
					{
						foreach (var dc in DownstreamClumps)
						{
							var msd = dc.MaxShareableDepth;
							if (msd > maxDepth)
							{
								maxDepth = msd;
							}
						}
					}
					// Depth is one more than the deepest downstream chain. For example, a chain A
					// to B to C, each with one upstream, gives C=1, B=2 and A=3.
					maxDepth++;
				}
				return maxDepth;
			}
		}

		/// <summary>
		/// Nodes of this clump
		/// </summary>
		public EnumerableView<Node> Nodes => _nodeGroup.Nodes;

		/// <summary>
		/// Clump that owns me (or me)
		/// </summary>
		public Clump Owner { get; set; }

		/// <summary>
		/// Terminals on the boundary of the clump.
		/// </summary>
		/// <remarks>
		/// This is a HashSet because Terminal has an immutable-unsafe GetHashCode, so it may not be placed in a
		/// standard dictionary.  Caveat User.
		/// </remarks>
		public HashSet<Terminal> PerimeterTerminals
		{
			get { return _nodeGroup.PerimeterTerminals; }
		}

		/// <summary>
		/// Whether shares with diagram
		/// </summary>
		public bool SharesWithDiagram { get; internal set; }

		/// <summary>
		/// clumps upstream of this one
		/// </summary>
		public List<Clump> UpstreamClumps { get; private set; }

		#endregion

		#region public methods

		/// <summary>
		/// Adds node.
		/// </summary>
		/// <param name="node">Node to add to clump.</param>
		public void AddNode(Node node)
		{
			AddNode(node, true);
		}

		/// <summary>
		/// Add a node to the Clump
		/// </summary>
		/// <param name="node">DFIR Node that is to be added.</param>
		/// <param name="append">if true, add the Node after all other Nodes already added.  Param is ignored
		/// for Constant Nodes and ClumpEnd Nodes, which will always be added at the end.</param>
		public void AddNode(Node node, bool append)
		{
			Log.Assert(3360339154u, node != null, "required parameter was null");

			_nodeGroup.AddNode(node, append);
		}

		/// <summary>
		/// Adds nodeAfter.
		/// </summary>
		public void AddNodeAfter(Node node, Node nodeToInsertAfter)
		{
			Log.Assert(1928416550u, node != null && nodeToInsertAfter != null, "required parameter was null");

			_nodeGroup.AddNodeAfter(node, nodeToInsertAfter);
		}

		/// <summary>
		/// Clear clump
		/// </summary>
		public void Clear()
		{
			_nodeGroup.Clear();
		}

		/// <summary>
		/// Sets diagram bits for downstream parallelism
		/// BE CAREFUL HERE: this routine does NOT call SetDataParallelism because we depend upon the fact
		///     that we are called in forward (i.e. doneness) traversal order.  A properly designed structure
		///		would have an ordered traversal of each diagram, but Nodes (e.g. Tunnels) interjected into
		///		the diagram may not be traversed in order.
		/// </summary>
		/// <param name="clumper">owning Clumper instance.</param>
		/// <param name="ownerBits">The bits of the owning clump.</param>
		/// <param name="allDiagramBits">all diagramkbits.</param>
		internal void DiagramSetDownstreamBits(Clumper clumper, BitVector ownerBits, ref BitVector allDiagramBits)
		{
			// subdiagram lookup
			var myBits = new BitVector(ownerBits);
			// A clump always depends on itself and on every bit inherited from the owner.
			myBits.SetOneBit(_ClumpId);
			DependUponBits.Copy(myBits);
			var dependUponBits = new BitVector();

			// go through the diagram, and propagate the clumps. Don't actually affect upstream.
			var iter = Nodes.GetEnumerator();
			while (iter.MoveNext())
			{
				var node = iter.Current;
				// Nodes after ClumpEnd belong to the downstream phase below, so the first pass
				// stops at ClumpEnd and the second loop resumes the same enumerator after it.
				if (node is ClumpEnd)
				{
					break;
				}
				// otherwise set down stream bits for each structure's diagrams
				if (node is Structure structure)
				{
					foreach (var d in structure.Diagrams)
					{
						var c = d.GetAttribute<Clump>(clumper.ClumpAttribute);
						// dependUponBits is passed by ref and accumulates across subdiagrams, so
						// each nested diagram sees the bits of the diagrams that came before it.
						c.DiagramSetDownstreamBits(clumper, myBits, ref dependUponBits);
						myBits |= dependUponBits;
					}
				}
			}

			if (DownstreamClumps.Count > 0)
			{
				// get the short counts ready
				foreach (var c in ClumpsOfDiagram)
				{
					var sharesWithDiagram = c.UpstreamClumps.Count;
					// The short count is primed with the number of upstream clumps.
					// SetDownstreamBits only propagates further once all of its upstreams have
					// reached it and the count drops to zero.
					c._shortCount = sharesWithDiagram;
					if (!c.IsDiagramClump)
					{
						// Non-diagram clumps are cleared so they collect only the bits from this
						// pass. Diagram clumps keep the bits already seeded into them.
						c.DependUponBits.MakeEmpty();
					}
				}

				foreach (var dc in DownstreamClumps)
				{
					dc.SetDownstreamBits(clumper, myBits);
				}

				// Folds in the bits gathered from downstream clumps so that structures after
				// ClumpEnd inherit them.
				myBits |= DependUponBits;

				while (iter.MoveNext())
				{
					if (iter.Current is Structure structure)
					{
						foreach (var d in structure.Diagrams)
						{
							var c = d.GetAttribute<Clump>(clumper.ClumpAttribute);
							c.DiagramSetDownstreamBits(clumper, myBits, ref dependUponBits);
							myBits |= dependUponBits;
						}
					}
				}
				DependUponBits |= myBits;
			}
			else
			{
				// No Downstream so just take myself
				DependUponBits |= myBits;
			}

			// Reports the result to the caller's accumulator, which the caller ORs into its own
			// bits.
			allDiagramBits |= DependUponBits;
		}

		/// <summary>
		/// Sets DFIR upstream bits.
		/// BE CAREFUL HERE: this routine does NOT call SetDataParallelism because we depend upon the fact
		///     that we are called in forward (i.e. doneness) traversal order.  A properly designed structure
		///		would have an ordered traversal of each diagram, but Nodes (e.g. Tunnels) interjected into
		///		the diagram may not be traversed in order.
		/// </summary>
		/// <param name="clumper">The Clumper instance that owns this Clump.</param>
		/// <param name="ownerBits">The bits of the owning clump.</param>
		/// <param name="allDiagramBits">bits representing all diagrams.</param>
		internal void DiagramSetUpstreamBits(Clumper clumper, BitVector ownerBits, ref BitVector allDiagramBits)
		{
			var myBits = new BitVector(ownerBits);
			myBits.SetOneBit(_ClumpId);
			ParallelBits.Copy(myBits);
			var parallelBits = new BitVector();

			// go through the diagram after i started, and propogate the clumps. Don't actually affect downstream.
			var enumerator = _nodeGroup.Nodes.Reverse<Node>().GetEnumerator();
			while (enumerator.MoveNext())
			{
				var node = enumerator.Current;
				if (node is ClumpStart)
				{
					break;
				}
				// otherwise set up stream bits for each structure's diagrams
				if (node is Structure structure)
				{
					foreach (var d in structure.Diagrams.Reverse<Diagram>())
					{
						var c = d.GetAttribute<Clump>(clumper.ClumpAttribute);
						c.DiagramSetUpstreamBits(clumper, myBits, ref parallelBits);
						myBits |= parallelBits;
					}
				}
			}

			if (UpstreamClumps.Count > 0)
			{
				// get the short counts ready
				foreach (var c in ClumpsOfDiagram)
				{
					// In the upstream pass the count is primed from downstream edges, because each
					// downstream clump calls SetUpstreamBits once on the way up.
					var sharesWithDiagram = c.DownstreamClumps.Count;
					c._shortCount = sharesWithDiagram;
					if (!c.IsDiagramClump)
					{
						c.ParallelBits.MakeEmpty();
					}
				}

				foreach (var uc in UpstreamClumps.Reverse<Clump>())
				{
					uc.SetUpstreamBits(clumper, myBits);
				}

				myBits |= ParallelBits;  // assign this now so the bits can flow up into the other diagrams
				while (enumerator.MoveNext())
				{
					if (enumerator.Current is Structure structure)
					{
						foreach (var d in structure.Diagrams.Reverse<Diagram>())
						{
							var c = d.GetAttribute<Clump>(clumper.ClumpAttribute);
							c.DiagramSetUpstreamBits(clumper, myBits, ref parallelBits);
							myBits |= parallelBits;
						}
					}
				}
				ParallelBits |= myBits; // assign for diagram clump's return path.
			}
			else
			{
				// No upstream so just take myself
				ParallelBits |= myBits;
			}

			allDiagramBits |= ParallelBits;
			// Adding DependUponBits has to come after allDiagramBits is updated, so the dependency
			// bits do not leak into the caller's accumulator.
			ParallelBits |= DependUponBits; // must happen after above.
		}

		/// <summary>
		/// Removes node
		/// </summary>
		/// <param name="node">Node to remove from this clump.</param>
		public void RemoveNode(Node node)
		{
			Log.Assert(3111194588u, node != null, "required parameter was null");

			_nodeGroup.RemoveNode(node);
		}

		/// <summary>
		///   Sets bits on the way down stream
		/// </summary>
		/// <param name="upstreamBits">upstream Bits</param>
		/// <param name="clumper"></param>
		internal void SetDownstreamBits(Clumper clumper, BitVector upstreamBits)
		{
			var myBits = new BitVector(upstreamBits);
			myBits.SetOneBit(_ClumpId);
			DependUponBits |= myBits;

			--_shortCount;
			// A clump stops here until its last predecessor arrives. Diagram clumps never
			// propagate further, because their own Diagram* routine handles them.
			if (IsDiagramClump || _shortCount != 0)
			{
				return;
			}
			myBits |= DependUponBits;

			var _diagramDependingUponBits = new BitVector();
			foreach (var node in _nodeGroup.Nodes)
			{
				if (node is Structure structure)
				{
					foreach (var d in structure.Diagrams)
					{
						var c = d.GetAttribute<Clump>(clumper.ClumpAttribute);
						c.DiagramSetDownstreamBits(clumper, myBits, ref _diagramDependingUponBits);
						myBits |= _diagramDependingUponBits;
					}
				}
			}
			DependUponBits |= myBits;
			foreach (var dc in DownstreamClumps)
			{
				dc.SetDownstreamBits(clumper, myBits);
			}
		}

		/// <summary>
		/// Sets bits on the way up stream
		/// </summary>
		/// <param name="upstreamBits"></param>
		/// <param name="clumper">The clump helper instance that is performing the clumping</param>
		internal void SetUpstreamBits(Clumper clumper, BitVector upstreamBits)
		{
			BitVector myBits = new BitVector(upstreamBits);
			myBits.SetOneBit(_ClumpId);
			ParallelBits |= myBits;

			--_shortCount;
			if (IsDiagramClump || _shortCount != 0)
			{
				return;
			}

			myBits |= ParallelBits;

			BitVector _diagramDependingUponBits = new BitVector();
			foreach (Node node in _nodeGroup.Nodes.Reverse<Node>())
			{
				Structure structure = node as Structure;
				if (structure != null)
				{
					foreach (Diagram d in structure.Diagrams.Reverse<Diagram>())
					{
						Clump c = d.GetAttribute<Clump>(clumper.ClumpAttribute);
						c.DiagramSetUpstreamBits(clumper, myBits, ref _diagramDependingUponBits);
						myBits |= _diagramDependingUponBits;
					}
				}
			}

			ParallelBits |= myBits; // assign for diagram clump's return path.
			foreach (Clump dc in UpstreamClumps.Reverse<Clump>())
			{
				dc.SetUpstreamBits(clumper, myBits);
			}

			// Dependencies are merged only after the upstream recursion, so upstream clumps
			// receive parallel bits that do not include them.
			ParallelBits |= DependUponBits; // must be after above. also, no getting down so this can't be confused
		}

		#endregion

		#region private fields

		private readonly NodeGroup _nodeGroup;

		/// <summary>
		/// used for calculating bits
		/// </summary>
		private int _shortCount;

		#endregion
	}
}
