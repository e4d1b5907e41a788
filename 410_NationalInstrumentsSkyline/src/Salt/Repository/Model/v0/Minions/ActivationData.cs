namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A class to represent Activation Data
    /// </summary>
    public class ActivationData
    {
        /// <summary>
        /// Gets or sets the License
        /// </summary>
        public LicenseData License { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether Activated.
        /// </summary>
        public bool Activated { get; set; }

        /// <summary>
        /// Gets or sets the last timestamp
        /// </summary>
        public DateTime LastUpdatedTimestamp { get; set; }
    }
}
