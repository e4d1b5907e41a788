using System.ComponentModel;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Provides the context used to update the designer action glyphs for a component.
	/// </summary>
	internal interface IDesignerActionContextService
	{
		/// <summary>
		/// The objects whose state determines the designer action glyphs.
		/// </summary>
		object[] Context { get; }
	}

	/// <summary>
	/// Supports grouping several changes into a single update operation.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal interface ISupportUpdate
	{
		/// <summary>
		/// Initializes a new update operation.
		/// </summary>
		void BeginUpdate();

		/// <summary>
		/// Ends an update operation.
		/// </summary>
		void EndUpdate();
	}
}
