using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers for building merge scripts that serialize more elements than required.
    /// </summary>
    public static class MergeHelpers
    {
        /// <summary>
        /// Adds an additional item to a merge script.
        /// </summary>
        /// <param name="element">The potentially merged element.</param>
        /// <param name="api">The script builder to merge into.</param>
        /// <remarks>
        /// This odd inversion of control is because of the order things are 
        /// serialized during a merge script. If B is prepended to A  ("I am B"), 
        /// we do not have an opportunity to add the fused parameters until we already 
        /// have a reference to A. This also lets handlers use available information 
        /// (like B's relationship to A) to selectively modify B.
        /// </remarks>
        public static void AddAdditionalItemToMergeScript(this Element element, MergeScriptApi api)
        {
            // Handlers are tried from the element outward through its ancestors, and the facade is
            // tried last.
            var fullHandlers = element.GetSelfAndAncestors()
                                      .OfType<IAddStuffToMergeScripts>()
                                      .ToList();

            if (element.FindSystemModelFacade<IFacade>() is IAddStuffToMergeScripts facadePropertyAdders)
            {
                fullHandlers.Add(facadePropertyAdders);
            }

            foreach (var handler in fullHandlers)
            {
                // The first handler that reports Handled stops the chain; other results pass the
                // element on.
                if (handler.AddElementToMergeScript(element, api) == MergeScriptAddResult.Handled)
                {
                    break;
                }
            }
        }

    }
}
