using NationalInstruments.Core;

namespace NationalInstruments.CBSCommon.Controls.TreeViewControl.ViewModels.Services
{
    /// <summary>
    /// Supply information on how to display the item
    /// </summary>
    public interface IDisplayInfoService
    {
        /// <summary>
        /// Gets the Icon to use for the item
        /// </summary>
        PlatformImage Icon { get; }
    }
}
