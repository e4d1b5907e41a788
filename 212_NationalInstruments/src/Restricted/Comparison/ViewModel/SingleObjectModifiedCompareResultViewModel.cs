using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Restricted.Comparison.CompareEngine;

namespace NationalInstruments.Restricted.Comparison.ViewModel
{
    /// <summary>
    /// View model of the difference pane item for an element that exists in both sides but
    /// has some modifications or some child elements have modifications. 
    /// </summary>
    public class SingleObjectModifiedCompareResultViewModel : SingleObjectCompareResultViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleObjectModifiedCompareResultViewModel"/> class.
        /// </summary>
        /// <param name="result">Data source of the view model.</param>
        public SingleObjectModifiedCompareResultViewModel(CompareResultModified result)
            : base(result)
        {
            SetDocumentation(result);
            ChangeType = CompareResultChangeType.Modified;

            // The two lists act as stacks shared by the whole recursion and start empty. For root
            // R with modified child C and an added grandchild G, G sees source [R, C] and target
            // [R, C, G].
            var sourceParents = new List<ElementWrapper>();
            var targetParents = new List<ElementWrapper>();
            AddPropertiesRecursively(result, sourceParents, targetParents);
        }

        /// <summary>
        /// Set up documentation between two objects for presentation.
        /// </summary>
        /// <param name="result">The result CompareResultModified</param>
        private void SetDocumentation(CompareResultModified result)
        {
            SourceDocumentation = result.Source.GetDocumentation();
            TargetDocumentation = result.Target.GetDocumentation();
        }

        /// <summary>
        /// Adds view models of properties of the element into view model and its children. This method is done recursively so
        /// that the properties of child elements are recorded in the same <see cref="SingleObjectModifiedCompareResultViewModel"/>.
        /// </summary>
        /// <param name="result">View model data source</param>
        /// <param name="sourceParents">The parent element source objects</param>
        /// <param name="targetParents">The parent element target object</param>
        private void AddPropertiesRecursively(CompareResult result, List<ElementWrapper> sourceParents, List<ElementWrapper> targetParents)
        {
            var addedResult = result as CompareResultAdded;
            if (addedResult != null)
            {
                // Added results have no source element, so only the target chain grows.
                targetParents.Add(addedResult.Target);
                AddResult(new SinglePropertyCompareResultViewModel(sourceParents, targetParents, addedResult));
                // Popped right after use so sibling results do not see this element as a parent.
                targetParents.RemoveAt(targetParents.Count - 1);
                return;
            }

            var deletedResult = result as CompareResultDeleted;
            if (deletedResult != null)
            {
                // Deleted results have no target element, so only the source chain grows.
                sourceParents.Add(deletedResult.Source);
                AddResult(new SinglePropertyCompareResultViewModel(sourceParents, targetParents, deletedResult));
                sourceParents.RemoveAt(sourceParents.Count - 1);
                return;
            }

            var modifiedResult = result as CompareResultModified;
            if (modifiedResult != null)
            {
                // Pushed before the element's own differences so each of them sees the element at
                // the end of its chains.
                sourceParents.Add(modifiedResult.Source);
                targetParents.Add(modifiedResult.Target);

                foreach (var diffDescription in modifiedResult.DifferenceDescriptions)
                {
                    // The whole modified result is passed along with each single difference.
                    AddResult(new SinglePropertyCompareResultViewModel(sourceParents, targetParents, diffDescription, result));
                }

                // Children should only be added if the top-node element is the same (i.e. If I'm the same a cluster as the other guy, then it's valid to
                // then add my children that I think are differences and hope to match up with other items in the cluster.
                if (modifiedResult.Source.IsSameType(modifiedResult.Target))
                {
                    // When the types differ the children are skipped, but the element's own
                    // differences above are already recorded.
                    foreach (var child in modifiedResult.ChildResults)
                    {
                        AddPropertiesRecursively(child, sourceParents, targetParents);
                    }
                }

                // Popping after the children restores both lists to their state on entry, which
                // the caller relies on for the next sibling.
                sourceParents.RemoveAt(sourceParents.Count - 1);
                targetParents.RemoveAt(targetParents.Count - 1);
            }
        }        
    }
}
