using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Desktop.SystemModel;
using Xunit;

namespace NationalInstruments.Conversion.Tests
{
    // A host of its own: a conversion that stops keeps its project's components in the engine's memory, so another
    // conversion of a VI in the same host would find them there.
    public class DevelopmentSystemTests : IClassFixture<ToolHost>
    {
        private readonly ICompositionHost _host;
        private readonly EngineTests _engine;

        public DevelopmentSystemTests(ToolHost toolHost)
        {
            _host = toolHost.Host;
            _engine = new EngineTests(toolHost);
        }

        // An older project holding a VI, converted by the tool's run: the new project is made through the document manager,
        // and the conversion feature set makes its development system the active target, which converted VIs go to. Making
        // it binds and attaches only the system's immediate-bind services (its debug target, whose attach would start its
        // execution target in the native runtime, absent here, waits until something asks for it, and nothing in the
        // conversion does); the VI's file is made in the system's component and the project is saved.
        [Fact]
        public void OlderProjectHoldingAVILandsInTheDevelopmentSystem()
        {
            var manager = _engine.Load("<Item Name=\"Plain.vi\" Type=\"VI\" URL=\"../Plain.vi\"/>", Tuple.Create("Plain.vi", EngineTests.LockedVI(false)));
            var package = Assert.Single(manager.AllConversionPackages);
            ITargetScopeService activeTarget = null;
            List<string> componentsInTheSystem = null;
            // Seen while the converted entries are linked, before the save closes the project.
            EventHandler<ConversionPackageEventArgs> linking = (s, e) =>
            {
                if (e.ConversionPackage == package && e.State == ConversionPackageState.Linking)
                {
                    activeTarget = package.Project.ActiveTarget;
                    componentsInTheSystem = package.Project.GetDescendantsBreadthFirst().OfType<SourceFileReference>()
                        .Where(envoy => envoy.GetSelfAndAncestors().Contains(activeTarget.Envoy)).Select(envoy => envoy.Name.Last).ToList();
                }
            };
            var settings = _host.GetSharedExportedValue<ConvertSettings>();
            var rethrow = settings.RethrowUnexpectedExceptions;
            settings.RethrowUnexpectedExceptions = true;
            ConversionPackage.ConversionPackageStateChanged += linking;
            try
            {
                EngineTests.RunOnThisThread(manager.ConvertAsync);
            }
            finally
            {
                ConversionPackage.ConversionPackageStateChanged -= linking;
                settings.RethrowUnexpectedExceptions = rethrow;
            }

            Assert.Equal(ConversionPackageState.Saved, package.PackageState);
            Assert.True(activeTarget.IsDevSystemTarget());
            // The target's component, which the converted items of My Computer go to, under its build specification.
            Assert.Contains("My Computer.gcomp", componentsInTheSystem);
            var viEntry = Assert.Single(package.AllEntries, entry => entry.ClassicFileType is ClassicVIType);
            // The VI's file is made in that component; its signature's conversion then stops on the test's VI, whose heaps are
            // empty (the tree writes no heap): it has no front panel to take the signature's data items from.
            Assert.Equal(ConversionPhase.ConvertingSignature, viEntry.Phase);
            Assert.Equal(ConversionError.UnexpectedError, viEntry.Error);
            Assert.Equal("ErrorConvertingFile", Assert.Single(viEntry.ErrorLog.Messages).ToString().Split(' ')[0]);
        }

        // The tool's feature set keeps the compiler's services out of its host (it converts without compiling): no envoy
        // service factory of the host provides the compiler, execution or debug services; the target's debug target (an
        // IDebugTarget, which the filter doesn't name) stays.
        [Fact]
        public void TheToolsHostLeavesOutTheCompilerExecutionAndDebugServices()
        {
            var provided = _host.CompositionContainer.GetExports<IEnvoyServiceFactory, IDictionary<string, object>>()
                .SelectMany(export => export.Metadata.TryGetValue("ProvidedInterface", out var names) ? (IEnumerable<string>)names : new string[0]).ToList();

            Assert.Contains(provided, name => name.Contains("NationalInstruments.ExecutionFramework.IDebugTarget"));
            Assert.DoesNotContain(provided, name => name.Contains("NationalInstruments.Compiler.CompilerService") || name.Contains("NationalInstruments.Compiler.IFunctionExecutionService")
                || name.Contains("NationalInstruments.MocCommon.Execution.DebugService"));
        }
    }
}
