namespace NationalInstruments.Skyline.Salt.Repository.Model.v0.Minions
{
    /// <summary>
    /// A class to represent License data
    /// </summary>
    public class LicenseData
    {
        /// <summary>
        /// Gets or sets the Name of the license
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the license version
        /// </summary>
        public string Version { get; set; }
    }
}
