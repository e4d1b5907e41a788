using NationalInstruments.Composition;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.LabVIEW.VI.Resources;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// The abort virtual instrument trigger that is exposed to the Guided Help UI.
    /// </summary>
    [Export(typeof(ITriggerConfigurationType))]
    [TriggerName(AbortVirtualInstrumentTriggerConfigurationUI.AbortVirtualInstrumentTriggerName)]
    internal class AbortVirtualInstrumentTriggerConfigurationType : ITriggerConfigurationType
    {
        /// <summary>
        /// Interface to create related Trigger objects.
        /// </summary>
        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Get The Trigger Display Name.
        /// </summary>
        public string TriggerDisplayName
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; }
        }

        /// <summary>
        /// Create The Virtual Instrument Trigger Configuration UI.
        /// </summary>
        /// <returns>
        /// return ITriggerConfiguration
        /// </returns>
        public ITriggerConfiguration CreateTriggerConfigurationUI()
        {
            // Creating through Host lets the composition host satisfy the control's imports. Each
            // call returns a new control.
            return Host.CreateInstance<AbortVirtualInstrumentTriggerConfigurationUI>();
        }
    }

    /// <summary>
    /// Class to hold text for Trigger configuration objects.
    /// </summary>
    internal static class AbortVirtualInstrumentTriggerConfigurationCommon 
    {
        /// <summary>
        /// Trigger Display Name
        /// </summary>
        public static string TriggerDisplayName
        {
            get
            {
                return LocalizedStrings.AbortVirtualInstrumentTriggerConfigurationUI_TriggerDisplayName;
            }
        }

        /// <summary>
        /// Trigger Operation, name of the owning feature.
        /// </summary>
        public static string TriggerOperation
        {
            get { return LocalizedStrings.AbortVirtualInstrumentTriggerConfigurationUI_TriggerOperation; }
        }

        /// <summary>
        /// Trigger CSS class name.
        /// </summary>
        public static string TriggerCssClassName
        {
            // This is the CSS class applied to the trigger button, which both the UI and the pane
            // provider use.
            get { return "abortvi"; }
        }
    }
}
