using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
	/// <summary>
	/// Shared checks that decide whether VISA owns a bag or a piece of content.
	/// </summary>
	internal static class VisaSystemManagementUtilities
	{
		public const string VisaExpertName = "ni-visa";

		/// <summary>
		/// Compares the first driver program name with the VISA expert name; a missing or
		/// non-string value yields false.
		/// </summary>
		public static bool IsVisaHighestWeightedExpert(IReadOnlyPropertyBag bag)
		{
			return ((string) bag.GetProperty(AttributeTag.DriverProgName0) == VisaExpertName);
		}

		// PXI GPIB controllers are handled by the below check in case the driver isn't installed.
		// If the PXI GPIB controller is already recognized, the VISA User Alias should already be set and no deployment is necessary.
		public static bool IsVisaContent(ISystemModelContent content)
		{
			if (KindUtilities.IsKind<VisaDeviceKind>(content) || KindUtilities.IsKind<VisaPcieResourceKind>(content))
			{
				return true;
			}

			// A PXI module counts as VISA when it has no discovered match, or when its match
			// already carries a VISA resource name.
			if (KindUtilities.IsKind<PxiGenericPeripheralModuleBaseKind>(content))
			{
				ISystemModelContent matchingContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
				return (matchingContent == null || matchingContent.IsValueSet(VisaSymbols.VisaResourceName));
			}

			return false;
		}
	}
}
