namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// The top diagram of a definition.
	/// Written new: declared in no part; the members are the ones its subclasses override and its callers use.
	/// </summary>
	public abstract class RootDiagram : Diagram
	{
		/// <summary>
		/// Wires a terminal to another terminal of the diagram's elements (the wiring tool's auto wire), in the
		/// active transaction.
		/// </summary>
		public Wire WireBetween(WireableTerminal source, WireableTerminal destination)
		{
			var context = source.StartWiring(WiringScope.InterDiagram, WireDanglingEndHandling.Clip);
			context.EndOnTerminal(WireRouteHint.AnyDirection, destination);
			// The context hands its joints on when it ends (its current wire is then null): the wire is the destination's.
			return destination.ConnectedWireTerminal == null ? null : destination.ConnectedWireTerminal.Wire;
		}

		/// <summary>
		/// Wires a wire's joint (the end of a wire left when its terminal went) to a terminal, in the active transaction.
		/// </summary>
		public Wire WireBetween(WireJoint source, WireableTerminal destination)
		{
			var context = source.StartWiring(WiringScope.InterDiagram, WireDanglingEndHandling.Clip);
			context.EndOnTerminal(WireRouteHint.AnyDirection, destination);
			// The context hands its joints on when it ends (its current wire is then null): the wire is the destination's.
			return destination.ConnectedWireTerminal == null ? null : destination.ConnectedWireTerminal.Wire;
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitRootDiagram(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
