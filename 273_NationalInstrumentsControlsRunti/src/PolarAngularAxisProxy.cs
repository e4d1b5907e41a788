/*
 * Exposes a polar angular axis's unit as AngularAxisFormat, translating to and from the axis's
 * AngularScaleKind inside InvokeGetter and ForceInvokeSetter after HTML targets are rejected.
 */
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// Proxy for a NationalInstruments.Controls.PolarAngularAxis.
    /// </summary>
    [HasLocalizableResources("PolarAngularAxisProxy")]
    public class PolarAngularAxisProxy : RangeAxisProxy
    {
        internal PolarAngularAxis View => (PolarAngularAxis)ProxiedObject;

        /// <summary>
        /// The measurement format for axis values.
        /// </summary>
        public AngularAxisFormat Format
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Only Radians is tested, so every other scale kind reads as Degrees.
                return InvokeGetter<AngularAxisFormat>(
                    () => View.ScaleKind == AngularScaleKind.Radians ? AngularAxisFormat.Radians : AngularAxisFormat.Degrees);
            }

            set
            {
                ThrowUnsupportedIfOnHtml();
                ForceInvokeSetter(
                    () =>
                    {
                        // Likewise, every format other than Radians writes Degrees.
                        View.ScaleKind = (value == AngularAxisFormat.Radians) ? AngularScaleKind.Radians : AngularScaleKind.Degrees;
                    }, nameof(Format));
            }
        }
    }
}
