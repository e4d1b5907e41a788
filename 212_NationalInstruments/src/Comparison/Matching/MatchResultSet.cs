using System;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// This is the base implementation of a match result set
    /// </summary>
    /// <typeparam name="T">This is SourceModel.Content in Diffview plugin</typeparam>
    public class MatchResultSet<T> where T : class
    {
        #region Memeber Variables
        private IDictionary<T, T> _mappingFromSourceToTarget = new Dictionary<T, T>();
        private IDictionary<T, T> _mappingFromTargetToSource = new Dictionary<T, T>();
        #endregion

        #region Properties
        /// <summary>
        /// MatchedPairs contains a set of matched contents pairs.The Key is content in source document and the Value is content in target document.
        /// you should treat this as a read-only collection, don't modify it directly.
        /// </summary>
        public IEnumerable<KeyValuePair<T, T>> MatchedPairs
        {
            // Returns the live mapping, so later updates show through this view.
            get { return _mappingFromSourceToTarget; }
        }

        /// <summary>
        /// MappingFromSourceToTarget is a mapping from source content to target content
        /// </summary>
        protected IDictionary<T, T> MappingFromSourceToTarget
        {
            get
            {
                return _mappingFromSourceToTarget;
            }
        }
        /// <summary>
        /// MappingFromTargetToSource is a mapping from target content to sourc content
        /// </summary>
        protected IDictionary<T, T> MappingFromTargetToSource
        {
            get
            {
                return _mappingFromTargetToSource;
            }
        }

        /// <summary>
        /// Set the dictionary mapping
        /// </summary>
        /// <param name="sourceToTargetDictionary"></param>
        /// <param name="targetToSourceDictionary"></param>
        protected void SetMappingDictionary(IDictionary<T, T> sourceToTargetDictionary, IDictionary<T, T> targetToSourceDictionary)
        {
            // Both dictionaries are replaced together. Callers must pass mirrored mappings or the
            // Find methods' asserts fail.
            _mappingFromSourceToTarget = sourceToTargetDictionary;
            _mappingFromTargetToSource = targetToSourceDictionary;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Determines whether the matchResultSet is same with the parameter resultSet
        /// </summary>
        /// <param name="resultSet">the other result set</param>
        /// <returns>return the true or false</returns>
        public bool Equals(IMatchResultSet resultSet)
        {
            // Only another MatchResultSet of the same T can be equal; any other implementation
            // gives false.
            var s = resultSet as MatchResultSet<T>;
            if (null == s)
            {
                return false;
            }
            return AreTwoDictionaryTheSame(s._mappingFromSourceToTarget, _mappingFromSourceToTarget) && AreTwoDictionaryTheSame(s._mappingFromTargetToSource, _mappingFromTargetToSource);
        }

        /// <summary>
        /// Update the match result set
        /// </summary>
        /// <param name="source">the source content, can be null</param>
        /// <param name="target">the target content, can be null</param>
        public virtual void UpdateMatchedResult(T source, T target)
        {
            // Passing one side null removes that element's existing match without adding a new
            // one.
            if (source == null && target == null)
            {
                throw new ArgumentException("[Internal Error] The parameters: [source & target] should not be null at the same time.");
            }

            // Any old partner of either side is unlinked first, so one-to-one holds. With A-X and
            // B-Y, updating (A, Y) leaves only A-Y, and B and X end up unmatched.
            if (source != null && _mappingFromSourceToTarget.ContainsKey(source))
            {
                var removedTarget = _mappingFromSourceToTarget[source];
                _mappingFromSourceToTarget.Remove(source);
                _mappingFromTargetToSource.Remove(removedTarget);
            }

            if (target != null && _mappingFromTargetToSource.ContainsKey(target))
            {
                var removedSource = _mappingFromTargetToSource[target];
                _mappingFromTargetToSource.Remove(target);
                _mappingFromSourceToTarget.Remove(removedSource);
            }

            if (source != null && target != null)
            {
                _mappingFromSourceToTarget[source] = target;
                _mappingFromTargetToSource[target] = source;
            }
        }

        /// <summary>
        /// Find the source content which matched with the given target content
        /// </summary>
        /// <param name="target">the target content, can not be null</param>
        /// <returns>The matched source content, null if there is no matched source existed</returns>
        public T FindMatchedSource(T target)
        {
            // A null target returns null rather than throwing.
            if (target != null && _mappingFromTargetToSource.ContainsKey(target))
            {
                Log.Assert(222773706,_mappingFromSourceToTarget[_mappingFromTargetToSource[target]] == target,"TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
                return _mappingFromTargetToSource[target];
            }
            return default(T);
        }

        /// <summary>
        /// Find the target content which matched with the given source content
        /// </summary>
        /// <param name="source">the source content, can not be null</param>
        /// <returns>the matched target content, null if there is no matched source existed</returns>
        public T FindMatchedTarget(T source)
        {
            if (source != null && _mappingFromSourceToTarget.ContainsKey(source))
            {
                Log.Assert(53108738,_mappingFromTargetToSource[_mappingFromSourceToTarget[source]] == source,"TODO: Replace this with a real assert message! No assert message existed here when replacing Debug.Assert() to Log.Assert().");
                return _mappingFromSourceToTarget[source];
            }
            return default(T);
        }

        /// <summary>
        /// Find the matched item of the input content 
        /// </summary>
        /// <param name="content">If the given content belongs to source document, return the corresponding matched target content or vice verse.</param>
        /// <returns>null if there is no matched content existed.</returns>
        public T FindMatchedItem(T content)
        {
            // The content is tried as a target first. Only if no source is found is it tried as a
            // source.
            var targetContent = FindMatchedSource(content);
            if (targetContent == null)
            {
                targetContent = FindMatchedTarget(content);
            }
            return targetContent;
        }

        /// <summary>
        /// To check the 2 dictionay is same, if 2 dictionaries have same key and same value, return true
        /// </summary>
        /// <param name="dictionary1">dictionary1</param>
        /// <param name="dictionary2">dictionary2</param>
        /// <returns>true if 2 dictionaries are same, otherwise false.</returns>
        private bool AreTwoDictionaryTheSame(IDictionary<T, T> dictionary1, IDictionary<T, T> dictionary2)
        {
            if (dictionary1.Count != dictionary2.Count)
            {
                return false;
            }

            foreach (var pairDic1 in dictionary1)
            {
                T tempValue = default(T);
                if (!dictionary2.TryGetValue(pairDic1.Key, out tempValue))
                {
                    return false;
                }
                // T is only constrained to class, so != here compares references.
                if (tempValue != pairDic1.Value)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
