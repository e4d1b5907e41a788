/*
 * Holds the library, type and interface choices shared by the automation type selection commands,
 * kept as a cascade: a new library clears the selected type, and a new type clears the selected
 * interface, each also clearing its matching choice-update flag.
 */
using System;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class containing common state between the various Automation Type Selection Commands
    /// </summary>
    internal class AutomationTypeSelectionCommandState
    {
        private string _selectedLibrary = String.Empty;
        /// <summary>
        /// Which ActiveX library is currently selected
        /// </summary>
        internal string SelectedLibrary
        {
            get
            {
                return _selectedLibrary;
            }
            set
            {
                // Only a different value resets the dependent state, so assigning the current
                // library again leaves the type, interface and flag untouched.
                if (_selectedLibrary != value)
                {
                    _selectedLibrary = value;
                    ShouldUpdateActiveXClassChoices = false;
                    // This goes through the SelectedAutomationType setter, so a library change
                    // also clears ShouldUpdateActiveXInterfaceChoices and SelectedInterface,
                    // unless the type was already empty.
                    SelectedAutomationType = String.Empty;
                }
            }
        }

        private string _selectedAutomationType = String.Empty;
        /// <summary>
        /// The ActiveX type that is currently selected
        /// </summary>
        internal string SelectedAutomationType
        {
            get
            {
                return _selectedAutomationType;
            }
            set
            {
                if (_selectedAutomationType != value)
                {
                    _selectedAutomationType = value;
                    ShouldUpdateActiveXInterfaceChoices = false;
                    SelectedInterface = String.Empty;
                }
            }
        }

        /// <summary>
        /// A plain field with no cascade; it sits at the end of the library, type and interface
        /// chain and is reset only by the SelectedAutomationType setter.
        /// </summary>
        internal string SelectedInterface;

        /// <summary>
        /// <see cref="AutomationRefnumLiteralModel.ShouldUpdateActiveXClassChoices"/> 
        /// </summary>
        internal bool ShouldUpdateActiveXClassChoices;

        /// <summary>
        /// <see cref="AutomationRefnumLiteralModel.ShouldUpdateActiveXInterfaceChoices"/> 
        /// </summary>
        internal bool ShouldUpdateActiveXInterfaceChoices;

        /// <summary>
        /// The backing fields already start as String.Empty, so the two property assignments do
        /// nothing and leave the flags false; only SelectedInterface changes, from null to empty.
        /// </summary>
        internal AutomationTypeSelectionCommandState()
        {
            SelectedLibrary        = String.Empty;
            SelectedAutomationType = String.Empty;
            SelectedInterface      = String.Empty;
        }
    }
}
