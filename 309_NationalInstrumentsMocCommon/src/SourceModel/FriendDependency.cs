using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A binary dependency that defines an undirected friend connection between two source files.
    /// </summary>
    internal sealed class FriendDependency : Dependency
    {
        /// <summary>
        /// Constructor which sets the target and source of the dependency.
        /// </summary>
        public FriendDependency(IQualifiedSource owningElement, QualifiedName name) : base(owningElement, name)
        {
            // The base constructor runs before this check, so a null owner is already passed to
            // the base before it is rejected here.
            Verifier.VerifyArgumentIsNotNull(owningElement, "owningElement");
        }

        /// <summary>
        /// Gets the SourceModel/ModelElement Property Name for this dependency on the owning source.
        /// </summary>
        public override string SourcePropertyName
        {
            // Friend dependencies are kept under this property name on the owning source, which is
            // where the friend lookup searches for them.
            get { return "Friends"; }
        }

        /// <summary>
        /// Tries to add a friend relationship between two source files.
        /// The relationship is only added one way (one source has it in its Friend dependency collection).
        /// </summary>
        /// <param name="newTargetDependency">The dependency target to friend.</param>
        /// <param name="owningSource">The source that owns the potential dependency.</param>
        /// <returns>True if the friend dependency was added, false if not.</returns>
        public static bool TryAdd(QualifiedName newTargetDependency, IQualifiedSource owningSource)
        {
            // A target that is already a friend is not added again, so each source holds at most
            // one friend dependency per target and a repeated call returns false.
            if (GetFriendDependency(owningSource, newTargetDependency) == null)
            {
                // Adds a friend only if its name isn't empty.
                if (ShouldFriendBeAdded(newTargetDependency))
                {
                    var newFriendDependency = new FriendDependency(owningSource, newTargetDependency);
                    // The link is stored only on this source; the target's own collection is left
                    // unchanged, so a lookup from the target side will not find it.
                    owningSource.Dependencies.Add(owningSource, newFriendDependency);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries to remove a friend relationship between two source files.
        /// </summary>
        /// <param name="existingTargetDependency">The dependency target to remove the friend of.</param>
        /// <param name="owningSource">The source that owns the potentially existing dependency.</param>
        /// <returns>True if the friend dependency was removed, false if not.</returns>
        public static bool TryRemove(QualifiedName existingTargetDependency, IQualifiedSource owningSource)
        {
            var existingFriendDependency = GetFriendDependency(owningSource, existingTargetDependency);
            if (existingFriendDependency != null)
            {
                // Removes the friend connection from the source
                // and deletes the dependency.
                owningSource.Dependencies.Remove(owningSource, existingFriendDependency);
                // The dependency is taken out of the source's collection before OnDelete runs, so
                // the deletion is never seen while the dependency is still listed.
                existingFriendDependency.OnDelete();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets a friend dependency on a particular source.
        /// </summary>
        /// <param name="element">The source.</param>
        /// <param name="dependencyTarget">The dependency target to search for.</param>
        /// <returns>The matching friend dependency, or null if there is none.</returns>
        private static FriendDependency GetFriendDependency(IQualifiedSource element, QualifiedName
            dependencyTarget)
        {
            // A null source yields null, so TryAdd reaches the owningSource.Dependencies call and
            // TryRemove returns false; matching is by Target equality, and only the first match is
            // returned.
            return (element != null) ?
                element.Dependencies.OfType<FriendDependency>(element)
                    .FirstOrDefault(friend => friend.Target.Equals(dependencyTarget)) : null;
        }

        /// <summary>
        /// Ensures the friend dependency is valid to add to a file.
        /// </summary>
        /// <param name="friendName">The name of the friend to add.</param>
        /// <returns>True if valid to add, false if not.</returns>
        private static bool ShouldFriendBeAdded(QualifiedName friendName)
        {
            // An empty name would record a friend with no target, so it is rejected and TryAdd
            // returns false.
            if (friendName.IsEmpty)
            {
                return false;
            }
            return true;
        }
    }
}
