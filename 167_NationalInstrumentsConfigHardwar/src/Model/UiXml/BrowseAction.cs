namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A command action that browses to an address.
    /// </summary>
    public class BrowseAction : CommandAction
    {
        /// <summary>
        /// Gets or sets the address to browse to.
        /// </summary>
        public string Url { get; set; }
    }
}
