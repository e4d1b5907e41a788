namespace NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions
{
    /// <summary>
    /// Class for the minion activation data
    /// </summary>
    public class MinionActivationData
    {
        /// <summary>
        /// Gets or sets a value indicating whether Activated.
        /// </summary>
        public bool Activated { get; set; }

        /// <summary>
        /// Gets or sets the licensename property
        /// </summary>
        public string LicenseName { get; set; }

        /// <summary>
        /// Gets or sets the license version property
        /// </summary>
        public string LicenseVersion { get; set; }
    }
}
