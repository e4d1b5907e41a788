/*
 * Makes sure every process placed by an add or paste into a merged element has system document
 * content. For each matching superimposition owner change it finds the content manager from the
 * new owner. It then visits the process and all its descendant processes, creating content only
 * for those the manager does not already have.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This rule subscribes to owner changes of merged <see cref="SystemHardware"/> items and adds DocumentNodes if needed.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class MergedItemContentCreator : FilteredRule
    {
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            foreach (var change in provider
                .QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes//get changes to IContent elements
                .Where(change => change.Target is IProcess && 
                                    ((change.Kind == OwnerChangeKind.Add) ||
                                    (change.Kind == OwnerChangeKind.Paste)) &&
                                    ((Element)change.NewOwner).HasMerge())) // Only add changes to elements with merge.
            {
                if (change.Target is IProcess target)
                {
                    var manager = DocumentModelUtilities.FindSystemDocumentContentManager(change.NewOwner);
                    if (manager is not null)
                    {
                        foreach (var process in target.SelfAndDescendantProcesses)
                        {
                            // The lookup keeps each process to one content item: processes the
                            // manager already maps are skipped rather than given a second.
                            if(!manager.TryGetSystemDocumentContent(process, out _))
                            {
                                manager.CreateAndAddSystemDocumentContent(process);
                            }
                        }
                    }
                }
            }
        }

        public override bool ShouldRunOnIntermediateTransactions
        {
            get { return true; }
        }

        /// <summary>
        /// Runs in the completion bucket, whereas MergedItemAddHandler runs in the initialization
        /// bucket.
        /// </summary>
        public override Guid Bucket => DataStructureCompletionFilteredRuleBucket.Guid;
    }
}
