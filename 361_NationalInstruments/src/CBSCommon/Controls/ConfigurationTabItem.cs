using System.ComponentModel;
using System.Windows;
using NationalInstruments.CBSCommon.Controls;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Simple POCO for the tab list in the configuration window.
    /// </summary>
    public sealed class ConfigurationTabItem : INotifyPropertyChanged
    {
        /// <summary>
        /// Title of the configuration tab
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Minimum Hright of the window in this tab Hright 
        /// adapts to the height of the content, if it is lower than this height.
        /// Set to zero to omit.
        /// </summary>
        public double MinimumTabHeight { get; set; }

        /// <summary>
        /// Content of the configuration tab
        /// </summary>
        public UIElement Content { get; set; }

        /// <summary>
        /// Only content that implements IVisualRecyclerOwner gets cleaned up. This is called both
        /// for tabs dropped by UpdateTabCollection and for every tab when the window closes.
        /// </summary>
        internal void CleanUp()
        {
            (Content as IVisualRecyclerOwner)?.CleanUp();            
        }

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
