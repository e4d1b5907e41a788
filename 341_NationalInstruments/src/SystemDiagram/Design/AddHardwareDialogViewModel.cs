using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The add-hardware dialog's view model: holds the dialog's model for its tabs, is busy while any tab is busy,
    /// and passes a tab's request to close the dialog on to the window.
    /// </summary>
    internal sealed class AddHardwareDialogViewModel : ViewModelBase
    {
        private readonly HashSet<AddHardwareTabViewModelBase> _busyTabs = new HashSet<AddHardwareTabViewModelBase>();

        /// <summary>
        /// Initializes a new instance of the <see cref="AddHardwareDialogViewModel"/> class.
        /// </summary>
        /// <param name="dialogModel">The model of the hardware the dialog adds.</param>
        public AddHardwareDialogViewModel(AddHardwareDialogModel dialogModel)
        {
            DialogModel = dialogModel;
        }

        /// <summary>
        /// Raised when a tab asks the dialog to close (after Add or Cancel).
        /// </summary>
        public event EventHandler CloseRequested;

        /// <summary>
        /// Gets the model of the hardware the dialog adds.
        /// </summary>
        public AddHardwareDialogModel DialogModel { get; }

        /// <summary>
        /// Gets whether any tab is busy.
        /// </summary>
        public bool IsBusy => _busyTabs.Count > 0;

        /// <summary>
        /// Records a tab's busy state.
        /// </summary>
        public void SetTabIsBusy(AddHardwareTabViewModelBase tab, bool isBusy)
        {
            bool wasBusy = IsBusy;
            if (isBusy)
            {
                _busyTabs.Add(tab);
            }
            else
            {
                _busyTabs.Remove(tab);
            }
            if (wasBusy != IsBusy)
            {
                NotifyPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Asks the dialog to close.
        /// </summary>
        public void RequestClose()
        {
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
