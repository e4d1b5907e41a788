using System.Windows;

namespace NationalInstruments.GuidedHelpFramework.ViewModel
{
    // The actual event manager.
    // Is seperate so there's less coupling between the interface and this class.
    public class UpdateThumbnailRequestEventManager : WeakEventManagerBase<IUpdateThumbnailRequest, UpdateThumbnailRequestEventManager>
    {
        /// <inheritdoc />
        protected override void StartListening(object source)
        {
            ((IUpdateThumbnailRequest)source).UpdateThumbnailRequest += DeliverEvent;
        }

        /// <inheritdoc />
        protected override void StopListening(object source)
        {
            ((IUpdateThumbnailRequest)source).UpdateThumbnailRequest -= DeliverEvent;
        }
    }
}
