namespace NationalInstruments.MeasurementStudio.WizardFramework
{
    /// <summary>
    ///   The strings of the wizard framework (Resources.resx beside this file).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.MeasurementStudio.WizardFramework.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The name cannot begin with a number..
        /// </summary>
        internal static string AddItemWizard_CantBeginWithNumber
        {
            get { return ResourceManager.GetString("AddItemWizard_CantBeginWithNumber"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The following files already exist: {0} Do you want to replace them?.
        /// </summary>
        internal static string AddItemWizard_FileNameAlreadyExists
        {
            get { return ResourceManager.GetString("AddItemWizard_FileNameAlreadyExists"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The following required Measurement Studio class libraries are not installed:.
        /// </summary>
        internal static string AddItemWizard_RequiredComponentsMissing
        {
            get { return ResourceManager.GetString("AddItemWizard_RequiredComponentsMissing"); }
        }
    }
}
