/*
 * Keeps element-match results between a source tree and a target tree, and adds to the base match
 * set two lookups, one per side, from a raw Element to its ElementWrapper. Every pair recorded
 * through UpdateMatchedResult, whether directly or through Merge, fills those lookups first. That
 * is why FindMatchedSource and FindMatchedTarget can be asked with plain elements and then
 * resolved through the base wrapper mapping. Clone copies both lookups and both mapping
 * dictionaries into a new set.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementMatcher
{
   /// <summary>
   /// Match result set for element matching
   /// </summary>
   internal class MatchResultSet : MatchResultSet<ElementWrapper>, IMatchResultSet
   {
      /// <summary>
      /// This side lookup is filled only by AddNewWrapper, and the last wrapper stored for an
      /// Element replaces any earlier one.
      /// </summary>
      private Dictionary<Element, ElementWrapper> _sourceElementToWrappers = new Dictionary<Element, ElementWrapper>();
      private Dictionary<Element, ElementWrapper> _targetElementToWrappers = new Dictionary<Element, ElementWrapper>();

      /// <summary>
      /// Clone
      /// </summary>
      /// <returns></returns>
      public virtual object Clone()
      {
         var newMatchResultSet = new MatchResultSet()
         {
            _sourceElementToWrappers = new Dictionary<Element, ElementWrapper>(_sourceElementToWrappers),
            _targetElementToWrappers = new Dictionary<Element, ElementWrapper>(_targetElementToWrappers)
         };

         // The mappings are copied into new dictionaries, so later matches in the clone do not
         // change this set, while the wrappers themselves stay shared.
         newMatchResultSet.SetMappingDictionary(new Dictionary<ElementWrapper, ElementWrapper>(MappingFromSourceToTarget), new Dictionary<ElementWrapper, ElementWrapper>(MappingFromTargetToSource));
         return newMatchResultSet;
      }

      /// <summary>
      /// Check if any element is matched correctly within the root
      /// </summary>
      /// <returns></returns>
      public bool IsAnyNoneRootElementMatched()
      {
         // Only pairs where at least one side has an Owner count, so an empty set, or one whose
         // pairs all join owner-less elements, gives false.
         return MappingFromTargetToSource.Any(matchResult => matchResult.Key.Owner != null || matchResult.Value.Owner != null);
      }

      /// <summary>
      /// merge the matching results of two IMatchResultSet
      /// </summary>
      /// <param name="matchResultSet"></param>
      public void Merge(IMatchResultSet matchResultSet)
      {
         foreach (var matchedPair in matchResultSet.MatchedPairs)
         {
            UpdateMatchedResult(matchedPair.Key, matchedPair.Value);
         }
      }

      public ElementWrapper FindMatchedSource(Element target)
      {
         // The null check comes first because a Dictionary lookup throws on a null key, and an
         // element that was never recorded also yields null.
         if (target != null && _targetElementToWrappers.TryGetValue(target, out ElementWrapper targetWrapper))
         {
            return FindMatchedSource(targetWrapper);
         }
         return null;
      }

      public ElementWrapper FindMatchedTarget(Element source)
      {
         if (source != null && _sourceElementToWrappers.TryGetValue(source, out ElementWrapper sourceWrapper))
         {
            return FindMatchedTarget(sourceWrapper);
         }
         return null;
      }

      /// <summary>
      /// Update the matching mapping result
      /// </summary>
      /// <param name="source"></param>
      /// <param name="target"></param>
      public override void UpdateMatchedResult(ElementWrapper source, ElementWrapper target)
      {
         // The lookups are filled before the base records the pair, and a null wrapper is skipped
         // here but still passed to the base unchanged.
         AddNewWrapper(source, _sourceElementToWrappers);
         AddNewWrapper(target, _targetElementToWrappers);
         base.UpdateMatchedResult(source, target);
      }

      private void AddNewWrapper(ElementWrapper wrapper, IDictionary<Element, ElementWrapper> elementToWrappers)
      {
         if (wrapper != null)
         {
            elementToWrappers[wrapper.Element] = wrapper;
         }
      }
   }
}
