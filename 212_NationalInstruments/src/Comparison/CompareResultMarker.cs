using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Stores marks about group information on compare results.
    /// </summary>
    public sealed class CompareResultMarker : GroupMarkerBase<CompareResult>, ICloneable
    {
        /// <summary>
        /// One content-to-result map per side. A follower's content maps to the result of the
        /// wrapper it follows, so marking by a follower reaches that result.
        /// </summary>
        private readonly IDictionary<Content, CompareResult> _sourceIdToResults = new Dictionary<Content, CompareResult>();
        private readonly IDictionary<Content, CompareResult> _targetIdToResults = new Dictionary<Content, CompareResult>();

        /// <summary>
        /// Initializes a new instance of the CompareResultMarker class.
        /// </summary>
        /// <param name="results">Result list</param>
        public CompareResultMarker(IEnumerable<CompareResult> results)
            : base(results)
        {
            foreach (CompareResult compareResult in this.Results)
            {
                // A missing side, such as the source of an added result, is not mapped.
                if (compareResult.Source != null)
                {
                    this.AddContentIntoMapping(this._sourceIdToResults, compareResult.Source, compareResult);
                }

                if (compareResult.Target != null)
                {
                    this.AddContentIntoMapping(this._targetIdToResults, compareResult.Target, compareResult);
                }
            }
        }

        private void AddContentIntoMapping(IDictionary<Content, CompareResult> mapping, ElementWrapper elementWrapper, CompareResult result)
        {
            // Wrappers that are not ContentWrappers are skipped together with their followers.
            var contentWrapper = elementWrapper as ContentWrapper;
            if (contentWrapper != null)
            {
                // The indexer overwrites, so when two results share a content, the later one in
                // Results wins.
                mapping[contentWrapper.Content] = result;
                foreach (ElementWrapper follower in contentWrapper.Followers)
                {
                    AddContentIntoMapping(mapping, follower, result);
                }
            }
        }

        private CompareResultMarker(CompareResultMarker marker)
            : base(marker)
        {
            // The maps are copied, not shared with the original marker. The CompareResult objects
            // inside them are shared.
            this._sourceIdToResults = new Dictionary<Content, CompareResult>(marker._sourceIdToResults);
            this._targetIdToResults = new Dictionary<Content, CompareResult>(marker._targetIdToResults);
        }

        /// <summary>
        /// Mark two results on source side that they belongs to one group.
        /// </summary>
        /// <param name="sourceContent">Source id of one result</param>
        /// <param name="otherSourceContent">Source id of the other result</param>
        /// <param name="isRelated">Specifies whether the results are in same group or not</param>
        public void MarkResultBySourceElementContent(Content sourceContent, Content otherSourceContent, bool isRelated = true)
        {
            CompareResult result;
            CompareResult otherResult;
            // Nothing is marked unless both contents have a result on the source side.
            if (_sourceIdToResults.TryGetValue(sourceContent, out result)
                && _sourceIdToResults.TryGetValue(otherSourceContent, out otherResult))
            {
                this.MarkResult(result, otherResult, isRelated);
            }
        }

        /// <summary>
        /// Mark two results on target side that they belongs to one group.
        /// </summary>
        /// <param name="targetContent">Target id of one result</param>
        /// <param name="otherTargetContent">Target id of the other result</param>
        /// <param name="isRelated">Specifies whether the results are in same group or not</param>
        public void MarkResultByTargetElementContent(Content targetContent, Content otherTargetContent, bool isRelated = true)
        {
            this._targetIdToResults.ContainsKey(otherTargetContent);
            CompareResult sourceResult;
            CompareResult targetResult;

            // Both lookups use the target-side map, despite the local names. Nothing is marked
            // unless both contents are found.
            if (this._targetIdToResults.TryGetValue(targetContent, out sourceResult)
                && this._targetIdToResults.TryGetValue(otherTargetContent, out targetResult))
            {
                this.MarkResult(sourceResult, targetResult, isRelated);
            }
        }

        #region ICloneable Members

        /// <summary>
        /// Clones current instance of <see cref="CompareResultMarker"/>.
        /// </summary>
        /// <returns>Returns a new instance of the same marker.</returns>
        public object Clone()
        {
            CompareResultMarker marker = new CompareResultMarker(this);
            return marker;
        }

        #endregion

        /// <summary>
        /// Add the result to the specified group.
        /// </summary>
        /// <param name="group">The compare result group.</param>
        /// <param name="resultToBeAdded">The compare result.</param>
        protected override void AddChangesToGroup(ResultGroup group, CompareResult resultToBeAdded)
        {
            group.Changes.Add(resultToBeAdded);
        }
    }
}
