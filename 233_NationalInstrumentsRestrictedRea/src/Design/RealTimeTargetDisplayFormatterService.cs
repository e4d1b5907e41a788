using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RealTime.Design
{
    /// <summary>
    /// Factory that provides a <see cref="RealTimeTargetDisplayFormatterService"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideTargetDisplayFormatter))]
    [BindsToKeyword("RealTimeVILibBindingKeyword")]
    public class RealTimeTargetDisplayFormatterServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each call creates a new service through Host. The factory applies only to envoys
            // bound by the RealTimeVILibBindingKeyword keyword.
            return Host.CreateInstance<RealTimeTargetDisplayFormatterService>();
        }
    }

    /// <summary>
    /// Service for RealTime with defaults for formatting the name of a RealTime target.
    /// </summary>
    public class RealTimeTargetDisplayFormatterService : EnvoyService, IProvideTargetDisplayFormatter
    {
        /// <summary>
        /// Get the display formatter for RealTime target names.
        /// </summary>
        public NIPathDisplayFormatter DisplayFormatter
        {
            // Paths on a real-time target are the target's Linux paths.
            get { return NIPathDisplayFormatter.Linux; }
        }
    }
}
