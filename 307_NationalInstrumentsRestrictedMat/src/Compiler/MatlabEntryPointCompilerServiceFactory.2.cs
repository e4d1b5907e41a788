/*
 * Exposes a compiler service for the "MatlabEntryPoint.Moc" keyword: the exported factory creates
 * a MatlabEntryPointCompilerService, passing it its own Host. That service keeps the host and
 * builds a single MatlabEntryPointMocPlugin from the host and itself, and the MocPlugin property
 * returns that plugin. A test-only method sets a version string on the same plugin.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("MatlabEntryPoint.Moc", "http://www.ni.com/Matlab")]
    [BindOnTargeted]
    public class MatlabEntryPointCompilerServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new MatlabEntryPointCompilerService(Host);
        }
    }

    public class MatlabEntryPointCompilerService : CompilerService
    {
        private MatlabEntryPointMocPlugin _mocPlugin;

        public MatlabEntryPointCompilerService(ICompositionHost host)
        {
            Host = host;
            // Host is assigned first because the plugin is built from it; this plugin instance is
            // the one MocPlugin always returns.
            _mocPlugin = new MatlabEntryPointMocPlugin(Host, this);
        }

        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }

        /// <summary>
        /// This is used only for unit tests.
        /// </summary>
        /// <param name="matlabVersion">The Matlab version to use in unit tests.</param>
        internal void SetTestMatlabVersion(string matlabVersion)
        {
            // This writes to the plugin built in the constructor, so it changes the plugin that
            // MocPlugin returns.
            _mocPlugin.TestMatlabVersion = matlabVersion;
        }
    }
}
