using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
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
        // it binds and attaches the system's debug target, which starts its execution target in the native runtime (absent
        // here): the conversion stops there and reports that error for the project, in its report and its log, as the engine
        // reports a failed item; the development system is rolled back without a throw (a throw there would stand in the
        // error's place).
        [Fact]
        public void OlderProjectHoldingAVIStopsAtTheDevelopmentSystemsNativeRuntime()
        {
            var manager = _engine.Load("<Item Name=\"Plain.vi\" Type=\"VI\" URL=\"../Plain.vi\"/>", Tuple.Create("Plain.vi", EngineTests.LockedVI(false)));
            var package = Assert.Single(manager.AllConversionPackages);
            var lines = new List<string>();
            EventHandler<LineAppendedEventArgs> logged = (s, e) => lines.Add(e.Message);
            package.ConversionLog.LineAppended += logged;
            var settings = _host.GetSharedExportedValue<ConvertSettings>();
            var rethrow = settings.RethrowUnexpectedExceptions;
            settings.RethrowUnexpectedExceptions = true;
            Exception error;
            try
            {
                error = Record.Exception(() => EngineTests.RunOnThisThread(manager.ConvertAsync));
            }
            finally
            {
                settings.RethrowUnexpectedExceptions = rethrow;
                package.ConversionLog.LineAppended -= logged;
            }

            Assert.Equal("The native runtime execution library is not loaded.", error.Message);
            Assert.Equal(ConversionPackageState.Failed, package.PackageState);
            Assert.Contains(Assert.Single(package.ErrorLog.Messages).ToString(), lines);
            var vi = Assert.Single(package.AllEntries, entry => entry.ClassicFileType is ClassicVIType);
            Assert.NotEqual(ConversionPhase.Complete, vi.Phase);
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
