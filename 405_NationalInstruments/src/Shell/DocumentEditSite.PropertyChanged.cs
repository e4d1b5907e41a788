using System.ComponentModel;

namespace NationalInstruments.Shell
{
    /// <summary>The site tells its listeners when its command content is built anew (the tool bars are refreshed).</summary>
    public partial class DocumentEditSite : INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raises <see cref="PropertyChanged"/>.</summary>
        /// <param name="propertyName">The property that changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
