using NationalInstruments.Core;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Extensions methods for <see cref="IFacade"/>
    /// </summary>
    [StableApi]
    public static class FacadeManagerExtensions
    {
        /// <summary>
        /// Gets the <see cref="ICatalog"/> for a rooted <see cref="ISystemModelContent"/>.
        /// </summary>
        /// <param name="content">Rooted content to query.</param>
        /// <returns><see cref="ICatalog"/> in this rooted content's repository.</returns>
        public static ICatalog FindCatalog(this ISystemModelContent content)
        {
            // Unrooted content has no curator to reach a catalog through, so the call asserts and
            // returns null instead of throwing.
            if (!content.IsRooted())
            {
                Log.Assert(526269409u, false, "Not rooted");
                return null;
            }

            return content.Curator.Catalog;
        }

        /// <summary>
        /// Replaces a <see cref="IProcess"/> in a model with a new <see cref="IProcess"/> with a catalog item of a given ID.
        /// </summary>
        /// <param name="facade">Current <see cref="IFacade"/>.</param>
        /// <param name="originalProcess">Original <see cref="IProcess"/> to be replaced.</param>
        /// <param name="catalogItem">Id of the catalog item to be replaced.</param>
        /// <param name="newProcess">Result of the replacement operation. Returns <c>Null</c> when the replacement operation has failed.</param>
        /// <returns><c>True</c> if the replacement operation has succeeded, otherwise returns <c>False</c>.</returns>
        public static bool TryReplaceProcessWithCatalogItem(this IFacade facade, IProcess originalProcess, XName catalogItem, out IProcess newProcess)
        {
            // A null action means the replacement could not be planned; nothing has been changed
            // yet at that point.
            var action = facade.CreateCompositeActionToReplaceProcessWithCatalogItem(originalProcess, catalogItem);
            if (action == null)
            {
                newProcess = null;
                return false;
            }

            // Steps run in their listed order and are not rolled back if one throws.
            foreach (var actionStep in action.Actions)
            {
                actionStep.Action();
            }

            newProcess = action.Result;
            // Success depends on the result the action produced, so a run of steps that yields no
            // process still reports failure.
            return newProcess != null;
        }
    }
}
