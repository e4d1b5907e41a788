using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure.Primitives
{
	/// <summary>
	/// TraitGroup represents an unordered logical AND'd set of Traits (it is also a Trait itself, which can be useful).
	/// Precedence of traits within the group is similar to what it would be if they were part of a flat hierarchy (for example, in XML).
	/// Traits at an early index override those after them (from [0] down to [N]).
	/// </summary>
	[Serializable]
	public sealed class TraitGroup : Trait
	{
		#region Fields
		private readonly ReadOnlyCollection<Trait> _traits;
		private readonly int _hash;
		#endregion Fields

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the TraitGroup class from an array of Traits.
		/// </summary>
		/// <param name="traits">The Traits to group.</param>
		public TraitGroup(params Trait[] traits)
			: base(TraitScope.BufferScope)
		{
			// Null elements are rejected here, so Contains and hashing can call members on every
			// element.
			traits.GuardParam("traits").NotNull().NoNullElements();

			// Don't want to store a reference to the actual array, just in case it gets changed externally.
			Trait[] traitsCopy = new Trait[traits.Length];
			traits.CopyTo(traitsCopy, 0);
			_traits = new ReadOnlyCollection<Trait>(traitsCopy);
			foreach (Trait trait in traitsCopy)
			{
				// The hash is order-sensitive, so groups holding the same traits in a different
				// order hash differently and also compare unequal.
				_hash = ((_hash << 5) + _hash) ^ trait.GetHashCode();
			}
		}
		#endregion Constructors

		#region Public Properties
		/// <summary>
		/// Gets the traits contained in this set.
		/// </summary>
		public ReadOnlyCollection<Trait> Traits
		{
			get { return _traits; }
		}
		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// Returns whether the TraitGroup contains or derives from the equal of the incoming trait.
		/// </summary>
		/// <param name="trait">The trait to search in.</param>
		/// <param name="target">The trait to search for in this group.</param>
		/// <returns>True iff the Trait contains a Trait that is or derives from the incoming trait.</returns>
		public static bool Contains(Trait trait, Trait target)
		{
			// Only target is checked; a null trait simply fails the Equals test.
			target.GuardParam("target").NotNull();
			return DoesContain(trait, target);
		}

		static bool DoesContain(Trait trait, Trait target)
		{
			if (target.Equals(trait))
			{
				return true;
			}

			TraitGroup groupTrait = trait as TraitGroup;
			// Searches nested groups recursively at any depth.
			return (groupTrait != null) && groupTrait.Traits.Any(t => DoesContain(t, target));
		}
		#endregion Public Methods

		#region Trait overrides

		/// <inheritdoc/>
		public override string ToString()
		{
			return "{0}: Count={1}".FormatWithCurrentCulture(this.GetType().GetDisplayName(), _traits.Count);
		}

		/// <inheritdoc/>
		protected override Trait SliceCore(TraitScope newScope, int offset)
		{
			// A group cannot be sliced, so this always returns null.
			return null;
		}

		/// <inheritdoc/>
		protected override bool LocalEquals(Trait other)
		{
			TraitGroup grp = other.AssertType<TraitGroup>();
			// The cached hash is compared first as a cheap reject before the element-by-element
			// check.
			return _hash.Equals(grp._hash) && _traits.SequenceEqual(grp._traits);
		}

		/// <inheritdoc/>
		protected override int GetLocalHashCode()
		{
			return _hash;
		}
		#endregion Trait overrides
	}
}
