using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Comparison;
using System;
using SourceModelWrapper = NationalInstruments.Comparison.CompareEngine.ElementWrappers;
namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
	/// <summary>
	/// CommentWrapper for the Comment class.
	/// </summary>
	public class CommentWrapper : SourceModelWrapper.DiagramDecorationWrapper
	{
		#region Constructor

		/// <summary>
		/// CommentWrapper constructor
		/// </summary>
		/// <param name="comment">The comment instance.</param>
		/// <param name="owner">The owner wrapper.</param>
		public CommentWrapper(NationalInstruments.MocCommon.SourceModel.Comment comment, SourceModelWrapper.ContentWrapper owner) 
			: base(comment, owner)
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The Comment model instance the CommentWrapper wrapper is containing.
		/// </summary>
		public NationalInstruments.MocCommon.SourceModel.Comment SpecificComment
		{
			get
			{
				// The cast throws InvalidCastException if Element is not a Comment.
				return (NationalInstruments.MocCommon.SourceModel.Comment)Element;
			}
		}

		/// <summary>
		/// Returns the DifferenceType for this node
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
			// The content symbol comes from DiagramText, not Comment, so only that inherited
			// content property counts as a comment change.
			if (propertySymbol == DiagramText.ContentPropertySymbol)
			{
				return NationalInstruments.Comparison.DifferenceTypes.CommentChanged;
			}

			// Every other dynamic property is reported as a visual change.
			return NationalInstruments.Comparison.DifferenceTypes.VisualChanged;
		}
		#endregion Visual Component Functions
	}
}
