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
	}
}
