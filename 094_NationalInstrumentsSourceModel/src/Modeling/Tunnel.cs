using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A border node that carries data through a structure's edge into its nested diagrams; a wire
	/// that crosses the edge runs through it, so it is a joint of that composite wire.
	/// Written new: declared in no part; the members are the ones its subclasses override and the
	/// wiring operations use (as an <see cref="ICompositeWireJoint"/>).
	/// </summary>
	public abstract class Tunnel : BorderNode, ICompositeWireJoint
	{
		#region ICompositeWireJoint

		/// <summary>Gets the wire joints at the tunnel's wired terminals.</summary>
		public IEnumerable<ICompositeWireJoint> AdjacentCompositeJoints
		{
			get
			{
				return WireableTerminals.Where(t => t.Connected && t.ConnectedWireTerminal.Joint != null)
					.Select(t => (ICompositeWireJoint)t.ConnectedWireTerminal.Joint);
			}
		}

		/// <summary>Gets null: a tunnel is no wire's joint.</summary>
		public Wire ElementalWire
		{
			get { return null; }
		}

		/// <inheritdoc/>
		public bool IsCompositeBranch
		{
			get { return AdjacentCompositeJoints.Count() > 2; }
		}

		/// <inheritdoc/>
		public bool IsCompositeDangling
		{
			get { return AdjacentCompositeJoints.Count() == 1; }
		}

		/// <summary>Gets the tunnel's terminal on the given diagram, where wiring starts from.</summary>
		public IWiringStart GetWiringStart(Diagram diagram)
		{
			return WireableTerminals.FirstOrDefault(t => t.Diagram == diagram);
		}

		/// <inheritdoc/>
		public virtual bool CanTrimCompositeWireJoint
		{
			get { return CanDelete; }
		}

		/// <summary>Deletes the tunnel.</summary>
		public void TrimCompositeWireJoint()
		{
			Delete();
		}

		#endregion

		/// <summary>Gets the type of the data the tunnel passes (its first terminal's), or null when it has no terminal.</summary>
		public DataTypes.IDataType DataType
		{
			get { return WireableTerminals.Select(t => t.DataType).FirstOrDefault(); }
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitTunnel(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
