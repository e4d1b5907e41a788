/*
 * Acts as an IMergeSource that contributes no selection items or builder items and does nothing in
 * ProcessItem; its work happens only in AddFusedParameters. There it wraps the builder in a single
 * MergeScriptApi object, which it stores on the builder as a property. Every handler on the same
 * builder therefore shares that object's ElementsAdded and ElementsConsidered. The handler then
 * passes its element to AddAdditionalItemToMergeScript, unless that element or one of its
 * ancestors was already considered.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using static NationalInstruments.DynamicProperties.DynamicPropertyExtensions;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A handler of additional statements for merge scripts.
    /// </summary>
    internal sealed class MergeSourceHandler : IMergeSource
    {
        /// <summary>
        /// Internal property with a null default, used to hang the shared wrapper on a builder.
        /// </summary>
        private static readonly PropertySymbol _mergeScriptWrapperSymbol = new("MergeScriptWrapper", null, typeof(MergeScriptBuilderGlue), typeof(MergeSourceHandler), PropertySymbolAttributes.Internal);

        private readonly Element _onBehalfOf;

        /// <summary>
        /// Creates a merge source handler for a fused parameter.
        /// </summary>
        /// <param name="onBehalfOf">The element of which it applies.</param>
        public MergeSourceHandler(Element onBehalfOf)
        {
            _onBehalfOf = onBehalfOf;
        }

        private MergeScriptApi WrapMergeScriptBuilder(MergeScriptBuilder builder)
        {
            // Creates and stores the wrapper only when the builder holds none, so later calls for
            // the same builder reuse it.
            if (!(builder.GetPropertyValue(_mergeScriptWrapperSymbol) is MergeScriptBuilderGlue glue))
            {
                glue = new MergeScriptBuilderGlue(builder);
                builder.SetPropertyValue(_mergeScriptWrapperSymbol, glue);
            }

            return glue;
        }

        /// <inheritdoc />
        public IEnumerable<Element> ItemsToAddToSelection => Enumerable.Empty<Element>();

        /// <inheritdoc />
        public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary) => Enumerable.Empty<MergeElement>();

        /// <inheritdoc />
        public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
        }

        /// <inheritdoc />
        public void AddFusedParameters(MergeScriptBuilder builder)
        {
            var mergeScriptApi = WrapMergeScriptBuilder(builder);

            // Skips the element if it or an ancestor was already considered, so a subtree's
            // handlers run once per builder.
            if (mergeScriptApi.ElementsConsidered.Any(elementConsidered => _onBehalfOf.GetSelfAndAncestors().Contains(elementConsidered)))
            {
                return;
            }

            // The element is marked before dispatching, so the handlers it reaches see it as
            // considered.
            mergeScriptApi.ElementsConsidered.Add(_onBehalfOf);
            _onBehalfOf.AddAdditionalItemToMergeScript(mergeScriptApi);
        }

        /// <summary>
        /// Concrete subclass that lets the abstract base be created over a builder with no changes.
        /// </summary>
        private sealed class MergeScriptBuilderGlue : MergeScriptApiBase
        {
            public MergeScriptBuilderGlue(MergeScriptBuilder builder)
                : base(builder)
            {
            }
        }
    }
}
