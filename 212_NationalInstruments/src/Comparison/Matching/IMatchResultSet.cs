using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// The one-to-one pairs of source and target element wrappers that the match steps found.
    /// </summary>
    public interface IMatchResultSet : ICloneable
    {
        /// <summary>The matched pairs: the key stands in the source, the value in the target.</summary>
        IEnumerable<KeyValuePair<ElementWrapper, ElementWrapper>> MatchedPairs { get; }

        /// <summary>Matches source with target; a null side unlinks the other side's match.</summary>
        void UpdateMatchedResult(ElementWrapper source, ElementWrapper target);

        /// <summary>The source matched with the target, or null.</summary>
        ElementWrapper FindMatchedSource(ElementWrapper target);

        /// <summary>The target matched with the source, or null.</summary>
        ElementWrapper FindMatchedTarget(ElementWrapper source);

        /// <summary>The source wrapper matched with the target element, or null.</summary>
        ElementWrapper FindMatchedSource(Element target);

        /// <summary>The target wrapper matched with the source element, or null.</summary>
        ElementWrapper FindMatchedTarget(Element source);

        /// <summary>The wrapper matched with the given one, whichever side it stands on, or null.</summary>
        ElementWrapper FindMatchedItem(ElementWrapper content);

        /// <summary>Whether any pair other than the roots is matched.</summary>
        bool IsAnyNoneRootElementMatched();

        /// <summary>Adds the pairs of another set.</summary>
        void Merge(IMatchResultSet matchResultSet);

        /// <summary>Whether the other set holds the same pairs.</summary>
        bool Equals(IMatchResultSet resultSet);
    }
}
