/*
 * Serves as the tool window's view model, passing item display and highlight requests straight
 * through to the shared resource data. The control is created on demand through CreateViewHandler.
 */
using System.Collections.ObjectModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.CCode.Debugging
{
    internal class ResourceTrackingViewModel : ToolWindowViewModelBase
    {
        private readonly ResourceTrackingViewModelSharedData _sharedData;

        public ResourceTrackingViewModel(ResourceTrackingViewModelSharedData sharedData)
        {
            _sharedData = sharedData;
            CreateViewHandler = () => new ResourceTrackingControl(this);
        }

        public ReadOnlyObservableCollection<ResourceTrackingItem> Items
        {
            get
            {
                // Returns the shared read-only collection itself, so changes to it show up in
                // every open window.
                return _sharedData.Items;
            }
        }

        public void HighlightItem(object sender)
        {
            _sharedData.HighlightItem(sender);
        }
    }
}
