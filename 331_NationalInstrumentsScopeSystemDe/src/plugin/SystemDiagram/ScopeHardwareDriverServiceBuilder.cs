/*
 * Registers hardware driver package requirements for the scope module kinds with the process
 * service helper. Build creates three SimpleHardwareDriverService objects, each from an array of
 * package descriptions made with the fluent builder (package id, display name, required flag,
 * minimum version). It then registers each object under IHardwareDriverService for a group of kind
 * types, and every kind in a group shares that one object. The namespace URI in the
 * ProcessServiceBuilder attribute is the same one the scope kinds use in their KindName values.
 * With CreationPolicy.Shared, the composition container keeps one instance of this builder.
 */
namespace NationalInstruments.Scope.SystemDesign.plugin.SystemDiagram
{
	using System.ComponentModel.Composition;
	using System.Windows;
	
	using NationalInstruments;
	using NationalInstruments.Core;
	using NationalInstruments.Collections;
	using NationalInstruments.Composition;
	using NationalInstruments.Configuration;
	using NationalInstruments.Linking;
	using NationalInstruments.Logging;	
	using NationalInstruments.Messaging;
	using NationalInstruments.ObjectModel;
	using NationalInstruments.PropertyPages;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Envoys;
	using NationalInstruments.SourceModel.IO;
	using NationalInstruments.SourceModel.PropertyPages;
	using NationalInstruments.SourceModel.Services;
	using NationalInstruments.SystemDiagram;
	using NationalInstruments.SystemDiagram.DisplayData;
	using NationalInstruments.SystemDiagram.SourceModel;
	using NationalInstruments.SystemManagement;
	using NationalInstruments.SystemModel;
	using NationalInstruments.Targets;
	using NationalInstruments.Verification;

    using NationalInstruments.Core.Resources;

    using NationalInstruments.Scope.SystemDesign.plugin.SystemModel;
    
    /// <summary>
    /// A <see cref="IProcessServiceBuilder"/> for ScopeHardwareDriverService.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Scope.SystemDesign.plugin/SystemModel")]
    public class ScopeHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The DAQmx group needs three required packages: the base NI-SCOPE package and the NXG
            // 3.0 support package at 18.5 or later, and the runtime package for DAQmx-based
            // devices at 18.1 or later.
            var desktopPxiDaqmxService = new SimpleHardwareDriverService(
                new[]
                {
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope", "NI-SCOPE")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.5")
                        .Build(),
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope-labview-nxg-3.0.0-support", "NI-SCOPE Support for LabVIEW NXG 3.0")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.5")
                        .Build(),
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope-runtime-daqmx-devices", "NI-SCOPE Runtime for NI-DAQmx-Based Oscilloscopes")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.1")
                        .Build()
                });
	        // This one instance is registered for the PXI, desktop and device DAQmx kinds, so
	        // editing its array changes what all three report.
	        helper.RegisterService<IHardwareDriverService, ScopePxiModuleDAQmxKind>(desktopPxiDaqmxService);
			helper.RegisterService<IHardwareDriverService, ScopeDesktopModuleDAQmxKind>(desktopPxiDaqmxService);			
			helper.RegisterService<IHardwareDriverService, ScopeDeviceModuleDAQmxKind>(desktopPxiDaqmxService);	

            // This group lists only the two common packages and no runtime package. It serves both
            // the 5110 and the 517x kinds.
            var desktopPxiDirectService = new SimpleHardwareDriverService(
                new[]
                {
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope", "NI-SCOPE")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.5")
                        .Build(),
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope-labview-nxg-3.0.0-support", "NI-SCOPE Support for LabVIEW NXG 3.0")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.5")
                        .Build()
                });
	        // The PXI, desktop and device 5110 kinds share the direct service instance.
	        helper.RegisterService<IHardwareDriverService, ScopePxiModule5110Kind>(desktopPxiDirectService);
			helper.RegisterService<IHardwareDriverService, ScopeDesktopModule5110Kind>(desktopPxiDirectService);			
			helper.RegisterService<IHardwareDriverService, ScopeDeviceModule5110Kind>(desktopPxiDirectService);	
			// The 517x kinds reuse the same instance as the 5110 kinds, so both families always
			// report identical requirements.
			helper.RegisterService<IHardwareDriverService, ScopePxiModule517xKind>(desktopPxiDirectService);
			helper.RegisterService<IHardwareDriverService, ScopeDesktopModule517xKind>(desktopPxiDirectService);			
			helper.RegisterService<IHardwareDriverService, ScopeDeviceModule517xKind>(desktopPxiDirectService);	

            // This group adds the 5164 runtime package at 18.1 or later to the two common packages
            // at 18.5.
            var desktopPxi516XService = new SimpleHardwareDriverService(
                new[]
                {
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope", "NI-SCOPE")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.5")
                        .Build(),
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope-labview-nxg-3.0.0-support", "NI-SCOPE Support for LabVIEW NXG 3.0")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.5")
                        .Build(),
                    HardwareDriverPackageInfo
                        .CreateBuilder("ni-scope-runtime-5164-devices", "NI-SCOPE Runtime for NI 5164 Oscilloscopes")
                        .AsRequired(true)
                        .WithMinimumRequiredVersion("18.1")
                        .Build()
                });
	        // These are the last registrations. A kind left out of every group gets no hardware
	        // driver service from this builder.
	        helper.RegisterService<IHardwareDriverService, ScopePxiModule5164Kind>(desktopPxi516XService);
			helper.RegisterService<IHardwareDriverService, ScopeDesktopModule5164Kind>(desktopPxi516XService);			
			helper.RegisterService<IHardwareDriverService, ScopeDeviceModule5164Kind>(desktopPxi516XService);	
		}
    }
}
