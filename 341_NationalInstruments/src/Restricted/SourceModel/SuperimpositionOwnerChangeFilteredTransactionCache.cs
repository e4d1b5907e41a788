using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using IFacade = NationalInstruments.SourceModel.IFacade;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Caches the owner changes that are part of a superimposition.
    /// </summary>
    public class SuperimpositionOwnerChangeFilteredTransactionCache
    {
        private readonly List<OwnerChange<ISystemModelContent, ISystemModelContent>> _changes;

        /// <summary>
        /// Creates a new instance and caches any changes that are part of a superimposition.
        /// </summary>
        /// <param name="facade">The facade that will own the cache.</param>
        /// <param name="provider">An interface to query filtered caches.</param>
        public SuperimpositionOwnerChangeFilteredTransactionCache(IFacade facade, IProvideFilteredTransactionCaches provider)
        {
            // The filter runs once, here, and the result is copied into a list, so later changes
            // to the owner-change cache are not seen through Changes.
            _changes =
                provider
                    .QueryFilter<OwnerChangeFilteredTransactionCache>()
                    .Changes
                    .OfType<ISystemModelContent, ISystemModelContent>()
                    .Where(change => IsInSuperimposition(change, facade.RootTree))
                    .ToList();
        }

        /// <summary>
        /// Gets the changes that are part of a superimposition.
        /// </summary>
        public IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> Changes => _changes;

        private static bool IsInSuperimposition(OwnerChange<ISystemModelContent, ISystemModelContent> change, ITree rootTree)
        {
            // A change with neither an old nor a new owner is never counted as part of a
            // superimposition.
            if (change.OldOwner == null && change.NewOwner == null)
            {
                return false;
            }

            // A live old owner in a tree other than the facade's root tree rules the change out;
            // an owner that is not live passes whatever tree it belongs to.
            if (change.OldOwner != null && ((Element)change.OldOwner).State == ElementState.Live && change.OldOwner.GetTree() != rootTree)
            {
                return false;
            }

            // The same rule applies to the new owner, so the change is kept only when neither side
            // is live in another tree.
            if (change.NewOwner != null && ((Element)change.NewOwner).State == ElementState.Live && change.NewOwner.GetTree() != rootTree)
            {
                return false;
            }

            return true;
        }
    }
}
