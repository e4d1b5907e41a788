using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// A fact known about the samples of a buffer within a scope (for example its monotonicity or
    /// the indices of its invalid samples). Traits are immutable and compare by value.
    /// </summary>
    [Serializable]
    public abstract class Trait : IEquatable<Trait>
    {
        private readonly TraitScope _scope;

        protected Trait(TraitScope scope)
        {
            _scope = scope;
        }

        /// <summary>Gets the samples the trait describes.</summary>
        public TraitScope Scope => _scope;

        /// <summary>
        /// Names the structure of the trait: two traits of one structure and scope cannot both be
        /// held by a buffer. Traits keyed by a name add it to the type's structure.
        /// </summary>
        internal virtual string NominalStructure => GetType().FullName;

        /// <summary>
        /// Gives the trait for the samples of <paramref name="scope"/>, moved by
        /// <paramref name="offset"/>, or null when the trait does not carry over. A trait of the
        /// stream or buffer scope is kept as it is when <paramref name="preserveGlobalTraits"/> is set.
        /// </summary>
        public Trait Slice(TraitScope scope, int offset, bool preserveGlobalTraits)
        {
            if (_scope.IsGlobalScope && preserveGlobalTraits)
            {
                return this;
            }

            TraitScope intersection = TraitScope.Intersect(_scope, scope);
            TraitScope newScope;
            if (intersection.IsGlobalScope)
            {
                newScope = intersection;
            }
            else if (intersection.IsEmptyScope)
            {
                newScope = default(TraitScope);
            }
            else
            {
                newScope = new TraitScope(intersection.StartIndex.Value + offset, intersection.Length.Value);
            }
            return SliceCore(newScope, offset);
        }

        /// <summary>Tells whether the other trait has the same structure and scope.</summary>
        public bool HasSameStructure(Trait other)
        {
            return HasSameStructure(other, true);
        }

        /// <summary>Tells whether the other trait has the same structure, with or without its scope.</summary>
        public bool HasSameStructure(Trait other, bool compareScope)
        {
            return other != null
                && other.GetType() == GetType()
                && (!compareScope || other._scope == _scope)
                && HasSameLocalStructure(other);
        }

        /// <summary>Compares the values of a trait already known to have the same structure.</summary>
        public bool EqualIgnoringStructure(Trait other)
        {
            return other != null && other.GetType() == GetType() && LocalEquals(other);
        }

        public bool Equals(Trait other)
        {
            return other != null
                && (ReferenceEquals(this, other)
                    || (other.GetType() == GetType() && other._scope == _scope && LocalEquals(other)));
        }

        public sealed override bool Equals(object obj)
        {
            return Equals(obj as Trait);
        }

        public sealed override int GetHashCode()
        {
            int hash = _scope.GetHashCode();
            return ((hash << 5) + hash) ^ GetLocalHashCode();
        }

        protected abstract Trait SliceCore(TraitScope newScope, int offset);

        protected abstract bool LocalEquals(Trait other);

        protected abstract int GetLocalHashCode();

        /// <summary>Compares the parts of the structure that the subclass adds; the type is already equal.</summary>
        protected virtual bool HasSameLocalStructure(Trait other)
        {
            return true;
        }
    }
}
