namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Class to wrap a switch
    /// </summary>
    public sealed class Switch
    {
        private const int SwitchNamesProperty = 17297408;
        private const int SwitchStatesProperty = 17301504;

        private readonly HardwareResource _resource;
        private readonly int _index;

        internal Switch(HardwareResource resource, int index)
        {
            this._resource = resource;
            this._index = index;
        }

        /// <summary>
        /// Gets the name of the switch.
        /// </summary>
        public string Name => this._resource.GetStringProperty(SwitchNamesProperty, this._index);
        
        /// <summary>
        /// Gets the state of the switch.
        /// </summary>
        public SwitchState State => (SwitchState)this._resource.GetIntegerProperty(SwitchStatesProperty, this._index);
    }
}
