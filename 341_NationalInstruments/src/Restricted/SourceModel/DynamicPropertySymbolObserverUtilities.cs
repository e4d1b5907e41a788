using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Utilities to initiating observer calls on a property symbol.
    /// </summary>
    internal static class DynamicPropertySymbolObserverUtilities
    {
        /// <summary>
        /// Calls the observer OnAdd for property symbols on this model.
        /// </summary>
        /// <param name="facade">Facade on which the models were loaded or merged. This parameter is ignored.</param>
        /// <param name="rootContent">The root the load or merge was called on.</param>
        public static void OnLoadOrMerge(IFacade facade, ISystemModelContent rootContent)
        {
            // Replays OnAdded for every existing value on the root and all of its descendants,
            // since values arriving through a load or merge would otherwise produce no
            // notification. The facade is not used.
            foreach (var content in rootContent.SelfAndDescendantContent)
            {
                foreach (var kvp in content.Values)
                {
                    (kvp.Key as IObservableDynamicPropertySymbol)?.Observer?.OnAdded(content, kvp.Key, kvp.Value);
                }
            }
        }
    }
}
