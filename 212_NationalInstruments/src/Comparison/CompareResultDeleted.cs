using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison
{
	/// <summary>
	/// CompareResult that represents a deletion
	/// </summary>
	public class CompareResultDeleted : CompareResult
	{
		/// <summary>
		/// Name of the difference
		/// </summary>
		public static readonly string DeleteElement = LocalizationHelpers.NotLocalized("DeleteElement");

		/// <summary>
		/// ArtificialPropertySymbol representing the deletion property
		/// </summary>
		public static readonly ArtificialPropertySymbol DeleteElementSymbol =
			new ArtificialPropertySymbol(DeleteElement, string.Empty, (owner, source, target, types) =>
			{
				// A deletion is described by one artificial property whose source value is the
				// element's SpecificKind and whose target value is null.
				Verifier.VerifyArgumentIsNotNull(owner, "Owner cannot be null");

				// A deletion has no target side, so a non-null target is rejected rather than
				// ignored.
				if (target != null)
					throw new ArgumentException("Target must be null");
				// The source must be an ElementWrapper, because its SpecificKind becomes the
				// recorded source value.
				Verifier.VerifyArgumentIsOfType<ElementWrapper>(source, "Source must not be null");
				var sourceElementWrapper = (ElementWrapper)source;
				return new ArtificialPropertyDifferenceDescription(owner, sourceElementWrapper.SpecificKind, null,
					DeleteElementSymbol, types);
			});

		private readonly DifferenceDescription _differenceDescription;

		/// <summary>
		/// List of DifferenceDescriptions
		/// </summary>
		/// <remarks>Should only contain an ArtificialPropertyDifferenceDescription representing the singular DeleteElement property</remarks>
		public override IEnumerable<DifferenceDescription> DifferenceDescriptions
		{
			// Always yields exactly one description, the one built in the constructor or passed to
			// the cloning constructor.
			get { yield return _differenceDescription; }
		}

		/// <summary>
		///  Collection of child compare results
		/// </summary>
		/// <remarks>Will return an empty collection; CompareResultDeleted has no children</remarks>
		public override IEnumerable<CompareResult> ChildResults
		{
			get { return Enumerable.Empty<CompareResult>(); }
		}

		/// <summary>
		/// The number of changes that this compare result represents.
		/// </summary>
		public override int DifferenceCount
		{
			// A deletion counts as one change no matter how many properties the deleted element
			// had.
			get { return 1; }
		}

		/// <summary>
		/// This the number of the properties compared.
		/// </summary>
		public override int ComparePropertyCount
		{
			get { return 1; }
		}

		/// <summary>
		/// Constructor for the CompareResultDeleted and its singular ArtificialPropertyDifferenceDescription
		/// </summary>
		/// <param name="source">Source ElementWrapper</param>
		/// <param name="types">The difference types of the deletion</param>
		public CompareResultDeleted(ElementWrapper source, DifferenceTypes types)
			: base(source, null)
		{
			// Runs after the base constructor has set Source, and passes this instance as the
			// owner of the description.
			_differenceDescription = DeleteElementSymbol.CreateDifference(this, source, null, types);
		}

		/// <summary>
		/// Constructor for cloning
		/// </summary>
		private CompareResultDeleted(ElementWrapper source, DifferenceDescription difference)
			: base(source, null)
		{
			// The description is reused as is, so a clone and its original hold the same
			// description instance.
			_differenceDescription = difference;
		}

		/// <summary>
		/// Clone an instance of CompareResultDeleted
		/// </summary>
		public override object Clone()
		{
			return new CompareResultDeleted(Source, _differenceDescription);
		}

		/// <summary>
		/// Split the CompareResult into smaller chunks
		/// </summary>
		/// <param name="splitItems">Information around what should be split</param>
		/// <returns>A split version of this instance of the CompareResult</returns>
		public override CompareResult Split(IDictionary<CompareResult, IList<DifferenceDescription>> splitItems)
		{
#pragma warning disable 618
			// A deletion cannot be divided further, so it is not expected to appear as a key in
			// splitItems.
			Log.Assert(0xd3f62f63,
				!splitItems.ContainsKey(this),
				"It is impossible split an added result since it is already the smalled possible item.");
#pragma warning restore 618
			// Split never changes this instance; it always returns a clone.
			return Clone() as CompareResult;
		}
	}
}
