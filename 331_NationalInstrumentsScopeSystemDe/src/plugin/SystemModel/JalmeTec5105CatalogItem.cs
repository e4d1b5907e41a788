/*
 * Adds one oscilloscope module to the system catalog. The attributes export the class and attach
 * hardware identity, detection and slot metadata, and Build fills in the module model through the
 * builder it receives. Build creates the root process first, because every later call either
 * writes a value to that root or attaches something to it.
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
    [ExportItemToCatalog(typeof(JalmeTec5105CatalogItem), AccessModifier = CatalogAccessModifier.Public),
     WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5105", 1, 4243, 1996276932),
     WithHardwareDetectionMetadata(HardwareDetection.ModuleCatalog),
     WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec5105CatalogItem : ICatalogItemExport<ScopePxiModuleDAQmxKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5105", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void Build([SuppressMessage("Microsoft.Maintainability", "CA1804")] ICatalogItemBuilder builder)
        {
            // Debug.Assert is compiled out of release builds, so in a release build a null builder
            // throws at the GetHighLevelHelper call below.
            Debug.Assert(builder != null);

            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string is the same text as the local name of Name. The root's kind is
            // ScopePxiModuleDAQmxKind.
            IProcess rootProcess = helper.CreateRoot(ScopePxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec5105", null, 1);

            // Reset modes and self-test modes are both set to 1, and self-calibration is set to
            // true. The builder stores all three values on the root.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name matches the PxiePeripheralConnectorCatalogItem type given in
            // WithModuleMetadata, but it uses a different XML namespace from Name.
            helper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

}
