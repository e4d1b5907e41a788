/*
 * Immutable value describing how a render target is set up: software or hardware rendering, polar
 * or Cartesian coordinates, an optional background-rendering override and an optional hit-test
 * color source. Software rendering maps to the Raster render mode and the Warp driver. Hardware
 * rendering maps to Hardware for both.
 */
using System;
using System.Linq;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Internal
{
    internal struct RenderTargetConfiguration
    {
        /// <summary>
        /// Always DPI.Default, whatever the constructor receives.
        /// </summary>
        public DPI DPI => DPI.Default;
        public bool UseSoftwareRendering { get; }
        public bool IsPolar { get; }
        /// <summary>
        /// Null means no override was given; ToString then leaves out the Asynchronous or
        /// Synchronous entry.
        /// </summary>
        public bool? UseBackgroundRenderingOverride { get; }
        public Func<PhosphorColorInfo> GetHitTestColorOverride { get; }
        /// <summary>
        /// A target is a hit-test target exactly when a color override function was supplied.
        /// </summary>
        public bool IsHitTestTarget => GetHitTestColorOverride != null;

        public RenderMode ActualRenderMode
        {
            get { return UseSoftwareRendering ? RenderMode.Raster : RenderMode.Hardware; }
        }

        public static global::SharpDX.Direct3D.DriverType GetDriverType(bool useSoftwareRendering)
        {
            return useSoftwareRendering
                ? global::SharpDX.Direct3D.DriverType.Warp
                : global::SharpDX.Direct3D.DriverType.Hardware;
        }

        public RenderTargetConfiguration(bool useSoftwareRendering, bool isPolar, bool? useBackgroundRendering = null, Func<PhosphorColorInfo> getHitTestColorOverride = null)
        {
            UseSoftwareRendering = useSoftwareRendering;
            IsPolar = isPolar;
            UseBackgroundRenderingOverride = useBackgroundRendering;
            GetHitTestColorOverride = getHitTestColorOverride;
        }

        public override string ToString()
        {
            var softwareRenderString = UseSoftwareRendering ? "Software" : "Hardware";
            var coordinateSpaceString = IsPolar ? "Polar" : "Cartesian";
            var backgroundRenderingOverrideString = UseBackgroundRenderingOverride == null
                ? null : UseBackgroundRenderingOverride.Value ? "Asynchronous" : "Synchronous";
            var hitTestOverrideString = IsHitTestTarget ? "HitTest" : null;
            // Absent parts are null and are filtered out before joining. Example: (true, false,
            // false) gives "Software, Cartesian, Synchronous", and (false, true) gives "Hardware,
            // Polar".
            var joinedString = string.Join(", ", new[]{ softwareRenderString, coordinateSpaceString, backgroundRenderingOverrideString, hitTestOverrideString}.WhereNotNull());
            return joinedString;
        }
    }
}
