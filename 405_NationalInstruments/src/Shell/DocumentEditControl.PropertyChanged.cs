using System.ComponentModel;

namespace NationalInstruments.Shell
{
    // Written new: 309's breakpoint and probe control follows the editor's zoom (ControlZoomValue) through
    // PropertyChangedEventManager, which needs the edit control to tell of its property changes.
    public partial class DocumentEditControl : INotifyPropertyChanged
    {
        /// <summary>Raised when a property of the edit control that is not a dependency property changed
        /// (<see cref="ControlZoomValue"/>).</summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
