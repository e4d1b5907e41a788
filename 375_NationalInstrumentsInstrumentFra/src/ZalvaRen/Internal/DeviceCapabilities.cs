/*
 * Describes one DC Power device's capabilities, built from static capability data looked up by
 * product identifier. The constructor rejects a zero product identifier, loads the static
 * capabilities, then builds one SourceCapabilities per channel and keys it by its source name.
 * Most capability queries simply forward to the static data and ignore which source is asked
 * about. The source-delay range is chosen per product and cached on first use. Whether the device
 * is in use is asked of the driver utility on each read, from the device's reserved channels.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.InstrumentFramework.Debug;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.InstrumentFramework.ZalvaRen.Internal;
using NationalInstruments.InstrumentFramework.Vps;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>
    /// This class captures the capabilities of a DC Power device.
    /// </summary>
    [DebuggerDisplay("{DeviceName} : {ProductName}")]
    internal sealed class DeviceCapabilities : BaseDeviceCapabilities, Vps.IDeviceCapabilities, IDeviceCapabilities, IRemoteDebugAttributeAccessor
    {
        /// <summary>
        /// Loaded once in the constructor and used by nearly every capability query below.
        /// </summary>
        private readonly StaticCapabilities staticCapabilities;
        /// <summary>
        /// Chosen once in the constructor from the product identifier.
        /// </summary>
        private readonly string expertName;
        #region Source Delay Range

        private const double MinimumSourceDelay = 0;
        /// <summary>
        /// Lower source-delay bound, 30 microseconds, used only for the product in the override
        /// table.
        /// </summary>
        private const double MinimumSourceDelayFor4154 = 3e-5;
        private const double MaximumSourceDelay = 10.0;
        /// <summary>
        /// Filled on the first SourceDelayRangeForSource call and returned unchanged afterwards.
        /// </summary>
        private IRange sourceDelayRangeCache;
        /// <summary>
        /// Per-product source-delay ranges; products not listed get the default range of 0 to 10
        /// seconds.
        /// </summary>
        private static readonly IDictionary<ulong, IRange> SourceDelayRangeOverride = new Dictionary<ulong, IRange>()
        {
            { ProductNumber4154, RangeFactory.CreateDoubleRange(MinimumSourceDelayFor4154, MaximumSourceDelay, UnitsFactory.CreateMetricUnits(Units.Seconds)) }
        };
        #endregion

        private const uint NoProductNumber = 0;

        private const ulong ProductNumber4154 = 1957807300;

        /// <summary>
        /// Maps a source name to its capabilities; its keys are what Sources returns.
        /// </summary>
        private readonly Dictionary<string, Vps.ISourceCapabilities> capabilitiesForSource = new Dictionary<string, Vps.ISourceCapabilities>();

        public DeviceCapabilities(IDeviceManager deviceManager, MIDriverUtility driverUtility, IDeviceCreationInformation deviceCreationInformation) : base(deviceManager, deviceCreationInformation)
        {
            // Zero means no product number, and no static capabilities could be looked up for it.
            if(ProductIdentifier == NoProductNumber)
                throw new ArgumentException("Product Number not valid");

            DriverUtility = driverUtility;
            // Must be set before UpdateDeviceCapabilities, since channel creation reads the
            // channel count and passes these capabilities to each source.
            staticCapabilities = StaticCapabilitiesFactory.Instance.GetCapabilities(ProductIdentifier);

            var actualDriverVersion = new Version(this.DriverVersion);
            var minimumDriverVersion = new Version(Constants.MinimumDriverVersion);

            UpdateDeviceCapabilities();
            ProductName = GetProductName(deviceCreationInformation);
            // Each read of DcPowerPidsUsing416xExpert builds a new list; products 30975 and 30831
            // get the 416x expert name, all others the default one.
            expertName = Constants.DcPowerPidsUsing416xExpert.Contains(ProductIdentifier) ?
                        Constants.DCPowerExpertNameForAtom : Constants.DCPowerExpertName;
        }

        /// <summary>
        /// Evaluated on every read by querying reserved channels, so the value is not cached.
        /// </summary>
        public override bool IsDeviceInUse => this.GetDeviceInUse();

        public override string ExpertName => expertName;

        public override IEnumerable<string> Sources => capabilitiesForSource.Keys;

        public override bool IsDeviceSupported
        {
            get { return true; }
        }

        public IEnumerable<OperatingMode> SupportedOperatingModes => staticCapabilities.SupportedOperatingModes;

        public bool SupportsSelfCalibration => staticCapabilities.SupportsSelfCalibration;

        private string DriverType => staticCapabilities.DriverType;

        private string DriverVersion => staticCapabilities.DriverVersion;

        private double FormatVersion => staticCapabilities.FormatVersion;

        private Int32 NumberOfChannels => staticCapabilities.NumberOfChannels;

        private MIDriverUtility DriverUtility { get; }

        public override ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            // The dictionary indexer throws KeyNotFoundException when the source was not created
            // for this device.
            return capabilitiesForSource[sourceIdentificationInformation.Source];
        }

        public override bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return true;
        }

        public IVpsMeasureCapabilitiesInformation MeasurementCapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            // Every source of the device gets the same measure capabilities from the static data.
            return staticCapabilities.VpsMeasureCapabilitiesInformation;
        }

        public bool SupportsAutoRangeForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportsAutoRange;
        }

        public IRange SourceDelayRangeForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            // Computed on first call only; the result does not depend on which source is passed.
            // For example, product 1957807300 gets 3e-5 to 10 seconds, and any other product gets
            // 0 to 10 seconds.
            if (sourceDelayRangeCache == null)
            {
                if (SourceDelayRangeOverride.ContainsKey(ProductIdentifier))
                {
                    sourceDelayRangeCache = SourceDelayRangeOverride[ProductIdentifier];
                }
                else
                {
                    sourceDelayRangeCache = RangeFactory.CreateDoubleRange(MinimumSourceDelay, MaximumSourceDelay, UnitsFactory.CreateMetricUnits(Units.Seconds));
                }
            }

            return sourceDelayRangeCache;
        }

        public bool SupportsSequenceModeForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportsSequenceMode;
        }

        protected override void UpdateDeviceCapabilities()
        {
            // Clearing first lets this run again without Add throwing on source names that are
            // already present.
            capabilitiesForSource.Clear();
            CreateSourceCapabilities();
        }

        protected override string GetProductNameFromStaticCapabilities()
        {
            return staticCapabilities.ProductName;
        }

        private void CreateSourceCapabilities()
        {
            // Channels are numbered from 0 up to the static channel count; a count of zero leaves
            // the device with no sources.
            for (int index = 0; index < NumberOfChannels; index++)
            {
                Vps.ISourceCapabilities sourceCapability = GetSourceCapabilities(index);
                // Add throws if two channels produce the same source name.
                capabilitiesForSource.Add(sourceCapability.Source, sourceCapability);
            }
        }

        private Vps.ISourceCapabilities GetSourceCapabilities(int channelNumber)
        {
            return new SourceCapabilities(this.DriverUtility, DeviceName, channelNumber, this.staticCapabilities);
        }

        private bool GetDeviceInUse()
        {
            string[] reservedChannels = this.DriverUtility.GetReservedChannelsForDevice(this.DeviceName);
            // Any reserved channel at all marks the device as in use.
            return reservedChannels.Any();
        }
    }
}
