/*
 * Reports which driver package GPIB content needs. This is the ni-488.2 package with a minimum
 * version, unless the content's catalog metadata carries end-of-life information. In that case no
 * package is listed, and a localized end-of-life message replaces the missing-package message.
 */
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Gpib.SystemManagement
{
    internal class GpibHardwareDriverService : IHardwareDriverService
    {
        /// <summary>
        /// Static and built once, so every call returns the same package description.
        /// </summary>
        public static readonly HardwareDriverPackageInfo RequiredDriver = HardwareDriverPackageInfo
            .CreateBuilder("ni-488.2", Resources.LocalizedStrings.GpibDisplayName_DriverPackage)
            .WithMinimumRequiredVersion("17.0.0")
            .Build();

        public IEnumerable<HardwareDriverPackageInfo> GetAssociatedDriverPackages(ISystemModelContent content)
        {
            var catalogItemName = content.GetCatalogItemName();
            var metadata = content.Curator.Catalog.GetMetadata(catalogItemName);
            var eolMetadata = EndOfLifeMetadata.GetFrom(metadata);
            return (eolMetadata == null) ? RequiredDriver.ToEnumerable() : Enumerable.Empty<HardwareDriverPackageInfo>();
        }

        public bool OverrideMessageForMissingSupportPackage(ISystemModelContent content, out string message)
        {
            var catalogItemName = content.GetCatalogItemName();
            var metadata = content.Curator.Catalog.GetMetadata(catalogItemName);
            var eolMetadata = EndOfLifeMetadata.GetFrom(metadata);
            // Uses the same end-of-life test as GetAssociatedDriverPackages, so the items that
            // list no package are exactly the ones that get this override message.
            if (eolMetadata != null)
            {
                message = Resources.LocalizedStrings.GpibCompilerError_EndOfLifeErrorMessage;
                return true;
            }

            message = string.Empty;
            return false;
        }
    }
}
