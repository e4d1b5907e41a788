namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// The top diagram of a definition.
	/// Written new: declared in no part; the members are the ones its subclasses override and its callers use.
	/// </summary>
	public abstract class RootDiagram : Diagram
	{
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
