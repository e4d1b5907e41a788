using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels.Services
{
    /// <summary>
    /// A means to provide your TreeView items with more than just text to display. This interface is used with 
    /// a data template class to show more than just the text from the DataItem.
    /// </summary>
    public interface IDisplayInfoService
    {
        /// <summary>
        /// The image to display with the data item
        /// </summary>
        PlatformImage Icon { get; }
    }
}
