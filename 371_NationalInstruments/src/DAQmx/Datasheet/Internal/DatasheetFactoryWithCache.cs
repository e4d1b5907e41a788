/*
 * Wraps another datasheet factory and returns the same object for repeated requests. Each Create
 * method builds a CacheKey from a type tag and the identifier and returns the stored object on a
 * hit. On a miss it delegates to the wrapped factory, stores the result and sets its
 * UseDatasheetCache flag before casting it back. All methods share one dictionary that this class
 * never clears. SupportedDevices is passed straight through and is not cached.
 */
namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Encapsulates a DatasheetFactory, but caches datasheets such that
    /// subsequent calls to Create will return a cached object.
    /// </summary>
    internal class DatasheetFactoryWithCache : IDatasheetFactory
    {
        /// <summary>
        /// The inner factory does the JSON lookups and is consulted only on cache misses.
        /// </summary>
        private readonly IDatasheetFactory datasheetFactory;
        /// <summary>
        /// One dictionary serves every datasheet kind. The type in each key keeps kinds apart, so
        /// analog-input and digital-input datasheets for the same device and channel are separate
        /// entries.
        /// </summary>
        private readonly Dictionary<CacheKey, IDatasheet> cache = new();
        public DatasheetFactoryWithCache(IDatasheetFactory datasheetFactory)
        {
            this.datasheetFactory = datasheetFactory;
        }

        public IEnumerable<DeviceDatasheet> SupportedDevices
        {
            get { return datasheetFactory.SupportedDevices; }
        }

        public IAnalogInputDatasheet CreateAnalogInputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            var key = GetCacheKey(typeof(IAnalogInputDatasheet), datasheetIdentifier);
            // If the inner factory throws, for example DeviceNotFoundException, nothing is stored,
            // so the next call with the same identifier asks it again.
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateAnalogInputDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                // The flag is set once, on the newly created object; later hits return that object
                // with the flag already set.
                datasheet.UseDatasheetCache = true;
            }
            // On a hit this cast matches, because each Create method uses its own type tag and
            // only that method stores entries under it.
            return (IAnalogInputDatasheet)datasheet;
        }

        public IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            var key = GetCacheKey(typeof(IAnalogOutputDatasheet), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateAnalogOutputDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (IAnalogOutputDatasheet)datasheet;
        }

        public ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            var key = GetCacheKey(typeof(ICounterInputDatasheet), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateCounterInputDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (ICounterInputDatasheet)datasheet;
        }

        public ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            // Tagged with the concrete CounterInput type rather than ICounterInputDatasheet.
            // PFI-line datasheets therefore do not collide with entries from
            // CreateCounterInputDatasheet for the same device and channel, which the inner factory
            // builds with a different argument.
            var key = GetCacheKey(typeof(CounterInput), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateCounterInputPfiLineDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (ICounterInputDatasheet)datasheet;
        }

        public ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            var key = GetCacheKey(typeof(ICounterOutputDatasheet), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateCounterOutputDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (ICounterOutputDatasheet)datasheet;
        }

        public ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            // Uses the concrete CounterOutput tag for the same reason: it keeps these entries
            // apart from those of CreateCounterOutputDatasheet.
            var key = GetCacheKey(typeof(CounterOutput), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateCounterOutputPfiLineDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (ICounterOutputDatasheet)datasheet;
        }

        public IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            var key = GetCacheKey(typeof(IDigitalInputDatasheet), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateDigitalInputDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (IDigitalInputDatasheet)datasheet;
        }

        public IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            var key = GetCacheKey(typeof(IDigitalOutputDatasheet), datasheetIdentifier);
            if (!cache.TryGetValue(key, out var datasheet))
            {
                datasheet = datasheetFactory.CreateDigitalOutputDatasheet(datasheetIdentifier);
                cache[key] = datasheet;
                datasheet.UseDatasheetCache = true;
            }
            return (IDigitalOutputDatasheet)datasheet;
        }

        /// <summary>
        /// An identifier without an accessory maps to null rather than its stored default 0. A
        /// request with accessory 0 and one with no accessory therefore get different entries.
        /// </summary>
        private CacheKey GetCacheKey(Type type, HardwareIdentifier hardwareIdentifier) =>
               new CacheKey(
                    type,
                    hardwareIdentifier.ProductIdentifier,
                    hardwareIdentifier.Channel,
                    hardwareIdentifier.HasAccessoryProductIdentifier ?
                          (uint?)hardwareIdentifier.AccessoryProductIdentifier :
                          null);

        /// <summary>
        /// Declares no Equals or GetHashCode, so the dictionary uses default struct value equality
        /// over all four fields. Channel strings compare by content, so distinct HardwareIdentifier
        /// objects with equal values share an entry.
        /// </summary>
        private struct CacheKey
        {
            readonly Type datasheetType;
            readonly uint deviceIdentifier;
            readonly string channel;
            readonly uint? accessoryIdentifier;

            internal CacheKey(Type type, uint device, string channel, uint? accessory)
            {
                datasheetType = type;
                deviceIdentifier = device;
                this.channel = channel;
                accessoryIdentifier = accessory;
            }
        }
    }
}
