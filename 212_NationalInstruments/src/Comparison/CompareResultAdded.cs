using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Represents a added element result
    /// </summary>
    [DebuggerDisplay("Added = {_differenceDescription}")]
    public class CompareResultAdded : CompareResult
    {
        /// <summary>
        /// Artificial symbol to be used by CompareResultAdded result to describe an added element
        /// </summary>
        public static readonly string AddElement = LocalizationHelpers.NotLocalized(nameof(AddElement));

        private readonly DifferenceDescription _differenceDescription;

        /// <summary>
        /// Specifies the artificial symbol to be used by CompareResultAdded result to describe an added element
        /// </summary>
        public static readonly ArtificialPropertySymbol AddElementSymbol = new ArtificialPropertySymbol(AddElement, string.Empty, (owner, source, target, types) =>
        {
            // An added element exists only on the target side, so a non-null source is rejected.
            Verifier.VerifyArgumentIsNotNull(owner, "Owner cannot be null");
            if (source != null)
                throw new ArgumentException("Source must be null");
            Verifier.VerifyArgumentIsOfType<ElementWrapper>(target, "Target must not be null");

            // The before-value is null and the after-value is the target's SpecificKind.
            return new ArtificialPropertyDifferenceDescription(owner, null, ((ElementWrapper)target).SpecificKind, AddElementSymbol, types);
        });

        /// <summary>
        /// Gets the list of differences of this result
        /// </summary>
        /// <seealso cref="CompareResult.DifferenceDescriptions"/>
        public override IEnumerable<DifferenceDescription> DifferenceDescriptions
        {
            get
            {
                // Only one description is ever yielded, matching DifferenceCount.
                yield return _differenceDescription;
            }
        }

        /// <summary>
        /// Gets the list of diferenec children nodes
        /// </summary>
        public override IEnumerable<CompareResult> ChildResults
        {
            get
            {
                return Enumerable.Empty<CompareResult>();
            }
        }

        /// <summary>
        /// Gets the number of differences of this result
        /// </summary>
        /// <seealso cref="CompareResult.DifferenceCount"/>
        public override int DifferenceCount
        {
            get
            {
                // The addition itself is the only difference.
                return 1;
            }
        }

        /// <summary>
        /// Gets the the number of compare properties
        /// </summary>
        /// <see cref="CompareResult.ComparePropertyCount"/>
        public override int ComparePropertyCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Constructor of this result
        /// </summary>
        /// <param name="target">Target element</param>
        /// <param name="types">Add types</param>
        public CompareResultAdded(ElementWrapper target, DifferenceTypes types) : base(null, target)
        {
            // The description is created through the symbol, so its source and target checks
            // apply, with this result as owner.
            _differenceDescription = AddElementSymbol.CreateDifference(this, null, target, types);
        }

        private CompareResultAdded(ElementWrapper target, DifferenceDescription difference) : base(null, target)
        {
            _differenceDescription = difference;
        }

        /// <summary>
        /// Gets a clone of this result
        /// </summary>
        /// <returns>Clone of this result</returns>
        /// <seealso cref="CompareResult.Clone"/>
        public override object Clone()
        {
            // The clone reuses the same description object instead of creating one owned by the
            // clone.
            return new CompareResultAdded(Target, _differenceDescription);
        }

        /// <summary>
        /// Splits this result
        /// </summary>
        /// <param name="splitItems">Map from result to difference description list</param>
        /// <returns>Compare result</returns>
        /// <seealso cref="CompareResult.Split"/>
        public override CompareResult Split(IDictionary<CompareResult, IList<DifferenceDescription>> splitItems)
        {
            // An addition cannot be split further; the assertion expects it not to be listed in
            // splitItems, and a clone is returned either way.
            Log.Assert(23544851, !splitItems.ContainsKey(this), "It is impossible split an added result since it is already the smalled possible item.");
            return Clone() as CompareResult;
        }
    }
}
