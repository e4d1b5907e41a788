using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <inheritdoc />
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class DeleteSoftwareOnRootRule : FilteredRule
    {
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // The rule only acts during undo; any other transaction leaves the model unchanged.
            if (!provider.Context.GetTag<InteractiveOperationTag>().Any(x => ((InteractiveOperationKind)x.Kind).HasFlag(InteractiveOperationKind.Undo)))
            {
                return;
            }

            IFacade? facade = null;
            foreach (var change in provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes)
            {
                // Targets that are not system model content give null here and are expected to
                // fail the IsRooted check.
                ISystemModelContent? content = change.Target as ISystemModelContent;

                if (content.IsRooted())
                {
                    // We lazy find change facade. If there are no removes we save compute resource.
                    if (facade == null)
                    {
                        // The facade is found once from the first rooted content and used for
                        // every later change in this transaction.
                        facade = content.FindSystemModelFacade();
                    }

                    // Software requires root content parent. 
                    if (content.Parent == null)
                    {
                        // Make sure content is software kind
                        if (content.IsKind<SoftwareKind>())
                        {
                            // Check if change is rooted to this facade
                            if (content.GetTree() == facade.RootTree)
                            {
                                facade.RemoveContent(content);
                            }
                        }
                    }
                }
            }
        }
    }
}
