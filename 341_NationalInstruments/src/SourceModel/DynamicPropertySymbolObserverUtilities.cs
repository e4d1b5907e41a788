namespace NationalInstruments.SourceModel
{
    internal static class DynamicPropertySymbolObserverUtilities
    {
        /// <summary>
        /// Another special-case, this one loads all ObservableDynamicPropertyValue notifications
        /// at load, so that users can manually manage the default state of
        /// the dynamic properties.
        /// </summary>
        /// <param name="rootContent">The root content to handle notifications for</param>
        public static void OnLoadOrMerge(ISystemModelContent rootContent)
        {
            // Every node in the tree is visited, the root included, and every stored value is
            // reported as added. Observers therefore receive OnAdded for values loaded from file
            // as well as for new ones.
            foreach (var node in rootContent.SelfAndDescendantContent)
            {
                foreach (var entry in node.Values)
                {
                    if (entry.Key is IObservableDynamicPropertySymbol observableSymbol)
                        observableSymbol.Observer?.OnAdded(node, entry.Key, entry.Value);
                }
            }
        }
    }
}
