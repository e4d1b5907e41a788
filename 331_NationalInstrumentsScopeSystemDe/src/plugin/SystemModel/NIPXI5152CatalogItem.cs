/*
 * Adds one oscilloscope module with a hybrid slot connector to the system catalog. The attributes
 * export the class with hardware identity, detection and slot metadata, and Build fills in the
 * module model through the builder it receives. Build creates the root process first, because
 * every later call writes to or attaches to that root.
 */
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemModel
{
    [ExportItemToCatalog(typeof(NIPXI5152CatalogItem), AccessModifier = CatalogAccessModifier.Public),
     WithHardwareIdentifierMetadata("National Instruments", "NI PXI-5152", 1, 4243, 29352),
     WithHardwareDetectionMetadata(HardwareDetection.ModuleCatalog),
     WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI5152CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("NIPXI5152", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void Build([SuppressMessage("Microsoft.Maintainability", "CA1804")] ICatalogItemBuilder builder)
        {
            // Debug.Assert is compiled out of release builds, so in a release build a null builder
            // throws at the GetHighLevelHelper call below.
            Debug.Assert(builder != null);

            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string is the same text as the local name of Name. The root's kind is
            // ScopePxiModuleDAQmxKind.
            IProcess rootProcess = helper.CreateRoot(ScopePxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Oscilloscope, "NIPXI5152", null, 1);

            // Reset modes and self-test modes are both set to 1, and self-calibration is set to
            // true. The builder stores all three values on the root.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name matches the PxiHybridConnectorCatalogItem type given in
            // WithModuleMetadata.
            helper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PxiHybridConnector", XName.Get("PxiHybridConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }
}
