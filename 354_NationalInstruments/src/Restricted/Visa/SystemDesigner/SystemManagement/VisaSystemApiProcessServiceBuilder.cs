/*
 * Registers the VISA system management services against the hardware kinds they act on, so each
 * kind can find its services. The resource change service, the driver service, the match comparer
 * and the property observer are each created once. Each is shared by every kind it is registered
 * for, so sibling kinds get the same object. The cable connection service is registered only for
 * the GPIB and serial resource kinds. The secondary creation service is registered only for the
 * serial interface kind.
 */
namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemManagement
{
	[global::System.ComponentModel.Composition.PartCreationPolicyAttribute(global::System.ComponentModel.Composition.CreationPolicy.Shared)]
	[global::NationalInstruments.SourceModel.ProcessServiceBuilderAttribute("http://www.ni.com/Visa.SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")]
	internal class VisaSystemApiProcessServiceBuilder : global::NationalInstruments.SourceModel.IProcessServiceBuilder
	{
		public void Build(global::NationalInstruments.SourceModel.IProcessServiceBuilderHelper helper)
		{
			// The part is marked Shared, so its container keeps one builder. These objects are
			// built on each Build call and reused for every kind registered below.
			VisaSystemApiResourceChangeService resourceChangeService = new VisaSystemApiResourceChangeService();
			VisaHardwareDriverService hardwareDriverService = new VisaHardwareDriverService();
			
			global::NationalInstruments.SystemApi.SystemManagement.SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaDeviceKind>(helper, resourceChangeService);
			global::NationalInstruments.SystemApi.SystemManagement.SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaPcieResourceKind >(helper, resourceChangeService);
			helper.RegisterService<global::NationalInstruments.SystemManagement.IHardwareDriverService, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaDeviceKind>(hardwareDriverService);
			helper.RegisterService<global::NationalInstruments.SystemManagement.IHardwareDriverService, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaPcieResourceKind>(hardwareDriverService);

			// PXI generic peripheral modules get the same change and driver service instances as
			// the VISA kinds above.
			global::NationalInstruments.SystemApi.SystemManagement.SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<global::NationalInstruments.Pxi.SystemModel.PxiGenericPeripheralModuleBaseKind>(helper, resourceChangeService);
			helper.RegisterService<global::NationalInstruments.SystemManagement.IHardwareDriverService, global::NationalInstruments.Pxi.SystemModel.PxiGenericPeripheralModuleBaseKind>(hardwareDriverService);
			
			//Allows use of serial IO modules on PXI systems
			global::NationalInstruments.SystemApi.SystemManagement.SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<global::NationalInstruments.SystemModel.SerialInterfaceKind>(helper, resourceChangeService);
			
			// One cable connection instance handles discovery connections for both GPIB and serial
			// VISA resources, typed to the System API back end.
			VisaAutoCableConnectionService cableConnectionService = new VisaAutoCableConnectionService();
			helper.RegisterService<global::NationalInstruments.SystemManagement.IDiscoveryConnectionProcessService<global::NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd>, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaGpibResourceKind>(cableConnectionService);
			helper.RegisterService<global::NationalInstruments.SystemManagement.IDiscoveryConnectionProcessService<global::NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd>, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaSerialResourceKind>(cableConnectionService);
			// Only the serial interface kind gets a secondary creation service, so it is
			// constructed inline rather than held in a local.
			helper.RegisterService<global::NationalInstruments.SystemManagement.SecondaryCreationService<global::NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd>, global::NationalInstruments.SystemModel.SerialInterfaceKind>(
				new VisaSerialSecondaryCreationService());
			
			// Match comparison is registered for the two VISA kinds only, not for PXI modules.
			VisaMatchComparer matchComparer = new VisaMatchComparer();
			helper.RegisterService<global::NationalInstruments.SystemManagement.IHardwareMatchComparer, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaDeviceKind>(matchComparer);
			helper.RegisterService<global::NationalInstruments.SystemManagement.IHardwareMatchComparer, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaPcieResourceKind>(matchComparer);
			
			// The observer clears cached driver information when vendor or model changes.
			// Registering it for PXI modules as well makes edits there trigger the same clearing.
			VisaSystemModelPropertyObserver visaSystemModelPropertyObserver = new VisaSystemModelPropertyObserver();
			helper.RegisterService<global::NationalInstruments.SourceModel.ISystemModelPropertyObserver, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaDeviceKind>(visaSystemModelPropertyObserver);
			helper.RegisterService<global::NationalInstruments.SourceModel.ISystemModelPropertyObserver, global::NationalInstruments.Visa.SystemDesigner.SystemModel.VisaPcieResourceKind>(visaSystemModelPropertyObserver);
			helper.RegisterService<global::NationalInstruments.SourceModel.ISystemModelPropertyObserver, global::NationalInstruments.Pxi.SystemModel.PxiGenericPeripheralModuleBaseKind>(visaSystemModelPropertyObserver);
		}
	}
}
