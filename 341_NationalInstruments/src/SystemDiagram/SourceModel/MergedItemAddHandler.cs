/*
 * Keeps an ISystemDocumentContentManager's mapping current when diagram content is first given an
 * owner inside a merged element. For each such owner change it finds the nearest manager at or
 * above the new owner. It then walks the added element and all its descendants breadth-first and
 * maps every ISystemDiagramContent that has model content to that manager.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// This rule subscribes to owner changes of merged <see cref="SystemHardware"/> items and adds them to the 
    /// SystemDocumentContentManager so that system hardware references in diagrams can be resolved.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class MergedItemAddHandler : FilteredRule
    {
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Only first-time placements count: OldOwner must be null, which excludes moves
            // between owners, and the new owner must have a merge.
            foreach (var change in provider
                .QueryFilter<OwnerChangeFilteredTransactionCache>().Changes.OfType<ISystemDiagramContent, Element>()//get changes to IContent elements
                .Where(change => change.OldOwner is null && change.NewOwner.HasMerge())) // Only changes from no owner
            {
                var manager = change.NewOwner.GetFirstSelfAndAncestorOfType<ISystemDocumentContentManager>();
                if (manager is not null)
                {
                    if (change.Target.SystemModelContent is not null)
                    {
                        if (change.Target is Element element)
                        {
                            // Descendants are mapped too, so content nested under the added
                            // element becomes resolvable in the same pass; the predicate accepts
                            // every element.
                            var contents = element.GetSelfAndDescendantsBreadthFirst(_ => true)
                                                  .OfType<ISystemDiagramContent>()
                                                  .Where(content => content.SystemModelContent is not null);

                            foreach (var content in contents)
                            {
                                manager.AddMapping(content.SystemModelContent, content);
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

        public override Guid Bucket => DataStructureInitializationFilteredRuleBucket.Guid;
    }
}
