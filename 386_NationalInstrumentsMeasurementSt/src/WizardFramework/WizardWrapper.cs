/*
 * Subclasses Wizard without adding or overriding any behavior.
 */
using NationalInstruments.MeasurementStudio.WizardFramework;

namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    class WizardWrapper : Wizard
    {
        /// <summary>
        /// Runs only Wizard's parameterless constructor.
        /// </summary>
        public WizardWrapper()
        {
            
        }
    }
}
