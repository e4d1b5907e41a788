/*
 * Logs a usage event each time an image reference component is added to or removed from the
 * owner's element, reporting how many images the owner's collection holds and how many share the
 * root namespace of the owning component definition. The add and remove handlers run the base
 * handling first and then call the shared logging method. The only state is the owner captured at
 * construction, whose image collection is re-counted on every event.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Secondary ViewModel for image collection owners
    /// </summary>
    public class ImageCollectionOwnerViewModel : SecondaryElementViewModel
    {
        /// <summary>
        /// Set once in the constructor; its Images and LogicalModel are read afresh on every logged
        /// event.
        /// </summary>
        IImageCollectionOwner _imageCollectionOwner;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageCollectionOwnerViewModel"/> class.
        /// </summary>
        public ImageCollectionOwnerViewModel(IImageCollectionOwner imageCollectionOwner, Element model, IElementViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
            _imageCollectionOwner = imageCollectionOwner;
        }

        /// <inheritdoc/>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            // Only image references trigger logging; any other added component gets just the base
            // handling.
            if (newComponent is IImageReference)
            {
                LogImageUsageData();
            }
        }

        /// <inheritdoc/>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            if (oldComponent is IImageReference)
            {
                LogImageUsageData();
            }
        }

        /// <summary>
        /// Worked example: 5 images, 3 whose first name segment equals the component's root
        /// namespace first segment, gives same 3 and different 2; with no component definition both
        /// split counts stay 0 while the total is still 5.
        /// </summary>
        void LogImageUsageData()
        {
            int withSameRootNamespace = 0;
            int withDifferentRootNamespace = 0;
            // Counted before the component definition check so the total is reported even when no
            // definition is found.
            var totalCountImages = _imageCollectionOwner.Images.Count();

            var componentDefinition = _imageCollectionOwner.LogicalModel.GetSelfOrOwningComponentDefinition();
            if (componentDefinition != null)
            {
                var imageCollectionOwnerComponentRootNamespace = componentDefinition.RootNamespace.Name.First;

                // Compares only the First segment of each image name against the First segment of
                // the root namespace name.
                withSameRootNamespace = _imageCollectionOwner.Images.Where(name => name.First == imageCollectionOwnerComponentRootNamespace).Count();
                // Derived by subtraction, so every image that does not match counts as different.
                withDifferentRootNamespace = totalCountImages - withSameRootNamespace;
            }

            // The total is both the action value and a custom field; the selection holds just
            // one entry, the runtime type name of the logical model.
            UserActionMetadata actionMetadata = new UserActionMetadata(
                "NI.ImageCollectionDataModel:ImagesCount",
                totalCountImages,
                Core.CommandSourceType.Menu,
                "ConfigurationPane",
                activeDocument: UsageDataLoggingUtilities.GetDocumentUsageLogInfo(Envoy.GetEnvoy(_imageCollectionOwner.LogicalModel)),
                activeSelection: Enumerable.Repeat(_imageCollectionOwner.LogicalModel.GetType().ToString(), 1));
            actionMetadata.AddCustomMetadata("Images", totalCountImages);
            actionMetadata.AddCustomMetadata("ImagesWithSameRootNamespace", withSameRootNamespace);
            actionMetadata.AddCustomMetadata("ImagesWithDifferentRootNamespace", withDifferentRootNamespace);

            // Logged synchronously inside the add or remove notification.
            UserActionUsageEvent.LogUserAction(actionMetadata);
        }
    }
}
