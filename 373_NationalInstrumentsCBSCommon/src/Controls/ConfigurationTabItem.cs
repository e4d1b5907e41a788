using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Item which would be added to the collection of TabItems in the AdornerContentWrapper class. 
    /// </summary>
    public sealed class ConfigurationTabItem : INotifyPropertyChanged
    {
        public string Header { get; set; }

        public UIElement Content { get; set; }

        public double MinimumTabHeight { get; set; }

        /// <summary>
        /// Forwards only when Content implements IVisualRecyclerOwner, and does nothing otherwise.
        /// </summary>
        internal void CleanUp()
        {
            (Content as IVisualRecyclerOwner)?.CleanUp();
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
