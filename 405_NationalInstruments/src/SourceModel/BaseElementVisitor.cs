namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// A base implementation of the <see cref="IElementVisitor" /> that does not call base methods.
	/// </summary>
	public abstract class BaseElementVisitor : IElementVisitor
	{
		/// <summary>
		/// Indicates whether or not to call base methods.
		/// </summary>
		/// <value>
		/// Only <see cref="ElementVisitorBaseCalling.None" /> is supported.
		/// </value>
		public abstract ElementVisitorBaseCalling BaseCalling { get; }

		/// <inheritdoc />
		public virtual void VisitElement(Element element)
		{
		}

		/// <inheritdoc />
		public virtual void VisitContent(Content content)
		{
		}

		/// <inheritdoc />
		public virtual void VisitNode(Node node)
		{
		}

		/// <inheritdoc />
		public virtual void VisitDefinition(Definition definition)
		{
		}
	}
}
