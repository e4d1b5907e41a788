/*
 * Envoy service factory exported for IPackageExternalFileTypeLoader and bound to the upgrade
 * extension keyword. Each CreateService call returns a new UpgradeFileLoader.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// EnvoyServiceFactory for creating UpgradeFileLoader instances.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPackageExternalFileTypeLoader))]
    [BindsToKeyword(UpgradeFileLoader.UpgradeExtension)]
    public class UpgradeFileLoaderServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new UpgradeFileLoader();
        }
    }
}
