using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: the merge of a merge script read back from its text into a target, as the menu editor of part 318
    // pastes copied menu items: the script's elements are parsed by the host's factories and merged into the target
    // (IMergeTarget.Merge).
    public partial class MergeScriptResolver
    {
        /// <summary>Initializes a new instance of the <see cref="MergeScriptResolver"/> class without a script.</summary>
        public MergeScriptResolver()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="MergeScriptResolver"/> class for a script.</summary>
        /// <param name="script">The merge script.</param>
        /// <param name="host">The host whose factories make the script's elements.</param>
        public MergeScriptResolver(MergeScript script, ICompositionHost host)
        {
            Script = script;
            Host = host;
        }

        /// <summary>Gets the merge script, or null.</summary>
        public MergeScript Script { get; }

        /// <summary>Gets the host whose factories make the script's elements.</summary>
        public ICompositionHost Host { get; }

        /// <summary>Merges the script's elements into a target.</summary>
        /// <param name="target">The target; it merges them when it is an <see cref="IMergeTarget"/>.</param>
        /// <returns>What the target added, or null when it takes no merge.</returns>
        public MergeResult Merge(Element target)
        {
            var mergeTarget = target as IMergeTarget;
            if (mergeTarget == null || Script == null)
            {
                return null;
            }
            var parsedElements = Script.ParseElements(Host);
            string primaryItems;
            var primaryFlags = Script.MergeData.TryGetValue(MergeScriptBuilder.PrimaryItemsKey, out primaryItems) ? primaryItems.Split(' ') : new string[0];
            var itemElements = Script.Root.Elements().ToList();
            ParsedElements = parsedElements.Select((element, index) => new ParsedMergeItem(
                element,
                new MergeItemInfo(index < itemElements.Count ? itemElements[index].ToString() : null) { IsPrimary = index >= primaryFlags.Length || primaryFlags[index] != "0" }))
                .ToList();
            var activeTransaction = target.TransactionManager?.ActiveCompositeTransaction;
            if (activeTransaction != null)
            {
                TagCollectionHelpers.AddTag(activeTransaction, new ElementsAddedViaMergeScriptTag());
            }
            var result = mergeTarget.Merge(this, parsedElements);
            RecordNewIds(parsedElements);
            foreach (var element in parsedElements.SelectMany(element => new[] { element }.Concat(element.GetDescendantsBreadthFirst())).ToList())
            {
                element.ProcessItem(this, mergeTarget, target);
            }
            var callbacks = _mergeCompleteCallbacks.ToList();
            _mergeCompleteCallbacks.Clear();
            callbacks.ForEach(callback => callback());
            return result;
        }

        private readonly List<System.Action> _mergeCompleteCallbacks = new List<System.Action>();

        /// <summary>
        /// Registers an action run once the merge is complete: after every merged element has processed its item (351's
        /// control references fix what they refer to once all the pasted contents stand), in the order registered.
        /// </summary>
        /// <param name="callback">The action.</param>
        public void RegisterMergeCompleteCallback(System.Action callback)
        {
            if (callback != null)
            {
                _mergeCompleteCallbacks.Add(callback);
            }
        }
    }
}
