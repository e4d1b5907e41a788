using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementMatcher;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Compare engine used for comparing diagrams
    /// </summary>
    public class DiagramCompareEngine : CompareEngineBase
    {
        /// <summary>
        /// Creates a instance of DiagramCompareEngine for compare between source and target
        /// </summary>
        /// <param name="source">source content to be compared</param>
        /// <param name="target">source content to be compared</param>
        protected DiagramCompareEngine(IDictionary<Content, ContentWrapper> source, IDictionary<Content, ContentWrapper> target)
            : base(source, target)
        {
            
        }

        /// <summary>
        /// Checks whether the passed wrapper is a leaf node
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf
        {
            get
            {
                return IsLeafNode;
            }
        }

        /// <summary>
        /// Overriden match function
        /// </summary>
        /// <param name="definitionMatchSet"></param>
        /// <returns></returns>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            return new MatchResultSet();
        }

        /// <summary>
        /// Delegate which checks whether a diagram is leaf node
        /// </summary>
        /// <param name="content">content to be checked</param>
        /// <returns>Whether the passed content is a leaf node</returns>
        public static bool IsLeafNode(ContentWrapper content)
        {
            // Diagrams and structures are treated as non-leaf nodes; every other element,
            // including a null Element, counts as a leaf.
            return !(content.Element is Diagram || content.Element is Structure);
        }
    }
}
