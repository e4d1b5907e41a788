/*
 * Loads a JSON device table from a file once and answers datasheet requests from it. The
 * constructor parses the file into a JObject whose property names are decimal product identifiers.
 * Each Create method finds one device token through TryGetDeviceToken and throws
 * DeviceNotFoundException when it is absent. Otherwise it wraps the token in a new datasheet
 * object for that measurement kind, passing the accessory identifier only when the request carries
 * one. SupportedDevices walks the same table and builds a filtered list of analog-input views.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace NationalInstruments.DAQmx.Datasheet.Internal
{
    using NationalInstruments.DAQmx.Api.Internal;
    internal class DatasheetFactory : IDatasheetFactory
    {
        /// <summary>
        /// Root object of the parsed file. It is never replaced after construction and is read by
        /// every Create call and by SupportedDevices.
        /// </summary>
        private readonly JToken allDevicesJsonToken;

        /// <summary>
        /// Reads and parses synchronously, so a missing file or malformed JSON throws from
        /// construction rather than from a later Create call. The using blocks close the reader and
        /// file once parsing ends.
        /// </summary>
        public DatasheetFactory(string jsonPath)
        {
            using (var file = File.OpenText(jsonPath))
            using (var reader = new JsonTextReader(file))
            {
                // The cast requires the root of the file to be a JSON object; an array or scalar
                // root throws InvalidCastException. SupportedDevices casts the field back to
                // JObject on the same basis.
                allDevicesJsonToken = (JObject)JObject.ReadFrom(reader);
            }
        }

        /// <summary>
        /// The list is rebuilt from the JSON on every read, and nothing is kept between calls.
        /// </summary>
        public IEnumerable<DeviceDatasheet> SupportedDevices
        {
            get
            {
                // Typed as List<AnalogInput> but returned as IEnumerable<DeviceDatasheet>, which
                // IEnumerable<T> covariance allows because AnalogInput is a DeviceDatasheet.
                var supportedDevices = new List<AnalogInput>();

                // Add additional bus types (usually found in combination with a primary bus) to filter
                var busTypesToFilterOut = new List<BusType>()
                {
                    BusType.Scxi,
                    BusType.Scc
                };

                // Filter device names that can't be in datasheet config list
                var devicesToFilterOut = new List<string>()
                {
                    "6005",
                    "sensordaq",
                    "elvis",
                };

                // Walks top-level properties in file order, so the result keeps that order.
                foreach (var device in (JObject)allDevicesJsonToken)
                {
                    // Keys that are not unsigned integers are skipped silently: "abc" or "-5" fail
                    // the parse, while "30000" yields product identifier 30000.
                    if (uint.TryParse(device.Key, out uint deviceProductId))
                    {
                        // The view is built with an empty channel; the filter below reads only
                        // IsValid, BusType, StorageClass and DeviceName from it.
                        var analogInput = new AnalogInput(device.Value, deviceProductId, string.Empty);
                        // All three checks must hold: a valid device whose BusType is Scxi is
                        // dropped even if its name matches no exclusion fragment.
                        if (analogInput.IsValid
                            && !busTypesToFilterOut.Contains(analogInput.BusType)
                            && analogInput.StorageClass != DAQmx.Internal.StorageClass.Accessory)
                        {
                            var deviceName = analogInput.DeviceName.ToLower();
                            // This is a substring test on the lower-cased name, so "ABC-6005"
                            // becomes "abc-6005" and is dropped for containing "6005". The
                            // exclusion fragments must stay lower case to match anything.
                            if (!devicesToFilterOut.Any(d => deviceName.Contains(d)))
                            {
                                supportedDevices.Add(analogInput);
                            }
                        }
                    }
                }
                return supportedDevices;
            }
        }

        /// <summary>
        /// Every Create method resolves the device token or throws, then picks the constructor
        /// overload by HasAccessoryProductIdentifier. Each call returns a new object;
        /// DatasheetFactoryWithCache is what reuses instances.
        /// </summary>
        public IAnalogInputDatasheet CreateAnalogInputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            // Without this branch, the accessory overload would receive the default 0 held by an
            // identifier built without an accessory.
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                return new AnalogInput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel);
            }
            return new AnalogInput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public IAnalogOutputDatasheet CreateAnalogOutputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                return new AnalogOutput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel);
            }
            return new AnalogOutput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public ICounterInputDatasheet CreateCounterInputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                // The "Channels" argument is the only difference from
                // CreateCounterInputPfiLineDatasheet, which passes "PfiLines" for the same token
                // and channel.
                return new CounterInput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel,
                    "Channels");
            }
            return new CounterInput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                "Channels",
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public ICounterInputDatasheet CreateCounterInputPfiLineDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                return new CounterInput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel,
                    "PfiLines");
            }
            return new CounterInput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                "PfiLines",
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public ICounterOutputDatasheet CreateCounterOutputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                // Mirrors the counter input pair: "Channels" here and "PfiLines" in
                // CreateCounterOutputPfiLineDatasheet are passed through to CounterOutput.
                return new CounterOutput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel,
                    "Channels");
            }
            return new CounterOutput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                "Channels",
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public ICounterOutputDatasheet CreateCounterOutputPfiLineDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                return new CounterOutput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel,
                    "PfiLines");
            }
            return new CounterOutput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                "PfiLines",
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public IDigitalInputDatasheet CreateDigitalInputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                return new DigitalInput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel);
            }
            return new DigitalInput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        public IDigitalOutputDatasheet CreateDigitalOutputDatasheet(HardwareIdentifier datasheetIdentifier)
        {
            if (!TryGetDeviceToken(datasheetIdentifier.ProductIdentifier, out JToken deviceToken))
            {
                throw new DeviceNotFoundException(datasheetIdentifier.ProductIdentifier);
            }
            if (!datasheetIdentifier.HasAccessoryProductIdentifier)
            {
                return new DigitalOutput(
                    deviceToken,
                    datasheetIdentifier.ProductIdentifier,
                    datasheetIdentifier.Channel);
            }
            return new DigitalOutput(
                deviceToken,
                datasheetIdentifier.ProductIdentifier,
                datasheetIdentifier.Channel,
                datasheetIdentifier.AccessoryProductIdentifier);
        }

        /// <summary>
        /// Shared lookup for every Create method. It returns false instead of throwing, so each
        /// caller raises DeviceNotFoundException with the requested identifier.
        /// </summary>
        private bool TryGetDeviceToken(uint productIdentifier, out JToken deviceToken)
        {
            // The key is the identifier's decimal text, so 123 looks up "123". A property named
            // "0123" is not found here, even though SupportedDevices parses it to 123. A missing
            // property yields null from the JObject indexer.
            deviceToken = allDevicesJsonToken[productIdentifier.ToString()];
            return deviceToken is not null;
        }
    }
}
