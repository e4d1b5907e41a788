namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    /// <summary>
    /// PublicResources provides constant values for Add Item wizards.
    /// </summary>
    public static class PublicResources
    {
        /// <summary>
        /// Provides a constant for a name that begins with a number.
        /// @prop
        /// </summary>
        public static string AddItemWizard_CantBeginWithNumber
        {
            get
            {
                // Forwards to this assembly's own Resources class, which is distinct from the core
                // Resources with the same name.
                return Resources.AddItemWizard_CantBeginWithNumber;
            }
        }
    }
}
