/*
 * Builds a system design model from three MEF type catalogs (the vision plug-in, desktop and PXI
 * system model assemblies) and checks what the frame grabber and Ethernet camera catalog items
 * produce once placed. CreateSystemModel is shared with the connection tests, and each call makes
 * a fresh host and model. Before a type enters a catalog, LoadableTypes and Loads filter it by
 * name and namespace and by whether reflecting over its members and attributes succeeds, so a type
 * that cannot be reflected over is left out.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using Xunit;
using NationalInstruments.Tests.SystemDesign;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The vision plug-in's frame grabber and camera exported to the system designer's catalog and placed on a system diagram.
    /// </summary>
    public class VisionCatalogItemTests
    {
        [Fact]
        public void FrameGrabberAndCameraArePlacedWithTheirKindsConnectorsAndNoReset()
        {
            var facade = CreateSystemModel();
            IProcess grabber, camera;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                grabber = facade.Instantiate(PCIE1433CatalogItem.Name);
                camera = facade.Instantiate(EthernetCameraCatalogItem.Name);
                transaction.Commit();
            }

            // OfKind filters the placed processes by kind type, and Single asserts that each one
            // has the expected kind.
            Assert.Single(new[] { grabber }.OfKind<PCIeFrameGrabberModuleKind>());
            Assert.Single(new[] { camera }.OfKind<EthernetCameraKind>());
            // The grabber's hardware identifier is read from its content metadata; its model name
            // and product id are compared with the literal values as they stand.
            var identifier = HardwareIdentifierMetadata.GetFrom(((ISystemModelContent)grabber).GetMetadata()).HardwareIdentifier;
            Assert.Equal("NI PCIe-1433", identifier.ModelName);
            Assert.Equal(0x74B6, identifier.ProductId);
            // A supported-reset-modes value of 0 is what the test name calls no reset.
            Assert.Equal(0, grabber.GetValue(DiscoverySymbols.SupportedResetModes));
            Assert.False(camera.GetValue(DiscoverySymbols.SupportsSelfCalibration));
            // The grabber's Camera Link connector has no fixed direction; the camera's own connector is the device side.
            var cameraLink = Assert.Single(grabber.Subprocesses.Where(process => process.Name == "CameraLinkConnector"));
            Assert.Equal(ConnectorDirection.None, cameraLink.GetValue(Symbols.ConnectorDirection));
            var ethernet = Assert.Single(camera.Subprocesses.Where(process => process.Name == "Ethernet"));
            Assert.Equal(ConnectorDirection.Upstream, ethernet.GetValue(Symbols.ConnectorDirection));
        }

        internal static IFacade CreateSystemModel()
        {
            var host = SystemDesignHost.NewHost(
                new TypeCatalog(LoadableTypes(typeof(PCIeFrameGrabberModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Desktop.SystemModel.DesktopModuleKind).Assembly)),
                new TypeCatalog(LoadableTypes(typeof(NationalInstruments.Pxi.SystemModel.PxiModuleKind).Assembly)));
            // The definition is created on the host and given a system design file, and only after
            // that step is its facade returned.
            var definition = SystemDesignDefinition.Create(new ElementCreateInfo(host));
            SystemDesignHost.CreateSystemDesignFile(host, definition);
            return definition.SystemModelFacade;
        }

        // The types that load without WPF (Mono has none), as tests/341 takes them.
        private static Type[] LoadableTypes(System.Reflection.Assembly assembly)
        {
            Type[] types;
            try
            {
                // GetTypes throws ReflectionTypeLoadException when some types fail to load; the
                // exception's Types array then holds the types that did load and null for the
                // rest, and the filter below drops those nulls.
                types = assembly.GetTypes();
            }
            catch (System.Reflection.ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            // Besides nulls, this drops types in any namespace containing .Design, types that
            // Loads rejects, and service builders matched by name: any name ending in
            // PropertyMapperServiceBuilder, plus two exact names. A null namespace counts as not
            // .Design because of the ?? false.
            return types.Where(type => type != null && !(type.Namespace?.Contains(".Design") ?? false) && Loads(type)
                && !type.Name.EndsWith("PropertyMapperServiceBuilder") && type.Name != "UnknownResourceServiceBuilder"
                && type.Name != "EnvoyCreationServiceBuilder").ToArray();
        }

        private static bool Loads(Type type)
        {
            // The four flags together reach public and non-public, instance and static members.
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            // Each call makes the runtime resolve member or attribute metadata; the results are
            // thrown away, and only whether a call throws matters, since any exception marks the
            // type as not loadable.
            try
            {
                type.GetFields(all);
                type.GetProperties(all);
                // Any stops at the first method that has an attribute, so methods after it may
                // never be checked.
                type.GetMethods(all).Any(method => method.IsDefined(typeof(Attribute), false));
                type.GetCustomAttributes(true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
