/*
 * A class attribute, repeatable once per package, that stores a minimum required version under the
 * per-package key that AssociatedPackageVersionMetadata.GetFrom later reads.
 */
using System;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithAssociatedPackageVersionMetadataAttribute : BaseExportMetadataAttribute
    {
        public WithAssociatedPackageVersionMetadataAttribute(string packageName, string minimumRequiredVersion)
        {
            AddMetadataValue(AssociatedPackageVersionMetadata.Keys.GetMinimumRequiredVersionKey(packageName), minimumRequiredVersion);
        }
    }
}
