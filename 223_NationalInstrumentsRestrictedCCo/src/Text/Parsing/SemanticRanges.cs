using System.Collections.Generic;
using System;
using NationalInstruments.Core;
using System.Linq;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Holds one set of ranges per range type. Most types compete for a start offset, so only one
    /// of them keeps a range there.
    /// </summary>
    internal class SemanticRanges : ISemanticRanges
    {
        public SemanticRanges()
        {
            _semanticRangeSets = new Dictionary<CSemanticRangeType, HashSet<TextOffsetRange>>();
            _mutuallyExclusiveClassificationSets = new Dictionary<CSemanticRangeType, HashSet<TextOffsetRange>>();
            _rangeToCollectionMap = new Dictionary<int, HashSet<TextOffsetRange>>();
            foreach (CSemanticRangeType rangeType in Enum.GetValues(typeof(CSemanticRangeType)))
            {
                var rangeSet = new HashSet<TextOffsetRange>();
                _semanticRangeSets[rangeType] = rangeSet;
                // These four types skip collision handling, so their ranges may share start
                // offsets with any other type.
                if (rangeType != CSemanticRangeType.IncludeDirective
                    && rangeType != CSemanticRangeType.ExternVarDecl
                    && rangeType != CSemanticRangeType.ExternFuncDecl
                    && rangeType != CSemanticRangeType.Stdio)
                {
                    // The same HashSet instance goes into both dictionaries. The ReferenceEquals
                    // checks in AddSemanticRangeUnlessItCollides rely on this.
                    _mutuallyExclusiveClassificationSets[rangeType] = rangeSet;
                }
            }
        }

        public IEnumerable<TextOffsetRange> GetRanges(CSemanticRangeType type)
        {
            return _semanticRangeSets[type];
        }

        public bool Add(CSemanticRangeType type, TextOffsetRange range)
        {
            // Goes straight to the set, without updating the start-offset map used for collisions.
            return _semanticRangeSets[type].Add(range);
        }

        // This method adds a token of type: "type" to its respective sematic collection unless the token collides with an
        // another token of a different category.
        // There were some mutual exclusive sets which the tokens could be added to. If a token collides with another of a
        // different type it will be placed in one of these semantic collections. For example if there was a macro defined in line 30 which
        // contribute "#define __cnode_strrr m"Hello world" - literally spelled as "__cnode_strrr"; So there will be a Macro part
        // starting from offset 4 and ending at 7. If in the next lines of code we have a variable with the same name making
        // a token at the same line and offset of a different type such that this method collides with Macro; the name with the
        // lesser priority will be discarded based on the order of  enum values
        public bool AddSemanticRangeUnlessItCollides(CSemanticRangeType type, TextOffsetRange range)
        {
            if (_mutuallyExclusiveClassificationSets.TryGetValue(type, out var collection))
            {
                bool collides = true;
                // Collisions are keyed by start offset alone, so two ranges with the same start
                // collide whatever their ends.
                if (_rangeToCollectionMap.TryGetValue(range.StartOffset, out var oldCollection))
                {
                    // A second range of the same type at an already-used start is ignored, even
                    // when its end differs.
                    collides = false;
                    if (!ReferenceEquals(collection, oldCollection))
                    {
                        // Ranges in the Macro set are never removed here. A non-macro range
                        // arriving at a macro's start is dropped.
                        if (!ReferenceEquals(oldCollection, _semanticRangeSets[CSemanticRangeType.Macro]) && oldCollection.Any())
                        {
                            oldCollection.RemoveWhere(r => r.StartOffset == range.StartOffset);
                            // When two non-macro types clash, both ranges are dropped. The offset
                            // then maps to an empty set that matches no type, so later non-macro
                            // ranges there are ignored and only a Macro can still claim it.
                            _rangeToCollectionMap[range.StartOffset] = new HashSet<TextOffsetRange>();
                        }

                        // Allow macros to overwrite local variables or public/private variables.
                        if (type == CSemanticRangeType.Macro)
                        {
                            collides = true;
                        }
                    }
                }
                if (collides)
                {
                    collection.Add(range);
                    _rangeToCollectionMap[range.StartOffset] = collection;
                }
            }
            else
            {
                _semanticRangeSets[type].Add(range);
            }
            // Returns true even when the range was dropped.
            return true;
        }
        Dictionary<CSemanticRangeType, HashSet<TextOffsetRange>> _semanticRangeSets;
        Dictionary<CSemanticRangeType, HashSet<TextOffsetRange>> _mutuallyExclusiveClassificationSets;
        Dictionary<int, HashSet<TextOffsetRange>> _rangeToCollectionMap;
    }
}
