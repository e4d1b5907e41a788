using System.Windows;

namespace NationalInstruments.GuidedHelpFramework.ViewModel
{
    // The actual event manager.
    // Is seperate so there's less coupling between the interface and this class.
    public class UpdateThumbnailRequestEventManager : WeakEventManagerBase<IUpdateThumbnailRequest, UpdateThumbnailRequestEventManager>
    {
    }
}
