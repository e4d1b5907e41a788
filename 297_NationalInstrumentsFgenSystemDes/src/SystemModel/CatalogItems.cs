/*
 * Declares one exported catalog entry per waveform generator model. Each class's attributes
 * identify the hardware, mark automatic detection as unsupported and name its connector type, and
 * its Build method fills a builder with the entry's contents. Every Build takes the same three
 * steps: create the root process through the form-factor helpers in CatalogItemBuilderExtensions,
 * record diagnostic support on that root, and attach the shared soft front panel list. Entries
 * differ only in form factor, exported kind type, connector, identifier arguments and the
 * diagnostic flags they pass.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.Fgen.SystemDesign.SystemModel
{
    /// <summary>
    /// Holds the value that every catalog entry below shares, so a change here reaches all of them
    /// at once.
    /// </summary>
    internal static class CatalogItemConstants
    {
        /// <summary>
        /// The get-only auto-property is initialized once with a one-element array, and every Build
        /// call passes this same instance to SetValue rather than building a new sequence.
        /// </summary>
        public static IEnumerable<string> SupportedSoftFrontPanels { get; } = new[] { "NationalInstruments.InstrumentFramework.Fgen" };
    }

	/// <summary>
	/// ExportItemToCatalog receives the class's own type, the hardware identifier attribute takes
	/// two strings and the numbers exactly as written, detection is marked Unsupported, and
	/// WithModuleMetadata ties the entry to the PXI hybrid connector with the arguments 1 and 0;
	/// the entries below repeat this pattern and change the connector type and the numbers.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI5402CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5402",1,4243,29079)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5402CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		/// <summary>
		/// The local part of this name matches the catalogItemName string passed in Build, and
		/// every entry in this file uses the same namespace string, so two entries with the same
		/// local part would produce equal XName values.
		/// </summary>
		public static readonly XName Name = XName.Get("NIPXI5402", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		/// <summary>
		/// Builds the root with the PXI helper and the DAQmx kind's name, then calls
		/// AddDiagnosticSupport with its defaults, so reset mode 1, self-test mode 1 and
		/// self-calibration true are all recorded.
		/// </summary>
		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxiModule(FgenPxiModuleDAQmxKind.Name, "NIPXI5402");
			builder.AddDiagnosticSupport(root);

			// This uses the root returned by the builder above, so it has to stay after the module
			// is created; the value is the shared list from CatalogItemConstants.
			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels); 
		}
	}


	[ExportItemToCatalog(typeof(NIPXI5404CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5404",1,4243,7760)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5404CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("NIPXI5404", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxiModule(FgenPxiModuleDAQmxKind.Name, "NIPXI5404");
			// Passing only supportsSelfCalibration: false keeps reset at its default, so this
			// entry records reset mode 1, self-test mode 1 and no self-calibration; it is the only
			// entry in this file that turns self-calibration off.
			builder.AddDiagnosticSupport(root,  supportsSelfCalibration: false);

            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
	}


	[ExportItemToCatalog(typeof(NIPXI5406CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5406",1,4243,29154)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5406CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("NIPXI5406", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxiModule(FgenPxiModuleDAQmxKind.Name, "NIPXI5406");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	[ExportItemToCatalog(typeof(NIPXI5412CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5412",1,4243,29031)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5412CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("NIPXI5412", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxiModule(FgenPxiModuleDAQmxKind.Name, "NIPXI5412");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	[ExportItemToCatalog(typeof(NIPXI5421CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5421",1,4243,28683)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5421CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("NIPXI5421", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxiModule(FgenPxiModuleDAQmxKind.Name, "NIPXI5421");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	[ExportItemToCatalog(typeof(NIPXI5422CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5422",1,4243,28943)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5422CatalogItem : ICatalogItemExport<FgenPxiModuleDAQmxKind>
	{
		public static readonly XName Name = XName.Get("NIPXI5422", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxiModule(FgenPxiModuleDAQmxKind.Name, "NIPXI5422");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	/// <summary>
	/// Unlike the PXI entries before it, this one exports FgenPxiModuleOnboardSignalProcessingKind,
	/// while it still uses the PXI helper and the hybrid connector.
	/// </summary>
	[ExportItemToCatalog(typeof(NIPXI5441CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXI-5441",1,4243,28945)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem),1,0)]
	public class NIPXI5441CatalogItem : ICatalogItemExport<FgenPxiModuleOnboardSignalProcessingKind>
	{
		public static readonly XName Name = XName.Get("NIPXI5441", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// In every entry, the KindName passed to the builder is the Name of the type used as
			// the interface's generic argument, so keep the two in step when changing either one.
			var root = builder.BuildFgenPxiModule(FgenPxiModuleOnboardSignalProcessingKind.Name, "NIPXI5441");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	/// <summary>
	/// This entry and the next five use the PXIe helper, FgenPxiModule5433Kind and the PXIe
	/// peripheral connector; they differ only in their identifier attribute arguments and their
	/// names.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec54131CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5413 (1CH)",1,4243,30933)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec54131CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
	{
		public static readonly XName Name = XName.Get("JalmeTec54131CH", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// BuildFgenPxieModule goes through BuildPxieModule with the same localized description
			// that the PXI entries use.
			var root = builder.BuildFgenPxieModule(FgenPxiModule5433Kind.Name, "JalmeTec54131CH");
			// With supportsReset false, AddDiagnosticSupport writes reset mode 0 while self-test
			// stays 1 and self-calibration stays true; all six entries of this kind pass the same
			// flag.
			builder.AddDiagnosticSupport(root, supportsReset: false);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	/// <summary>
	/// Across these six entries, the last identifier number rises by one from entry to entry, from
	/// 30933 to 30938.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec54132CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5413 (2CH)",1,4243,30934)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec54132CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
	{
		public static readonly XName Name = XName.Get("JalmeTec54132CH", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxieModule(FgenPxiModule5433Kind.Name, "JalmeTec54132CH");
			builder.AddDiagnosticSupport(root, supportsReset: false);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	[ExportItemToCatalog(typeof(JalmeTec54231CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5423 (1CH)",1,4243,30935)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec54231CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
	{
		public static readonly XName Name = XName.Get("JalmeTec54231CH", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxieModule(FgenPxiModule5433Kind.Name, "JalmeTec54231CH");
			builder.AddDiagnosticSupport(root, supportsReset: false);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
	}


	[ExportItemToCatalog(typeof(JalmeTec54232CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5423 (2CH)",1,4243,30936)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec54232CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
	{
		public static readonly XName Name = XName.Get("JalmeTec54232CH", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxieModule(FgenPxiModule5433Kind.Name, "JalmeTec54232CH");
			builder.AddDiagnosticSupport(root, supportsReset: false);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	[ExportItemToCatalog(typeof(JalmeTec54331CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5433 (1CH)",1,4243,30937)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec54331CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
	{
		public static readonly XName Name = XName.Get("JalmeTec54331CH", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxieModule(FgenPxiModule5433Kind.Name, "JalmeTec54331CH");
			builder.AddDiagnosticSupport(root, supportsReset: false);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	[ExportItemToCatalog(typeof(JalmeTec54332CHCatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5433 (2CH)",1,4243,30938)]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec54332CHCatalogItem : ICatalogItemExport<FgenPxiModule5433Kind>
	{
		public static readonly XName Name = XName.Get("JalmeTec54332CH", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxieModule(FgenPxiModule5433Kind.Name, "JalmeTec54332CH");
			builder.AddDiagnosticSupport(root, supportsReset: false);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }


	/// <summary>
	/// This entry and the JalmeTec5450 entry pass an extra array after the fourth number. No other
	/// entry has one, so keep the two values paired exactly as declared.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5442CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5442",1,4243,1921762500,
		new[] { 29323 })]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),1,0)]
	public class JalmeTec5442CatalogItem : ICatalogItemExport<FgenPxiModuleOnboardSignalProcessingKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec5442", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			// Unlike the six entries above, this one keeps every diagnostic default, so reset is
			// recorded as mode 1, and it pairs the PXIe helper with the onboard signal processing
			// kind.
			var root = builder.BuildFgenPxieModule(FgenPxiModuleOnboardSignalProcessingKind.Name, "JalmeTec5442");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
	}


	/// <summary>
	/// This entry shares the PXIe helper, the onboard signal processing kind and the default
	/// diagnostics with the entry above, but its WithModuleMetadata passes 2 as the first number
	/// where every other entry passes 1.
	/// </summary>
	[ExportItemToCatalog(typeof(JalmeTec5450CatalogItem))]
	[WithHardwareIdentifierMetadata("National Instruments","NI PXIe-5450",1,4243,1942275268,
		new[] { 29636 })]
	[SystemManagement.WithHardwareDetectionMetadata(SystemManagement.HardwareDetection.Unsupported)]
	[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem),2,0)]
	public class JalmeTec5450CatalogItem : ICatalogItemExport<FgenPxiModuleOnboardSignalProcessingKind>
	{
		public static readonly XName Name = XName.Get("JalmeTec5450", "http://www.ni.com/Fgen.SystemDesign.plugin/SystemModel");

		public void Build(ICatalogItemBuilder builder)
		{
			var root = builder.BuildFgenPxieModule(FgenPxiModuleOnboardSignalProcessingKind.Name, "JalmeTec5450");
			builder.AddDiagnosticSupport(root);

			builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, CatalogItemConstants.SupportedSoftFrontPanels);
        }
   }
}
