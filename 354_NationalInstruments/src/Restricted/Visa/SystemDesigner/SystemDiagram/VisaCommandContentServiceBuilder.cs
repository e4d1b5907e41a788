/*
 * Registers the VISA system diagram services for each hardware kind they handle: a duplicate alias
 * checker, an alias service and command content services. One resource command content instance
 * serves VISA devices, PCIe resources and generic PXI peripheral modules. One identification
 * instance serves the GPIB and serial connector and resource kinds. Build only registers, so no
 * call order is required.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesigner.SystemManagement;
using NationalInstruments.Visa.SystemDesigner.SystemModel;
using NationalInstruments.SystemManagement;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/Visa.SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")]
	internal class VisaCommandContentServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			RegisterVisaService<ErrorDetector>(helper, new VisaHardwareAliasDuplicateChecker());
			RegisterVisaService<HardwareAliasService>(helper, new VisaHardwareAliasService());

			VisaResourceCommandContentService visaCommandContentService = new VisaResourceCommandContentService();
			RegisterVisaService<CommandContentService>(helper, visaCommandContentService);
			// The instance registered for the two VISA kinds above is also used for the PXI
			// peripheral kind, so any state it holds is common to all three.
			helper.RegisterService<CommandContentService, PxiGenericPeripheralModuleBaseKind>(visaCommandContentService);
			helper.RegisterService<CommandContentService, SerialConnectorKind>(new VisaSerialPortCommandContentService());

			VisaIdentificationCommandContentService visaIdentificationCommandContentService = new VisaIdentificationCommandContentService();
			helper.RegisterService<CommandContentService, GpibConnectorKind>(visaIdentificationCommandContentService);
			// SerialConnectorKind receives this CommandContentService in addition to the serial
			// port one registered above.
			helper.RegisterService<CommandContentService, SerialConnectorKind>(visaIdentificationCommandContentService);
			helper.RegisterService<CommandContentService, VisaGpibResourceKind>(visaIdentificationCommandContentService);
			helper.RegisterService<CommandContentService, VisaSerialResourceKind>(visaIdentificationCommandContentService);
		}
		
		/// <summary>
		/// Registers one service under both VisaDeviceKind and VisaPcieResourceKind, so the two
		/// kinds share the same instance.
		/// </summary>
		private void RegisterVisaService<T> (IProcessServiceBuilderHelper helper, T service) where T : class
		{
			helper.RegisterService<T, VisaDeviceKind>(service);
			helper.RegisterService<T, VisaPcieResourceKind>(service);
		}
	}
}
