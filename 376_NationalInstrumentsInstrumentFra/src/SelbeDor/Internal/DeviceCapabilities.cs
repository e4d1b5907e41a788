/*
 * Describes one SelbeDor device's capabilities by reading a StaticCapabilities record for its
 * product ID and exposing it through the Dmm capability interfaces. The constructor works in
 * order: it rejects product ID 0 and loads the static record. It then checks that the version
 * strings parse, builds one MeasurementCapabilities per static measurement entry and creates the
 * single SourceCapabilities. Last, it resolves the product name and chooses the expert name. After
 * that, most per-source queries ignore their argument and return device-wide static values.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.InstrumentFramework.Dmm;
using NationalInstruments.InstrumentFramework.Debug;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    /// The debugger shows each instance as its device name and product name.
    /// </summary>
    [DebuggerDisplay("{DeviceName} : {ProductName}")]
    internal sealed class DeviceCapabilities : BaseDeviceCapabilities, Dmm.IDeviceCapabilities, IDeviceCapabilities, IRemoteDebugAttributeAccessor
    {
        /// <summary>
        /// Filled once in the constructor, keyed by each entry's MeasurementType, and returned as
        /// this same instance by CapabilitiesForMeasurement.
        /// </summary>
        readonly IDictionary<MeasurementType, IMeasurementCapabilities> capabilitiesForMeasurement;
        readonly StaticCapabilities staticCapabilities;
        readonly string expertName;
        ISourceCapabilities capabilitiesForSource;

        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation)
            : base(deviceManager, deviceCreationInformation)
        {
            this.capabilitiesForMeasurement = new Dictionary<MeasurementType, IMeasurementCapabilities>();

            // Product ID 0 is the no-product marker and stops construction before any static
            // lookup.
            if (ProductIdentifier == Constants.NoProductNumber)
            {
                throw new ArgumentException("Product Number not valid");
            }

            this.staticCapabilities = StaticCapabilitiesFactory.Instance.GetCapabilities(ProductIdentifier);
            // The Version objects are discarded. Constructing them only checks that both strings
            // parse, throwing an ArgumentException-derived exception, FormatException or
            // OverflowException if either is null or malformed.
            new Version(DriverVersion);
            new Version(Constants.MinimumDriverVersion);
            CreateMeasurementCapabilities();
            // Must run before Sources or CapabilitiesForSource are used, since both read the
            // capabilitiesForSource field it assigns.
            UpdateDeviceCapabilities();
            this.ProductName = GetProductName(deviceCreationInformation);

            // For example, product 30290 is in DmmPidsUsing408xExpert and gets selbedor408x, while
            // any unlisted product gets nidmmscx.
            this.expertName = Constants.DmmPidsUsing408xExpert.Contains(ProductIdentifier) ?
                   Constants.DmmExpertNameAtomicDevices : Constants.DmmExpertNameDAQmxDevices;
        }

        public override bool IsDeviceInUse
        {
            get { return false; }
        }

        public override string ExpertName
        {
            get
            {
                return this.expertName;
            }
        }

        public override IEnumerable<string> Sources
        {
            // A device exposes exactly one source, built from the device name by
            // UpdateDeviceCapabilities.
            get { return new List<string>() { this.capabilitiesForSource.Source }; }
        }

        public override bool IsDeviceSupported
        {
            get { return true; }
        }

        string DriverVersion
        {
            get { return this.staticCapabilities.DriverVersion; }
        }

        double FormatVersion
        {
            get { return this.staticCapabilities.FormatVersion; }
        }

        string DriverType
        {
            get { return this.staticCapabilities.DriverType; }
        }

        public override ISourceCapabilities CapabilitiesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            // The argument is ignored; every query gets the same single source object.
            return this.capabilitiesForSource;
        }

        public IList<double> DigitsOfResolutionDuringAutoRangeForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            // Fixed at 5.5 digits regardless of source or product.
            return new List<double>() { Constants.DefaultDigitsOfResolution };
        }

        public IRange InputFrequencyForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.InputFrequency;
        }

        public bool SupportsConfigurableDigitsDuringAutoRangeForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportsConfigurableDigitsDuringAutoRange;
        }

        public bool SupportsFetchDuringAutoRange(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportsFetchDuringAutoRange;
        }

        public bool SupportsOffsetCompensatedOhms(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportsOffsetCompensatedOhms;
        }

        public IEnumerable<AutoZeroMode> AutoZeroModesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportedAutoZeroModes;
        }

        public IEnumerable<DCNoiseRejectionMode> DcNoiseRejectionModesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportedDcNoiseRejectionModes;
        }

        public int NumberOfAveragesForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.NumberOfAverages;
        }

        public int NumberOfLcMeasurementsToAverageForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.NumberOfLcMeasurementsToAverage;
        }

        public bool SupportsADCCalibrationForSource(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.SupportsADCCalibration;
        }

        public double MaximumApertureTime(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.staticCapabilities.MaximumApertureTime;
        }

        public IDictionary<MeasurementType, IMeasurementCapabilities> CapabilitiesForMeasurement(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return this.capabilitiesForMeasurement;
        }

        public override bool SupportsMultipleChannels(SourceIdentificationInformation sourceIdentificationInformation)
        {
            return true;
        }

        protected override void UpdateDeviceCapabilities()
        {
            // Each call replaces the single source object with a new one built from DeviceName.
            this.capabilitiesForSource = new SourceCapabilities(DeviceName);
        }

        protected override string GetProductNameFromStaticCapabilities()
        {
            // The product name comes straight from the static record for this product ID.
            return this.staticCapabilities.ProductName;
        }

        // Note: Make sure that StaticCapabilitiesFactory.Instance.GetCapabilities() gets called first in Constructor
        private void CreateMeasurementCapabilities()
        {
            // Index i selects the i-th static measurement entry. Dictionary.Add throws
            // ArgumentException if two entries report the same MeasurementType.
            for (int index = 0; index < this.staticCapabilities.StaticMeasurementCapabilities.Count(); index++)
            {
                var measurementCapabilities = new MeasurementCapabilities(DeviceName, index, this.staticCapabilities);

                this.capabilitiesForMeasurement.Add(
                    measurementCapabilities.MeasurementType, measurementCapabilities);
            }
        }
    }
}
