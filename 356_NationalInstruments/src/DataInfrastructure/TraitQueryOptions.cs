using NationalInstruments.Restricted;
using System;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Describes which traits to look up and at which scope.
    /// </summary>
    [Serializable]
    public sealed class TraitQueryOptions
    {
        private Type _traitType;
        private TraitScope _scope;
        private ScopeComparison _scopeComparison;

        /// <summary>
        /// Create a query for all traits contained within the stream scope.
        /// </summary>
        public TraitQueryOptions()
        {
            // The defaults match every trait contained within the stream scope.
            _traitType = typeof(Trait);
            _scope = TraitScope.StreamScope;
            _scopeComparison = ScopeComparison.Contains;
        }

        /// <summary>
        /// Create the trait if it is not found.
        /// </summary>
        public bool CreateMissingTraits
        {
            get;
            set;
        }

        /// <summary>
        /// Create a new trait query that searches for a specific instance of a trait at the specified scope.
        /// </summary>
        /// <typeparam name="TTrait"></typeparam>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static TraitQueryOptions FindTrait<TTrait>(TraitScope scope) where TTrait : Trait
        {
            // Equals matches only the exact scope, and none contained within it.
            return new TraitQueryOptions
            {
                TraitType = typeof(TTrait),
                Scope = scope,
                ScopeComparison = ScopeComparison.Equals
            };
        }

        /// <summary>
        /// Create a new trait query that searches for instances of a trait at the specified scope or contained within instances of the specified scope.
        /// </summary>
        /// <typeparam name="TTrait"></typeparam>
        /// <param name="scope"></param>
        /// <returns></returns>
        public static TraitQueryOptions FindTraits<TTrait>(TraitScope scope) where TTrait : Trait
        {
            return new TraitQueryOptions
            {
                TraitType = typeof(TTrait),
                Scope = scope,
                ScopeComparison = ScopeComparison.Contains
            };
        }

        /// <summary>
        /// Create a new trait query that creates a trait of the specified type at the buffer scope if it doesn't already exist.
        /// </summary>
        /// <typeparam name="TTrait"></typeparam>
        /// <returns></returns>
        public static TraitQueryOptions CreateTrait<TTrait>() where TTrait : Trait
        {
            // New traits are only created at buffer scope, by exact scope.
            return new TraitQueryOptions
            {
                TraitType = typeof(TTrait),
                Scope = TraitScope.BufferScope,
                ScopeComparison = ScopeComparison.Equals,
                CreateMissingTraits = true
            };
        }

        /// <summary>
        /// Generate a human-readable description of the query.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string createText = CreateMissingTraits? " or create" : "";
            // Base Trait means no type filter, so it reads as "all trait". The "s" is added after
            // it.
            string traitTypeText = TraitType == typeof(Trait) ? "all trait" : TraitType.GetDisplayName();
            string relationText;
            // Equals falls to the default branch and reads as "at". For example, "Find or create
            // MyTraits at BufferScope".
            switch (ScopeComparison)
            {
                case ScopeComparison.Overlaps:
                    relationText = "overlapping";
                    break;
                case ScopeComparison.Contains:
                    relationText = "under";
                    break;
                case ScopeComparison.ContainedBy:
                    relationText = "containing";
                    break;
                default:
                    relationText = "at";
                    break;
            }

            return "Find{0} {1}s {2} {3}".FormatWithCurrentCulture(createText, traitTypeText, relationText, Scope);
        }

        /// <summary>
        /// The type of trait to look for
        /// </summary>
        public Type TraitType
        {
            get { return _traitType; }
            set
            {
                // Rejects null and any type that does not derive from Trait, so ToString and
                // lookups can rely on the type.
                DalneLix.NotNull(DalneLix.GuardParam(value, "value")).Satisfies(typeof(Trait).IsAssignableFrom(value), "Type must derive from Trait base class.");
                _traitType = value;
            }
        }

        /// <summary>
        /// The scope to limit the search to.
        /// </summary>
        public TraitScope Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        /// <summary>
        /// The kind of relationship between the scopes to match.
        /// </summary>
        public ScopeComparison ScopeComparison
        {
            get { return _scopeComparison; }
            set
            {
                // Values that are not defined in the enum are rejected, so the default branch in
                // ToString only ever sees Equals.
                DalneLix.EnumIsDefined(DalneLix.GuardParam(value, "value"));
                _scopeComparison = value;
            }
        }
    }
}
