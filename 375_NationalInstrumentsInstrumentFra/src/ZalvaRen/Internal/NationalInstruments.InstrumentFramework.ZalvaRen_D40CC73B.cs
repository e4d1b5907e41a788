/*
 * Reads measurement capabilities once, at construction, from fixed top-level paths of the JSON
 * capabilities document: an aperture time range in seconds and whether fetching is supported.
 */
using System.Linq;
using NationalInstruments.InstrumentFramework.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    internal sealed class VpsMeasureCapabilitiesInformation : Vps.IVpsMeasureCapabilitiesInformation
    {
        public VpsMeasureCapabilitiesInformation(MICapabilities.Common.Internal.IJsonParser jsonCapabilities)
        {
            const string ApertureTimeRangeProperty = "DCPower Device Capabilities.Aperture Time Range";
            const string SupportsFetchProperty = "DCPower Device Capabilities.Supports Fetch";
            
            var apertureTimeRange = jsonCapabilities.TryGetValueForKeyOrDefault(ApertureTimeRangeProperty, new System.Collections.Generic.List<double>());
            // The range is built only from exactly two numbers, minimum then maximum, and has no
            // label; otherwise ApertureTimeRange stays null.
            if (apertureTimeRange.Count() == 2) {
                ApertureTimeRange = RangeFactory.CreateDoubleRange(apertureTimeRange[0], apertureTimeRange[1], UnitsFactory.CreateMetricUnits(Units.Seconds), null);
            }
            // A missing key reports false.
            SupportsFetch = jsonCapabilities.TryGetValueForKeyOrDefault(SupportsFetchProperty, false);
        }
        
        public IRange ApertureTimeRange { get; private set; }
        
        public bool SupportsFetch { get; private set; }
    }
}
