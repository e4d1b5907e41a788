/*
 * Immutable request key naming a product, a channel and optionally an accessory product. The
 * chosen constructor fixes whether the accessory is present, and the factories branch on that
 * flag.
 */
namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    internal sealed class HardwareIdentifier
    {
        private readonly uint productIdentifier;
        private readonly string channel;
        private readonly bool hasAccessoryProductIdentifier;
        private readonly uint accessoryProductIdentifier;

        public HardwareIdentifier(uint productIdentifier, string channel, uint accessoryProductIdentifier)
        {
            this.productIdentifier = productIdentifier;
            this.channel = channel;
            this.hasAccessoryProductIdentifier = true;
            this.accessoryProductIdentifier = accessoryProductIdentifier;
        }

        /// <summary>
        /// The accessory field keeps its default 0 here, so AccessoryProductIdentifier reads 0.
        /// Callers must check HasAccessoryProductIdentifier to tell this apart from a real
        /// accessory 0.
        /// </summary>
        public HardwareIdentifier(uint productIdentifier, string channel)
        {
            this.productIdentifier = productIdentifier;
            this.channel = channel;
            this.hasAccessoryProductIdentifier = false;
        }

        public uint ProductIdentifier => productIdentifier;
        public string Channel => channel;
        public uint AccessoryProductIdentifier => accessoryProductIdentifier;
        public bool HasAccessoryProductIdentifier => hasAccessoryProductIdentifier;
    }
}
