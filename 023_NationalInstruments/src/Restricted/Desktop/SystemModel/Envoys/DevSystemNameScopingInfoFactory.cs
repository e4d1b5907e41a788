/*
 * Supplies name scoping info for envoys bound to the default compiled target keyword. Each
 * CreateService call returns a new private instance. Its target scope display name is the
 * localized DevSystem display name, and it reports a weight of 1.0 for every type argument.
 */
using NationalInstruments.Core;
using NationalInstruments.Desktop.Resources;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Desktop.SystemModel.Envoys
{
    /// <summary>
    /// Name scoping service factory for DevSystem definition
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    [BindsToKeyword(NationalInstruments.MocCommon.SourceModel.MocCommonConstants.DefaultCompiledTarget, NationalInstruments.MocCommon.SourceModel.MocCommonConstants.MocCommonNamespace)]
    internal class DevSystemNameScopingInfoFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new DevSystemNameScopingInfo();
        }

        private class DevSystemNameScopingInfo : ProvideNameScopingInfo, IWeightedService
        {
            public override string DocumentLanguageName
            {
                get { return string.Empty; }
            }

            public override string TargetScopeDisplayName
            {
                get { return LocalizedStrings.DevSystemDisplayName; }
            }

            /// <inheritdoc />
            public double GetWeight<T>()
            {
                // The weight ignores T, so the same value is returned for every service type it is
                // asked about.
                return 1.0d;
            }
        }
    }
}
