namespace NationalInstruments.VI.Design
{
    using NationalInstruments.MocCommon.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.VI.SourceModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Class that implements the 'Execution' section of the VI properties dialog.
    /// </summary>
    public class ExecutionVIPropertiesSectionViewModel : IVIPropertiesInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Created lazily by the Control getter and kept for the life of this view model, so every
        /// caller gets the same element.
        /// </summary>
        private ExecutionVIPropertiesSection _control = null;
        /// <summary>
        /// Filled by InitializeData with one entry per FunctionReentrancy value; it is never
        /// cleared, so calling InitializeData twice lists every value twice.
        /// </summary>
        private readonly ObservableCollection<LocalizableFunctionReentrancy> _reentrancyValues = new ObservableCollection<LocalizableFunctionReentrancy>();

        private LocalizableFunctionReentrancy _currentReentrancy;
        private bool _currentInlineIntoCaller;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExecutionVIPropertiesSectionViewModel()
        {
        }

        /// <summary>
        /// Gets the weight of the section. This indicates its order with respect to the sections
        /// in the Properties dialog.  Higher values are "heavier" which means that they are higher
        /// up in the order and lower values are "lighter" which means they are lower in the order.
        /// </summary>
        public double Weight
        {
            get
            {
                // Fixed weight that places this section among the other sections of the properties
                // dialog.
                return 0.5;
            }
        }

        /// <summary>
        /// Gets the display name for the section.  This value is presented to the user in the list
        /// that shows the available categories.
        /// </summary>
        public string TabName
        {
            get
            {
                return Resources.LocalizedStrings.ExecutionVIPropertiesSectionViewModel_TabName;
            }
        }

        /// <summary>
        /// Gets the user control of the Execution section.
        /// </summary>
        public UIElement Control
        {
            get
            {
                // The first access builds the control and binds it to this view model, so
                // InitializeData can disable it before the dialog shows it.
                if (_control == null)
                {
                    _control = new ExecutionVIPropertiesSection();
                    _control.DataContext = this;
                }

                return _control;
            }
        }
        /// <summary>
        /// Initializes the Execution section user control with data from the VI.
        /// </summary>
        /// <param name="ui">The design tools UI context in which various other items are available.</param>
        /// <param name="vi">The VI for which the properties are being edited.</param>
        /// <param name="document">The document in which the VI resides.</param>
        /// <returns>true if the control was properly initialized, false if not.</returns>
        public bool InitializeData(DocumentEditSite ui, VirtualInstrument vi, Document document)
        {

            // Set before the list of choices is filled, so the selection exists before the list it
            // is shown in.
            CurrentReentrancy = new LocalizableFunctionReentrancy(vi.Reentrancy);

            // Every member of FunctionReentrancy becomes a choice, in the order Enum.GetValues
            // returns them; a new enum member shows up here with no other change.
            foreach (FunctionReentrancy fr in Enum.GetValues(typeof(FunctionReentrancy)))
            {
                _reentrancyValues.Add(new LocalizableFunctionReentrancy(fr));
            }
            CurrentInlineIntoCaller = vi.InlineIntoCaller;

            var viDoc = document as VIDocument;
            // A read-only editor disables the whole section, so both settings can be seen but not
            // changed; with no VIDocument or no active edit control the section stays enabled.
            if (viDoc != null && viDoc.ActiveEditControl != null && viDoc.ActiveEditControl.IsReadOnly)
            {
                Control.IsEnabled = false;
            }

            return true;
        }

        /// <summary>
        /// Validate that data has been entered correctly.
        /// </summary>
        /// <param name="ui">The design tools UI context in which various other items are available.</param>
        /// <param name="vi">The VI for which the properties are being edited.</param>
        /// <param name="errorMessage">An error message that is displayed if data is not entered correctly.</param>
        /// <returns>true if the data is entered correctly, false if not.</returns>
        public bool ValidateData(DocumentEditSite ui, VirtualInstrument vi, ref string errorMessage)
        {
            // No check is made here, so this always succeeds and clears any earlier message.
            bool isDataValid = true;
            errorMessage     = string.Empty;

            return isDataValid;
        }

        /// <summary>
        /// Updates the VI with any changes that may have been made to the section.
        /// This includes data in the VI's block diagram if necessary.
        /// </summary>
        /// <param name="ui">The design tools UI context in which various other items are available.</param>
        /// <param name="vi">The VI for which the properties are being edited.</param>
        /// <returns>true if the update succeeded, false if not.</returns>
        public bool UpdateData(DocumentEditSite ui, VirtualInstrument vi)
        {
            // Writes both settings back to the VI with no check of how they combine; the note text
            // is the only thing telling the user about inlining and reentrancy.
            vi.Reentrancy       = CurrentReentrancy.Reentrancy;
            vi.InlineIntoCaller = CurrentInlineIntoCaller;

            return true;
        }

        /// <summary>
        /// List of reentrancy values that the function can have.
        /// </summary>
        public ObservableCollection<LocalizableFunctionReentrancy> ReentrancyValues
        {
            get
            {
                return _reentrancyValues;
            }
        }

        /// <summary>
        /// The function's currently selected reentrancy.
        /// </summary>
        public LocalizableFunctionReentrancy CurrentReentrancy
        {
            get { return _currentReentrancy; }
            set
            {
                // The event is raised only on a real change, so setting the same value again does
                // not notify bindings.
                if (_currentReentrancy != value)
                {
                    _currentReentrancy = value;
                    OnPropertyChanged("CurrentReentrancy");
                }
            }
        }

        /// <summary>
        /// The label for the reentrancy drop down.
        /// </summary>
        public string ReentrancyLabel
        {
            get
            {
                return Resources.LocalizedStrings.VIPropertiesDialog_ReentrancyLabel;
            }
        }

        /// <summary>
        /// The function's currently selected value for whether to inline into the caller.
        /// </summary>
        public bool CurrentInlineIntoCaller
        {
            get { return _currentInlineIntoCaller; }
            set
            {
                // The event is raised only on a real change, so setting the same value again does
                // not notify bindings.
                if (_currentInlineIntoCaller != value)
                {
                    _currentInlineIntoCaller = value;
                    OnPropertyChanged("CurrentInlineIntoCaller");
                }    
            }
        }

        /// <summary>
        /// The label for the inline into caller option.
        /// </summary>
        public string InlineIntoCallerLabel
        {
            get
            {
                return Resources.LocalizedStrings.VIPropertiesDialog_InlineIntoCallerLabel;
            }
        }

        /// <summary>
        /// Note explaining that inline/reentrant are mutually exclusive options.
        /// </summary>
        public string InlineSubVIMustBeReentrantNote
        {
            get
            {
                return Resources.LocalizedStrings.VIPropertiesDialog_InlineIntoCallerMustBeReentrant;
            }
        }

        /// <summary>
        /// Triggers PropertyChanged events when the value changes.
        /// </summary>
        /// <param name="propertyName">Name of the property that has changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the handler with ?. means a property change with no listeners does nothing
            // instead of throwing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
