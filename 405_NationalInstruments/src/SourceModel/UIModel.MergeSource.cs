using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: a model's part in copying and merging is its merge source service's (IUIModelMergeSourceService,
    // which the panel or the model itself gives): the model hands the service each step of the merge.
    public abstract partial class UIModel
    {
        private IUIModelMergeSourceService MergeSourceService => QueryService<IUIModelMergeSourceService>().FirstOrDefault();

        /// <inheritdoc />
        public override IEnumerable<Element> ItemsToAddToSelection
        {
            get
            {
                var service = MergeSourceService;
                return service == null ? base.ItemsToAddToSelection : base.ItemsToAddToSelection.Concat(service.ItemsToAddToSelection(this) ?? Enumerable.Empty<Element>());
            }
        }

        /// <inheritdoc />
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            var service = MergeSourceService;
            return service == null
                ? base.GetItemsToAddToBuilder(isPrimary)
                : base.GetItemsToAddToBuilder(isPrimary).Concat(service.GetItemsToAddToBuilder(this, isPrimary) ?? Enumerable.Empty<MergeElement>());
        }

        /// <inheritdoc />
        public override void AddFusedParameters(MergeScriptBuilder builder)
        {
            base.AddFusedParameters(builder);
            MergeSourceService?.AddFusedParameters(this, builder);
        }

        /// <inheritdoc />
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            base.ProcessItem(resolver, target, startingMergeLocation);
            MergeSourceService?.ProcessItem(this, resolver, target, startingMergeLocation);
        }
    }
}
