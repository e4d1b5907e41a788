using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Core
{
    /// <summary>This class contains extension methods for model elements</summary>
    public static class PathTargetHelper
    {
        /// <summary>Gets the same (best guess) target's platform <see cref="NIPathDisplayFormatter"/>.</summary>
        public static NIPathDisplayFormatter GetTargetDisplayFormatter(this Element model)
        {
            // A null model or one with no referencing envoy yields the default formatter; the
            // first inherited provider found wins.
            Envoy envoy = model?.ElementServices.ReferencingEnvoy;
            return envoy?.QueryInheritedService<IProvideTargetDisplayFormatter>().FirstOrDefault()?.DisplayFormatter ?? default;
        }
    }
}
