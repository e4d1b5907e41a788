namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    /// <summary>
    /// A copy of terminal data stored inside the unmanaged session.
    /// </summary>
    internal class Terminal
    {
        private string fullyQualifiedName;
        private string unqualifiedName;

        /// <summary>
        /// Constructor for Terminal
        /// </summary>
        /// <param name="device">The name of the device to which the terminal belongs.</param>
        /// <param name="term">The short name of the terminal.</param>
        public Terminal(string device, string term)
        {
            // For example, device "Dev1" and term "PFI0" give "/Dev1/PFI0". Neither part is
            // checked or escaped, so a name containing "/" produces an ambiguous path.
            this.fullyQualifiedName = "/" + device + "/" + term;
            this.unqualifiedName = term;
        }

        /// <summary>
        /// Gets the fully qualified name of the terminal, which is in the form "/deviceName/terminalName".
        /// </summary>
        public string FullyQualifiedName
        {
            get { return this.fullyQualifiedName; }
        }

        /// <summary>
        /// Gets the unqualified name of the terminal.
        /// </summary>
        public string UnqualifiedName
        {
            get { return this.unqualifiedName; }
        }
    }
}
