/*
 * Adds one element to a merge script while the script is being built, and otherwise contributes
 * nothing: its selection items and builder items are empty, and item processing does nothing.
 * AddFusedParameters wraps the builder in a glue object that it stores on the builder itself, so
 * every handler working on the same builder shares one wrapper and its ElementsConsidered list.
 * The element is added only when neither it nor any of its ancestors is already in that list.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SourceModel
{
   internal class MergeSourceHandler : IMergeSource
   {
      private readonly Element _onBehalfOf;
      /// <summary>
      /// Transient property key under which the shared wrapper is kept on the builder, so the
      /// wrapper is never persisted with it.
      /// </summary>
      private static readonly PropertySymbol _mergeScriptWrapperSymbol = new PropertySymbol((XName)"MergeScriptWrapper", null,
         typeof(MergeScriptBuilderGlue), typeof(MergeSourceHandler), PropertySymbolAttributes.Transient);

      public MergeSourceHandler(Element onBehalfOf)
      {
         _onBehalfOf = onBehalfOf;
      }

      protected virtual MergeScriptApi WrapMergeScriptBuilder(MergeScriptBuilder builder)
      {
         // We don't want to conflict with identifying Facades, so we have a holding place
         // for the merge builder
         MergeScriptBuilderGlue builderGlue = builder.GetPropertyValue(_mergeScriptWrapperSymbol) as MergeScriptBuilderGlue;
         // The first handler to reach this builder creates and stores the wrapper, and later
         // handlers reuse that same instance.
         if (builderGlue == null)
         {
            builderGlue = new MergeScriptBuilderGlue(builder);
            builder.SetPropertyValue(_mergeScriptWrapperSymbol, builderGlue);
         }

         return builderGlue;
      }

      public IEnumerable<Element> ItemsToAddToSelection
      {
         get
         {
            return Enumerable.Empty<Element>();
         }
      }

      public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
      {
         return Enumerable.Empty<MergeElement>();
      }

      public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
      {
      }

      /// <summary>
      /// Adds the fused parameters.
      /// </summary>
      /// <param name="builder">A builder that will be modified to include the specified set of objects.</param>
      public void AddFusedParameters(MergeScriptBuilder builder)
      {
         MergeScriptApi mergeScriptApi = WrapMergeScriptBuilder(builder);

         // For example, if the element's parent is already considered, the element counts as
         // covered and is not added again.
         var isIn = mergeScriptApi.ElementsConsidered.Any(elementConsidered => _onBehalfOf.GetSelfAndAncestors().Contains(elementConsidered));
         if (!isIn)
         {
            // The element is recorded before its items are added, so a later call for this element
            // or any of its descendants finds it and skips.
            mergeScriptApi.ElementsConsidered.Add(_onBehalfOf);
            MergeHelpers.AddAdditionalItemToMergeScript(_onBehalfOf, mergeScriptApi);
         }
      }

      private class MergeScriptBuilderGlue : MergeScriptApiBase
      {
         public MergeScriptBuilderGlue(MergeScriptBuilder builder) : base(builder) { }
      }
   }
}
