/*
 * Base for index sets whose value count (or, in SortedValuesImpl, range count) and covering scope
 * are derived from their stored data. Both are computed lazily on first read and then cached: -1
 * in _count and an empty stored scope mean not yet computed. Subclasses that change their data
 * call the two Reset methods so the next read recomputes.
 */
namespace NationalInstruments.DataInfrastructure.Internal
{
    internal abstract partial class Indices
    {
        private abstract class CalculatedScopeImpl : Indices
        {
            /// <summary>
            /// Cache for CalculateCount; -1 marks it stale.
            /// </summary>
            private int _count;

            protected abstract int CalculateCount();

            protected abstract TraitScope CalculateScope();

            protected CalculatedScopeImpl(TraitScope scope)
            {
                Scope = scope;
                ResetCalculatedCount();
            }

            protected int CalculatedCount
            {
                get
                {
                    if (_count < 0)
                    {
                        _count = CalculateCount();
                    }

                    return _count;
                }
            }

            public sealed override TraitScope Scope
            {
                get
                {
                    // since scope is calculated eagerly in some cases, is it lazily instantiated
                    if (RawScope.IsEmptyScope)
                    {
                        base.Scope = CalculateScope();
                    }

                    return RawScope;
                }
                protected set { base.Scope = value; }
            }

            /// <summary>
            /// Returns the cache without computing it, so the value may still be -1.
            /// </summary>
            protected int RawCalculatedCount
            {
                get { return _count; }
            }

            protected TraitScope RawScope
            {
                get { return base.Scope; }
            }

            protected void ResetCalculatedCount()
            {
                _count = -1;
            }

            protected void ResetCalculatedScope()
            {
                // Clears the stored scope so the getter's empty check runs CalculateScope on the
                // next read.
                Scope = default(TraitScope);
            }
        }
    }
}
