namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The category of a distribution.
    /// </summary>
    public enum DistributionCategory
    {
        /// <summary>
        /// An application.
        /// </summary>
        Application = 0,
        /// <summary>
        /// A driver.
        /// </summary>
        Driver = 1,
        /// <summary>
        /// An add-on.
        /// </summary>
        Addon = 2,
        /// <summary>
        /// Documentation.
        /// </summary>
        Documentation = 3,
        /// <summary>
        /// A utility.
        /// </summary>
        Utility = 4,
        /// <summary>
        /// Infrastructure.
        /// </summary>
        Infrastructure = 5
    }
}
