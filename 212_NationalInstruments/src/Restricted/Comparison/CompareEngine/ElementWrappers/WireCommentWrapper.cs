using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using SourceModelComparison= NationalInstruments.Comparison.CompareEngine.ElementWrappers;
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// WireCommentWrapper for the WireComment class.
	/// </summary>
	public class WireCommentWrapper : SourceModelComparison.DiagramDecorationWrapper
	{
		#region Constructor

		/// <summary>
		/// WireCommentWrapper constructor
		/// </summary>
		/// <param name="wireComment">The wire comment instance.</param>
		/// <param name="owner">The owner wrapper.</param>
		public WireCommentWrapper(WireComment wireComment, SourceModelComparison.ContentWrapper owner) : base(wireComment, owner)
		{
		}

		#endregion Constructor
        
		#region Properties

		/// <summary>
		/// The Wire Comment model instance the WireComment wrapper is wrapping around.
		/// </summary>
		public WireComment SpecificWireComment
		{
			get
			{
				// The cast throws InvalidCastException if Element is not a WireComment.
				return (WireComment)Element;
			}
		}
        
		/// <summary>
		/// Returns the DifferenceType for this wire comment
		/// </summary>
		public override NationalInstruments.Comparison.DifferenceTypes DifferenceTypes
		{
			get
			{
				// The wrapper as a whole always reports comment changes, whatever property
				// differs.
				return NationalInstruments.Comparison.DifferenceTypes.CommentChanged;
			}
		}

		#endregion Properties

		#region Visual Component Functions

		/// <inheritdoc/>
		protected override NationalInstruments.Comparison.DifferenceTypes GetDifferenceTypesForDynamicProperty(PropertySymbol propertySymbol, object sourceValue, object targetValue)
		{
			// Only the text property of a wire comment counts as a comment change.
			if (propertySymbol == WireComment.TextPropertySymbol)
			{
				return NationalInstruments.Comparison.DifferenceTypes.CommentChanged;
			}

			// Every other dynamic property, however functional it looks, is reported as a visual
			// change.
			return NationalInstruments.Comparison.DifferenceTypes.VisualChanged;
		}
		#endregion Visual Component Functions
	}
}
