/*
 * Registers the Vision plugin's design and system-management services against hardware kinds when
 * the process dictionary is built. Instances are shared across kinds: one command service serves
 * both frame grabber kinds, one resource change service serves both grabbers and Ethernet cameras,
 * and one alias display service serves all five camera and grabber kinds. The class is a shared
 * MEF part, so one builder instance handles every Build call.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Vision.SystemDesigner.Plugin.Design;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.SystemManagement
{
	/// <summary>
	/// Provides default services for VISION process dictionaries.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/Vision.SystemDesigner.Plugin/SystemModel")]
	public class VisionProcessServiceBuilder : IProcessServiceBuilder
	{
		/// <summary>
		/// Creates a set of services for VISION.
		/// </summary>
		/// <param name="helper">Adds services to the process dictionary.</param>
		public void Build(IProcessServiceBuilderHelper helper)
		{
			//Register the ISystemHardwareContentService
			var visionSystemHardwareSelectablePortContentService = new SystemHardwareSelectablePortContentService();
			// CameraLink connectors, which the PXIe-1435 catalog item creates on its modules, get
			// the selectable-port hardware content service.
			helper.RegisterService<ISystemHardwareContentService, CameraLinkConnectorKind>(visionSystemHardwareSelectablePortContentService);

			var frameGrabberCommandContentService = new FrameGrabberCommandContentService();
			// This one instance holds the tag-to-symbol maps for every kind registered with it
			// below. It fills IPv4, hostname, PCI bus/device and frame grabber values from
			// discovery bags, and accepts only the BringOnline and BringUp deployment modes.
			var systemApiResourceChangeService = new VisionSystemApiResourceChangeService();

			helper.RegisterService<CommandContentService, PCIeFrameGrabberModuleKind>(frameGrabberCommandContentService);
			helper.RegisterSystemApiResourceChangeService<PCIeFrameGrabberModuleKind>(systemApiResourceChangeService);

			helper.RegisterService<CommandContentService, PXIeFrameGrabberModuleKind>(frameGrabberCommandContentService);
			helper.RegisterSystemApiResourceChangeService<PXIeFrameGrabberModuleKind>(systemApiResourceChangeService);

			var ethernetCameraCommandContentService = new EthernetCameraCommandContentService();
			// EthernetCameraKind gets a second CommandContentService registration at the end of
			// Build. The Ethernet service calls its base before adding hostname and IPv4 rows,
			// while the no-documentation service only removes the documentation group.
			helper.RegisterService<CommandContentService, EthernetCameraKind>(ethernetCameraCommandContentService);
			helper.RegisterSystemApiResourceChangeService<EthernetCameraKind>(systemApiResourceChangeService);

			// The bare alias display serves every camera and grabber kind.
			var hardwareAliasCommandContentService = new Design.HardwareAliasCommandContentService();
			helper.RegisterService<HardwareAliasDisplayService, PCIeFrameGrabberModuleKind>(hardwareAliasCommandContentService);
			helper.RegisterService<HardwareAliasDisplayService, PXIeFrameGrabberModuleKind>(hardwareAliasCommandContentService);
			helper.RegisterService<HardwareAliasDisplayService, EthernetCameraKind>(hardwareAliasCommandContentService);
			helper.RegisterService<HardwareAliasDisplayService, UsbCameraKind>(hardwareAliasCommandContentService);
			helper.RegisterService<HardwareAliasDisplayService, BuiltInCameraKind>(hardwareAliasCommandContentService);

			// USB and built-in cameras get only this command service here, so this builder adds no
			// identity rows for them and only drops the documentation group.
			var noDocumentationCommandContentService = new NoDocumentationCommandContentService();
			helper.RegisterService<CommandContentService, EthernetCameraKind>(noDocumentationCommandContentService);
			helper.RegisterService<CommandContentService, UsbCameraKind>(noDocumentationCommandContentService);
			helper.RegisterService<CommandContentService, BuiltInCameraKind>(noDocumentationCommandContentService);
		}
	}
}
