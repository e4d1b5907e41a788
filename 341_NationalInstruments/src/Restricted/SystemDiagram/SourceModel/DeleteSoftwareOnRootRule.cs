/*
 * Removes parentless Software content that has become rooted in the facade's root tree, but only
 * while a Migrate operation is running. Each owner change whose target is rooted system model
 * content is checked, and the facade is looked up once and reused for all later checks.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Rule to remove <see cref="NationalInstruments.SystemModel.Software"/> when it becomes rooted.
    /// This rule is only useful or used in a <see cref="IUserActiveFacade.RootTree"/>.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class DeleteSoftwareOnRootRule : FilteredRule
    {
        /// <inheritdoc />
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var context = provider.Context;
            var kind = context.GetTag<InteractiveOperationTag>();
            // HasFlag also accepts combined kinds that include Migrate. If the tag list is empty,
            // Any is false and the rule returns at once.
            if (!kind.Any(x => x.Kind.HasFlag(InteractiveOperationKind.Migrate)))
                return;

            IFacade facade = null;
            var ownerChangeCache = provider.QueryFilter<OwnerChangeFilteredTransactionCache>();
            foreach (var change in ownerChangeCache.Changes)
            {
                if (change.Target is ISystemModelContent systemModelContent && systemModelContent.IsRooted())
                {
                    // The facade comes from the first rooted content found, and every later change
                    // is assumed to belong to that same facade.
                    if (facade == null)
                        facade = systemModelContent.FindSystemModelFacade();

                    // The content is removed only if it has no parent, is of SoftwareKind, and
                    // lives in the facade's root tree.
                    if (systemModelContent.Parent == null
                        && systemModelContent.IsKind<SoftwareKind>()
                        && systemModelContent.GetTree() == facade.RootTree)
                        facade.RemoveContent(systemModelContent);
                }
            }
        }
    }
}
