using Ivi.Driver;
using NationalInstruments.ZalvaRenCapabilities.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System.Collections.Generic;
    using System.Text;

    internal sealed class StaticCapabilitiesFactory
    {
        #region Static fields

        /// <summary>
        /// Shared cache for the whole process, keyed by product ID; every access locks it.
        /// </summary>
        private static Dictionary<ulong, StaticCapabilities> staticCapabilitiesForProductID = new Dictionary<ulong, StaticCapabilities>();
        private static readonly StaticCapabilitiesFactory instance = new StaticCapabilitiesFactory();

        #endregion

        public static StaticCapabilitiesFactory Instance
        {
            get { return instance; }
        }

        public StaticCapabilities GetCapabilities(ulong productID)
        {
            StaticCapabilities staticCapability;
            // buffer size argument of the driver wrapper
            uint bufferSizeArgument = 0;
           
            // Cached entries skip both driver calls; each product's capability string is read only
            // once.
            lock (staticCapabilitiesForProductID)
            {
                if (staticCapabilitiesForProductID.TryGetValue(productID, out staticCapability))
                {
                    return staticCapability;
                }
            }

            // string size retrieved from driver
            uint bufferSizeFromDriver = 0;
            
            // Initially pass in zero as buffer size to get the actual capability string buffer length from driver
            StringBuilder capabilityString = new StringBuilder(string.Empty);
            // First call passes a buffer size of 0 so the driver only reports the required length
            // in bufferSizeFromDriver.
            ZalvaRenCapabilitiesWrapper.GetCapabilities((uint)productID, bufferSizeArgument, ref bufferSizeFromDriver, ref capabilityString);

            // Reallocate the buffer with the length returned by driver.
            capabilityString = new StringBuilder((int)(bufferSizeFromDriver));
            // Second call passes that length as the buffer size; the size output is written into
            // bufferSizeArgument, which is not read afterwards.
            ZalvaRenCapabilitiesWrapper.GetCapabilities((uint)productID, bufferSizeFromDriver, ref bufferSizeArgument, ref capabilityString);

            staticCapability = new StaticCapabilities(capabilityString.ToString());
            lock (staticCapabilitiesForProductID)
            {
                staticCapabilitiesForProductID[productID] = staticCapability;
            }

            return staticCapability;
        }
    }
}
