/*
 * Picks the icon to draw for a probe brush, keeping one static icon for sampling probes and one
 * for every other probe in lazy fields that the private properties unwrap.
 */
using NationalInstruments.Core;

using System;

namespace NationalInstruments.MocCommon.Design
{
    internal static class ProbeIconProvider
    {
        private static readonly Lazy<RenderDataCollection> _probeIconLazy
            = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(ProbeIconPath));

        private static readonly Lazy<RenderDataCollection> _samplingProbeIconLazy
            = new Lazy<RenderDataCollection>(DebuggingItemViewModel.LoadIconImage(SamplingProbeIconPath));

        /// <summary>
        /// These constants feed the field initializers above; as compile-time constants they are
        /// ready even though they are declared later.
        /// </summary>
        public const string ProbeIconPath = "Resources/Debugging/Probe.xml";
        public const string SamplingProbeIconPath = "Resources/Debugging/SamplingProbe.xml";

        private static RenderDataCollection ProbeIcon => _probeIconLazy.Value;

        private static RenderDataCollection SamplingProbeIcon => _samplingProbeIconLazy.Value;

        public static RenderDataCollection GetProbeIcon(ProbeBrush probeBrush)
        {
            // Any brush other than SamplingProbeBrush gets the plain probe icon.
            return probeBrush == ProbeBrush.SamplingProbeBrush 
                ? SamplingProbeIcon 
                : ProbeIcon;
        }
    }
}
