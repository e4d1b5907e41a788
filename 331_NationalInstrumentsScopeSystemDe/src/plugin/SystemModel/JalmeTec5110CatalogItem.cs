/*
 * Adds one oscilloscope module of the ScopePxiModule5110Kind to the system catalog. The attributes
 * export the class with hardware identity, detection and slot metadata, and Build fills in the
 * module model through the given builder. Build creates the root process first, because each later
 * call writes to or attaches to it.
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
    [ExportItemToCatalog(typeof(JalmeTec5110CatalogItem), AccessModifier = CatalogAccessModifier.Public),
     WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-5110", 1, 4243, 31030),
     WithHardwareDetectionMetadata(HardwareDetection.ModuleCatalog),
     WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec5110CatalogItem : ICatalogItemExport<ScopePxiModule5110Kind>
    {
        public static readonly XName Name = XName.Get("JalmeTec5110", "http://www.ni.com/Scope.SystemDesign.plugin/SystemModel");

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public void Build([SuppressMessage("Microsoft.Maintainability", "CA1804")] ICatalogItemBuilder builder)
        {
            // Debug.Assert is compiled out of release builds, so in a release build a null builder
            // throws at the GetHighLevelHelper call below.
            Debug.Assert(builder != null);

            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The identifier string is the same text as the local name of Name.
            IProcess rootProcess = helper.CreateRoot(ScopePxiModule5110Kind.Name, LocalizedStrings.PXI_Oscilloscope, "JalmeTec5110", null, 1);

            // Only self-test modes (set to 1) and self-calibration (set to true) are stored on the
            // root. No SupportedResetModes value is set for this module.
            builder.SetValue(rootProcess, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess, DiscoverySymbols.SupportsSelfCalibration, true);
            // The connector name matches the PxiePeripheralConnectorCatalogItem type named in
            // WithModuleMetadata.
            helper.AddModuleConnector(rootProcess, new SlotConnectorInfo("PxiePeripheralConnector", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
        }
    }

}
