namespace NationalInstruments.Licensing
{
    /// <summary>
    /// Shows the license manager's wizards that activate the product licenses or extend their evaluation.
    /// </summary>
    public interface IProductLicenseConfigurationManager
    {
        /// <summary>
        /// Activates the product licenses.
        /// </summary>
        void ActivateProduct(LicenseActivationStorage licenseActivationStorage);

        /// <summary>
        /// Extends the evaluation of the product licenses.
        /// </summary>
        void ExtendProductEvaluation(LicenseActivationStorage licenseActivationStorage);
    }
}
