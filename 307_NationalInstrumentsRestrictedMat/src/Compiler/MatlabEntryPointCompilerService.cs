using NationalInstruments.Compiler;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Matlab.Compiler
{
    /// <summary>
    /// Represents entry point compiler <see cref="CompilerService"/>.
    /// </summary>
    public class MatlabEntryPointCompilerService : CompilerService
    {
        #region Fields

        private MatlabEntryPointMocPlugin _mocPlugin;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for <see cref="MatlabEntryPointCompilerService"/>.
        /// </summary>
        public MatlabEntryPointCompilerService(ICompositionHost host)
        {
            Host = host;
            // Host must be assigned first, since the plugin is built from it. The plugin is
            // created once per service and returned by every MocPlugin read.
            _mocPlugin = new MatlabEntryPointMocPlugin(Host, this);
        }

        #endregion

        #region Overrides of CompilerService

        /// <summary>
        /// The <see cref="MocPlugin"/> instance currently assigned to this <see cref="CompilerService"/>.
        /// </summary>
        /// <value>Moc plugin</value>
        protected override MocPlugin MocPlugin
        {
            get
            {
                return _mocPlugin;
            }
        }

        #endregion

        #region internal

        /// <summary>
        /// Set a test matlab version
        /// </summary>
        /// <param name="matlabVersion">test matlab version for unit test</param>
        internal void SetTestMatlabVersion(string matlabVersion)
        {
            // Internal, for unit tests. The version is set on the service's single plugin, so it
            // applies to every later compile through this service.
            _mocPlugin.TestMatlabVersion = matlabVersion;
        }
        #endregion
    }
}
