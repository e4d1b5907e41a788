namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A structure with one nested diagram and simple tunnels.
	/// Written new: declared in no part; the members are the ones its callers use.
	/// </summary>
	public abstract class SimpleStructure : Structure
	{
		/// <summary>
		/// Registers a simple tunnel that was put on the structure: its outer terminal is aliased on
		/// the structure and its inner terminal on the nested diagram.
		/// </summary>
		public void AddSimpleTunnel(SimpleTunnel tunnel)
		{
			BorderNodeTerminal outer = tunnel.PrimaryOuterTerminal;
			if (outer != null && !Terminals.Contains(outer))
			{
				Terminals.AddAlias(outer);
			}
			NestedDiagram diagram = PrimaryNestedDiagram;
			BorderNodeTerminal inner = tunnel.InnerTerminal;
			if (inner != null && diagram != null && !diagram.Terminals.Contains(inner))
			{
				diagram.Terminals.AddAlias(inner);
			}
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor.BaseCalling == ElementVisitorBaseCalling.Before)
			{
				base.AcceptVisitor(visitor);
			}
			visitor.VisitSimpleStructure(this);
			if (visitor.BaseCalling == ElementVisitorBaseCalling.After)
			{
				base.AcceptVisitor(visitor);
			}
		}
	}
}
